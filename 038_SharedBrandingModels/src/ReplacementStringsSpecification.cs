/*
 * Supplies the fixed text substituted for each OEM placeholder in this branding: company and
 * application names, one label per product edition, support contact details, and the names of the
 * SDC variants, agent, monitor and driver.
 */
using Shared.Branding.Infrastructure.Models;

namespace Shared.Branding.Models
{
    public class ReplacementStringsSpecification : ReplacementStringsSpecificationBase
    {
        #region OEM_vars

        public override string OEM_NAME => "Brightvale Displays";
        public override string OEM_COMPANY => "Brightvale Displays Inc";
        public override string OEM_APPLICATION => "Live Wall Control";
        public override string OEM_APPLICATION_PRO_EDITION => "Live Wall Control Pro";
        public override string OEM_APPLICATION_STANDARD_EDITION => "Live Wall Control Standard";
        public override string OEM_APPLICATION_VMS1_EDITION => "Live Wall Control Milestone";
        public override string OEM_APPLICATION_VMS2_EDITION => "Live Wall Control Genetec";
        /// <summary>
        /// Unlike the two edition labels above it, this one reuses the edition key's own suffix.
        /// </summary>
        public override string OEM_APPLICATION_VMS3_EDITION => "Live Wall Control VMS3";
        public override string OEM_APPLICATION_BASIC_EDITION => "Live Wall Control Basic";
        public override string OEM_VISION => "Vision";

        public override string OEM_SUPPORT_EMAIL => "techsupport@brightvale.example";
        /// <summary>
        /// Holds a bare host name with no scheme.
        /// </summary>
        public override string OEM_URL => "www.brightvale.example";
        /// <summary>
        /// OEM_ACTIVESQX and OEM_SOFXSQX are this text with a prefix, so a change here needs
        /// matching changes in both.
        /// </summary>
        public override string OEM_SQX => "SDC";
        public override string OEM_ACTIVESQX => "ActiveSDC";
        public override string OEM_SOFXSQX => "SoftSDC";
        public override string OEM_AGENTNAME => "Live Wall Agent";
        public override string OEM_MONITORNAME => "Wall Monitor";

        #endregion

        #region Overrides of ReplacementStringsSpecificationBase

        public override string OEM_DRIVER_NAME => "Live Wall";

        #endregion // Overrides of ReplacementStringsSpecificationBase
    }
}
