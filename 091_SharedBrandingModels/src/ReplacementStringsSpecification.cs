/*
 * Supplies the replacement text for this variant: product and company names, edition names, short
 * product labels, contact details and names for the agent, monitor and driver. Each member is an
 * expression-bodied override returning a fixed literal. BrandingSpecification creates a new
 * instance of this class each time its ReplacementStringsSpecification is read.
 */
using Shared.Branding.Infrastructure.Models;

namespace Shared.Branding.Models
{
    public class ReplacementStringsSpecification : ReplacementStringsSpecificationBase
    {
        public override string OEM_NAME => "Quabefen Engineering";

        public override string OEM_COMPANY => "Quabefen Engineering Corporation";

        public override string OEM_APPLICATION => "TMP Control 10";

        public override string OEM_APPLICATION_PRO_EDITION => "TMP Control 10 Pro";

        public override string OEM_APPLICATION_STANDARD_EDITION => "TMP Control 10 Standard";
        
        public override string OEM_APPLICATION_VMS1_EDITION => "TMP Control 10 Milestone";

        public override string OEM_APPLICATION_VMS2_EDITION => "TMP Control 10 Genetec";

        public override string OEM_APPLICATION_VMS3_EDITION => "TMP Control 10 VMS3";

        public override string OEM_APPLICATION_BASIC_EDITION => "TMP Control 10 Basic";

        public override string OEM_VISION => "TMC";

        public override string OEM_SUPPORT_EMAIL => "support@oem-vendor.example";

        public override string OEM_URL => "http://www.oem-vendor.example";

        /// <summary>
        /// Unlike its neighbouring labels, this value ends with a space, so any text placed
        /// directly after it comes out separated by that space.
        /// </summary>
        public override string OEM_SQX => "TMC-SQX ";

        public override string OEM_ACTIVESQX => "TMC-ActiveSQX";

        public override string OEM_SOFXSQX => "TMC-SoftSQX";

        public override string OEM_AGENTNAME => "TMP Agent";

        public override string OEM_MONITORNAME => "Wall Monitor";

        public override string OEM_DRIVER_NAME => "Quabefen Engineering";
    }
}
