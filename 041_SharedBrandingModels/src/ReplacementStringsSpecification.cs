/*
 * Supplies the fixed text for each OEM_ replacement key defined by
 * ReplacementStringsSpecificationBase, one read-only string per key. Each value is a separate
 * literal, so no property is derived from another.
 */
using Shared.Branding.Infrastructure.Models;

namespace Shared.Branding.Models
{
    public class ReplacementStringsSpecification : ReplacementStringsSpecificationBase
    {
        public override string OEM_NAME => "Nordevia";
        public override string OEM_COMPANY => "Nordevia Limited";
        public override string OEM_APPLICATION => "WallControl 10";
        /// <summary>
        /// Each edition string repeats the OEM_APPLICATION text followed by a space and an edition
        /// word. The text is repeated rather than built from OEM_APPLICATION, so changing that
        /// property does not update these.
        /// </summary>
        public override string OEM_APPLICATION_PRO_EDITION => "WallControl 10 Pro";
        public override string OEM_APPLICATION_STANDARD_EDITION => "WallControl 10 Standard";
        public override string OEM_APPLICATION_VMS1_EDITION => "WallControl 10 Milestone";
        public override string OEM_APPLICATION_VMS2_EDITION => "WallControl 10 Genetec";
        public override string OEM_APPLICATION_VMS3_EDITION => "WallControl 10 VMS3";
        public override string OEM_APPLICATION_BASIC_EDITION => "WallControl 10 Basic";
        public override string OEM_VISION => "Vision";
        public override string OEM_SUPPORT_EMAIL => "support@vendor.example";
        public override string OEM_URL => "https://www.vendor.example";
        public override string OEM_SQX => "SQX";
        public override string OEM_ACTIVESQX => "ActiveSQX";
        public override string OEM_SOFXSQX => "SoftSQX";
        public override string OEM_AGENTNAME => "Nordevia Agent";
        public override string OEM_MONITORNAME => "Wall Monitor";
        /// <summary>
        /// Holds the same text as OEM_NAME, but as its own literal, so the two can diverge if
        /// either is edited.
        /// </summary>
        public override string OEM_DRIVER_NAME => "Nordevia";
    }
}
