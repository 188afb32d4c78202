#region

using Shared.Branding.Infrastructure.Models;

#endregion

namespace Shared.Branding.Models
{
    public class ReplacementStringsSpecification : ReplacementStringsSpecificationBase
    {
        #region Public Properties (overrides)

        /// <summary>
        ///     The name of the OEM
        /// </summary>
        public override string OEM_NAME => "Demo Company";

        /// <summary>
        ///     The OEM company
        /// </summary>
        public override string OEM_COMPANY => "Demo Company";

        /// <summary>
        ///     The OEM application name
        /// </summary>
        public override string OEM_APPLICATION => "Demo Application Demo Company";

        /// <summary>
        ///     The name of the OEM applications professional edition
        /// </summary>
        public override string OEM_APPLICATION_PRO_EDITION => "DEMO PRO EDITION";

        /// <summary>
        ///     The name of the OEM applications VMS1 edition
        /// </summary>
        public override string OEM_APPLICATION_VMS1_EDITION => "Demo Milestone";

        /// <summary>
        ///     The name of the OEM applications VMS2 edition
        /// </summary>
        public override string OEM_APPLICATION_VMS2_EDITION => "Demo Genetec";

        /// <summary>
        /// The name of the OEM applications VMS3 edition
        /// </summary>
        public override string OEM_APPLICATION_VMS3_EDITION => "Demo VMS3";

        /// <summary>
        /// The name of the OEM applications standard edition
        /// </summary>
        public override string OEM_APPLICATION_STANDARD_EDITION => "DEMO STANDARD EDITION";

        /// <summary>
        ///     The name of the OEM applications entry edition
        /// </summary>
        public override string OEM_APPLICATION_BASIC_EDITION => "DEMO BASIC EDITION";

        /// <summary>
        ///     The name of the OEM Vision Software
        /// </summary>
        public override string OEM_VISION => "SEE STUFF";

        /// <summary>
        ///     The OEM support email address.
        /// </summary>
        public override string OEM_SUPPORT_EMAIL => "support@demo.example";

        /// <summary>
        ///     OEM URL
        /// </summary>
        public override string OEM_URL => "http://www.demo.example";

        /// <summary>
        ///     The name given to an OEM SQX
        /// </summary>
        public override string OEM_SQX => "DemoSQX";

        /// <summary>
        ///     The name given to an OEM Active SQX
        /// </summary>
        public override string OEM_ACTIVESQX => "DemoActiveSQX";

        /// <summary>
        ///     The name given to an OEM Software SQX
        /// </summary>
        public override string OEM_SOFXSQX => "DemoSoftSQX";

        /// <summary>
        ///     The default name for an agent
        /// </summary>
        public override string OEM_AGENTNAME => "Demo Agent";

        /// <summary>
        ///     The name of the wall monitor
        /// </summary>
        public override string OEM_MONITORNAME => "Wall Monitor";

        /// <summary>
        ///     The name of the agents driver
        /// </summary>
        public override string OEM_DRIVER_NAME => "Nordevia";

        #endregion
    }
}
