using Shared.Branding.Infrastructure.Models;

namespace Shared.Branding.Models
{
    /// <summary>
    /// Encapsulation of the OEM specific strings that can be used within
    /// the assemblies as replacements
    /// </summary>
    public class ReplacementStringsSpecification : ReplacementStringsSpecificationBase
    {
        /// <summary>
        /// OEM SPECIFIC: The OEM name string
        /// </summary>
        public override string OEM_NAME
        {
            get { return "Melvorix"; }
        }

        /// <summary>
        /// OEM SPECIFIC: The OEM company name string
        /// </summary>
        public override string OEM_COMPANY
        {
            get { return "Melvorix"; }
        }

        /// <summary>
        /// OEM SPECIFIC: The OEM application name string
        /// </summary>
        public override string OEM_APPLICATION
        {
            get { return "Display Control10"; }
        }

        /// <summary>
        /// OEM SPECIFIC: The OEM application name string for the Pro edition.
        /// </summary>
        public override string OEM_APPLICATION_PRO_EDITION
        {
            get { return "Display Control10 Pro"; }
        }

        /// <summary>
        /// OEM SPECIFIC: The OEM application name string for the Standard edition.
        /// </summary>
        public override string OEM_APPLICATION_STANDARD_EDITION
        {
            get { return "Display Control10 Std"; }
        }

        /// <summary>
        /// OEM SPECIFIC: The OEM application name string for the VMS1 edition.
        /// </summary>
        public override string OEM_APPLICATION_VMS1_EDITION
        {
            get { return "Display Control10 Milestone"; }
        }

        /// <summary>
        /// OEM SPECIFIC: The OEM application name string for the VMS2 edition.
        /// </summary>
        public override string OEM_APPLICATION_VMS2_EDITION
        {
            get { return "Display Control10 Genetec"; }
        }
        
        /// <summary>
        /// OEM SPECIFIC: The OEM application name string for the VMS3 edition.
        /// </summary>
        public override string OEM_APPLICATION_VMS3_EDITION
        {
            get { return "Display Control10 VMS3"; }
        }

        /// <summary>
        /// OEM SPECIFIC: The OEM application name string for the Basic edition.
        /// </summary>
        public override string OEM_APPLICATION_BASIC_EDITION
        {
            get { return "Display Control10 Basic"; }
        }

        /// <summary>
        /// OEM SPECIFIC: The OEM vision name string
        /// </summary>
        public override string OEM_VISION
        {
            get { return "ECU"; }
        }

        /// <summary>
        /// OEM SPECIFIC: The OEM support email address string
        /// </summary>
        public override string OEM_SUPPORT_EMAIL
        {
            get { return "http://www.vendor.example/support"; }
        }

        /// <summary>
        /// OEM SPECIFIC: The OEM url address string
        /// </summary>
        public override string OEM_URL
        {
            get { return "http://www.vendor.example"; }
        }

        /// <summary>
        /// OEM SPECIFIC: The OEM sqx release name string - SHOULD MATCH BUILD TAG 'Default.OEMSQX_NAME'
        /// </summary>
        public override string OEM_SQX
        {
            get { return "ECU-SQX"; }
        }

        /// <summary>
        /// OEM SPECIFIC: The OEM active sqx release name string - SHOULD MATCH BUILD TAG 'Default.OEMSQX_NAME_A'
        /// </summary>
        public override string OEM_ACTIVESQX
        {
            get { return "ECU-ActiveSQX"; }
        }

        /// <summary>
        /// OEM SPECIFIC: The OEM soft sqx release name string - SHOULD MATCH BUILD TAG 'Default.OEMSQX_NAME_S'
        /// </summary>
        public override string OEM_SOFXSQX
        {
            get { return "ECU-SoftSQX"; }
        }

        /// <summary>
        /// OEM SPECIFIC: The OEM agent name string
        /// </summary>
        public override string OEM_AGENTNAME
        {
            get { return "Melvorix Agent"; }
        }

        /// <summary>
        /// OEM SPECIFIC: The OEM monitor name string
        /// </summary>
        public override string OEM_MONITORNAME
        {
            get { return "WallMonitor"; }
        }

        /// <summary>
        /// OEM SPECIFIC: The OEM driver name string
        /// </summary>
        public override string OEM_DRIVER_NAME
        {
            get { return "Melvorix"; }
        }
    }
}
