/*
 * Supplies the text substituted for OEM placeholders in this branding: the vendor and company
 * names, product and edition names, support contact, component names and driver name. Each member
 * is an expression-bodied override that returns a constant literal.
 */
using Shared.Branding.Infrastructure.Models;

namespace Shared.Branding.Models
{
    public class ReplacementStringsSpecification : ReplacementStringsSpecificationBase
    {
        /// <summary>
        /// Name and company return the same text but are separate overrides, so either can change
        /// without the other.
        /// </summary>
        public override string OEM_NAME => "Melvirix";
        public override string OEM_COMPANY => "Melvirix";
        public override string OEM_APPLICATION => "4Diamond Grid 10";
        /// <summary>
        /// Each edition name is its own literal, so changing OEM_APPLICATION does not update the
        /// edition names built on the same base text.
        /// </summary>
        public override string OEM_APPLICATION_PRO_EDITION => "4Diamond Grid 10 Pro";
        public override string OEM_APPLICATION_STANDARD_EDITION => "4Diamond Grid 10 Standard";
        public override string OEM_APPLICATION_VMS1_EDITION => "4Diamond Grid 10 Milestone";
        public override string OEM_APPLICATION_VMS2_EDITION => "4Diamond Grid 10 Genetec";
        public override string OEM_APPLICATION_VMS3_EDITION => "4Diamond Grid 10 VMS3";
        public override string OEM_APPLICATION_BASIC_EDITION => "4Diamond Grid 10 Basic";
        public override string OEM_VISION => "Local Capture";
        public override string OEM_SUPPORT_EMAIL => "support@oem-vendor.example";
        public override string OEM_URL => "https://www.oem-vendor.example";
        public override string OEM_SQX => "SQX";
        public override string OEM_ACTIVESQX => "ActiveSQX";
        public override string OEM_SOFXSQX => "SoftSQX";
        /// <summary>
        /// The agent and monitor names repeat the product prefix without the version number that
        /// the application names carry.
        /// </summary>
        public override string OEM_AGENTNAME => "4Diamond Grid Agent";
        public override string OEM_MONITORNAME => "4Diamond Grid Monitor";
        public override string OEM_DRIVER_NAME => "Nordevia";
    }
}
