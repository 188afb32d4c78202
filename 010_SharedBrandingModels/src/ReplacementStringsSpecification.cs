/*
 * Maps each branding placeholder token to fixed text for this brand: organisation and product
 * names, the edition names, support contact and web address, codec labels, and agent, monitor and
 * driver names. Every member is an expression-bodied override that returns a constant, so the
 * values cannot be changed at run time.
 */
using Shared.Branding.Infrastructure.Models;

namespace Shared.Branding.Models
{
    public class ReplacementStringsSpecification : ReplacementStringsSpecificationBase
    {
        public override string OEM_NAME => "Taltavik";

        public override string OEM_COMPANY => "Taltavik Audio & Visual";

        public override string OEM_APPLICATION => "AqlON";

        public override string OEM_APPLICATION_PRO_EDITION => "AqlON Pro";

        public override string OEM_APPLICATION_STANDARD_EDITION => "AqlON Standard";

        /// <summary>
        /// The three numbered VMS editions each pair the product name with a suffix; the third
        /// keeps the generic suffix.
        /// </summary>
        public override string OEM_APPLICATION_VMS1_EDITION => "AqlON Milestone";

        public override string OEM_APPLICATION_VMS2_EDITION => "AqlON Genetec";

        public override string OEM_APPLICATION_VMS3_EDITION => "AqlON VMS3";

        public override string OEM_APPLICATION_BASIC_EDITION => "AqlON Basic";

        public override string OEM_VISION => "VIS";

        /// <summary>
        /// Contact and web address tokens, substituted wherever the base places them.
        /// </summary>
        public override string OEM_SUPPORT_EMAIL => "sales@resellerbrand.example";

        public override string OEM_URL => "http://www.resellerbrand.example";

        /// <summary>
        /// The codec label and its two variants below share one base label, with Active and Soft
        /// prefixes.
        /// </summary>
        public override string OEM_SQX => "EVH264";

        public override string OEM_ACTIVESQX => "ActiveEVH264";

        public override string OEM_SOFXSQX => "SoftEVH264";

        public override string OEM_AGENTNAME => "Taltavik Agent";

        public override string OEM_MONITORNAME => "Wall Monitor";

        /// <summary>
        /// The driver name token reuses the short organisation name.
        /// </summary>
        public override string OEM_DRIVER_NAME => "Taltavik";
    }
}
