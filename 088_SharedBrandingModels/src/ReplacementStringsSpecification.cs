/*
 * Returns fixed brand text for each replacement-string property of the base class: company and
 * application names, edition names, contact details and component names. Every getter returns a
 * constant literal, so the values never change at run time and need no initialisation.
 */
using Shared.Branding.Infrastructure.Models;

namespace Shared.Branding.Models
{
    public class ReplacementStringsSpecification : ReplacementStringsSpecificationBase
    {
        public override string OEM_NAME { get { return "CALVAVIO"; } }
        public override string OEM_COMPANY { get { return "CALVAVIO"; } }
        public override string OEM_APPLICATION { get { return "WallControl 10"; } }
        /// <summary>
        /// Each edition name repeats the application name as its own literal, so changing the
        /// application name alone leaves these unchanged.
        /// </summary>
        public override string OEM_APPLICATION_PRO_EDITION { get { return "WallControl 10 Pro"; } }
        public override string OEM_APPLICATION_STANDARD_EDITION { get { return "WallControl 10 Standard"; } }
        public override string OEM_APPLICATION_VMS1_EDITION { get { return "WallControl 10 Milestone"; } }
        public override string OEM_APPLICATION_VMS2_EDITION { get { return "WallControl 10 Genetec"; } }
        public override string OEM_APPLICATION_VMS3_EDITION { get { return "WallControl 10 VMS3"; } }
        public override string OEM_APPLICATION_BASIC_EDITION { get { return "WallControl 10 Basic"; } }
        public override string OEM_VISION { get { return "Vision"; } }
        /// <summary>
        /// The support address and URL are returned exactly as written, with no validation or
        /// formatting.
        /// </summary>
        public override string OEM_SUPPORT_EMAIL { get { return "support@partnervendor.example"; } }
        public override string OEM_URL { get { return "http://www.partnervendor.example"; } }
        public override string OEM_SQX { get { return "SQX"; } }
        public override string OEM_ACTIVESQX { get { return "ActiveSQX"; } }
        public override string OEM_SOFXSQX { get { return "SoftSQX"; } }
        public override string OEM_AGENTNAME { get { return "CALVAVIO Agent"; } }
        public override string OEM_MONITORNAME { get { return "Wall Monitor"; } }
        public override string OEM_DRIVER_NAME { get { return "CALVAVIO"; } }
    }
}
