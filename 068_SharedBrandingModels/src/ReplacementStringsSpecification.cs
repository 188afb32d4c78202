/*
 * Supplies this brand's fixed text values through read-only overrides, one per OEM_ key. Each
 * property returns a constant literal, so every read gives the same string, and no setter exists
 * to change it.
 */
namespace Shared.Branding.Models
{
    using Shared.Branding.Infrastructure.Models;

    public class ReplacementStringsSpecification : ReplacementStringsSpecificationBase
    {
        /// <summary>
        /// The brand name is repeated as literal text on 100 and 102, so changing it here does not
        /// update those.
        /// </summary>
        public override string OEM_NAME { get { return "TELLERA"; } }
        public override string OEM_COMPANY { get { return "Fabrikam Visual Corp."; } }
        public override string OEM_APPLICATION { get { return "VigiControl-10"; } }
        public override string OEM_APPLICATION_PRO_EDITION { get { return "VigiControl-10-PRO"; } }
        public override string OEM_APPLICATION_STANDARD_EDITION { get { return "VigiControl-10-STD"; } }
        /// <summary>
        /// The three VMS editions (90 to 92) differ only in the suffix after the application name.
        /// </summary>
        public override string OEM_APPLICATION_VMS1_EDITION { get { return "VigiControl-10 Milestone"; } }
        public override string OEM_APPLICATION_VMS2_EDITION { get { return "VigiControl-10 Genetec"; } }
        public override string OEM_APPLICATION_VMS3_EDITION { get { return "VigiControl-10 VMS3"; } }
        public override string OEM_APPLICATION_BASIC_EDITION { get { return "VigiControl-10 Basic"; } }
        public override string OEM_VISION { get { return "XtremeRGB"; } }
        public override string OEM_SUPPORT_EMAIL { get { return "support@vendor.example"; } }
        public override string OEM_URL { get { return "http://www.vendor.example"; } }
        /// <summary>
        /// OEM_SQX and OEM_ACTIVESQX return the same text, so the two cannot be told apart by
        /// value; OEM_SOFXSQX on 99 differs.
        /// </summary>
        public override string OEM_SQX { get { return "XtremeIP-SQX"; } }
        public override string OEM_ACTIVESQX { get { return "XtremeIP-SQX"; } }
        public override string OEM_SOFXSQX { get { return "XtremeIP-SSQX"; } }
        public override string OEM_AGENTNAME { get { return "TELLERA Agent"; } }
        public override string OEM_MONITORNAME { get { return "VigiMonitor"; } }
        /// <summary>
        /// Like every other value here, it is a plain literal and does not depend on the other
        /// properties.
        /// </summary>
        public override string OEM_DRIVER_NAME { get { return "TELLERA Imaging"; } }


    }
}
