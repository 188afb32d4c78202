/*
 * Supplies the fixed display strings for this branding: company and product names, the name of
 * each edition, support contact, web address, and component names such as the agent, monitor and
 * driver. Each value is an expression-bodied constant.
 */
using Shared.Branding.Infrastructure.Models;

namespace Shared.Branding.Models
{
    public class ReplacementStringsSpecification : ReplacementStringsSpecificationBase
    {
        /// <summary>
        /// Short branding name; the company name below is the longer form.
        /// </summary>
        public override string OEM_NAME => "CALRARIO";

        public override string OEM_COMPANY => "CALRARIO, Inc.";

        public override string OEM_APPLICATION => "Inspiration EVO";

        public override string OEM_APPLICATION_PRO_EDITION => "Inspiration EVO Pro";

        public override string OEM_APPLICATION_STANDARD_EDITION => "Inspiration EVO Standard";

        /// <summary>
        /// The three VMS editions each get their own label; the third keeps its generic suffix.
        /// </summary>
        public override string OEM_APPLICATION_VMS1_EDITION => "Inspiration EVO Milestone";

        public override string OEM_APPLICATION_VMS2_EDITION => "Inspiration EVO Genetec";

        public override string OEM_APPLICATION_VMS3_EDITION => "Inspiration EVO VMS3";

        public override string OEM_APPLICATION_BASIC_EDITION => "Inspiration EVO Basic";

        public override string OEM_VISION => "Inspiration";

        /// <summary>
        /// Support address and website are exposed as plain strings; no format is checked here.
        /// </summary>
        public override string OEM_SUPPORT_EMAIL => "support@partner.example";

        public override string OEM_URL => "https://www.partner.example/";

        public override string OEM_SQX => "SQX";

        public override string OEM_ACTIVESQX => "InspirationSQX";

        public override string OEM_SOFXSQX => "SoftSQX";

        public override string OEM_AGENTNAME => "Inspiration Agent";

        public override string OEM_MONITORNAME => "Wall Monitor";

        /// <summary>
        /// Last of the replacement strings; each override supplies one fixed value.
        /// </summary>
        public override string OEM_DRIVER_NAME => "AZL";
    }
}
