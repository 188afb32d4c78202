/*
 * Text values a brand substitutes into the product, such as the OEM name, company, edition names,
 * support contacts and component names. BrandingSpecificationBase.ReplacementStrings puts each
 * property into a dictionary under a key mostly equal to the property name, some with a _TAG
 * suffix added.
 */
namespace Shared.Branding.Infrastructure.Models
{
    public abstract class ReplacementStringsSpecificationBase
    {
        public abstract string OEM_NAME { get; }
        public abstract string OEM_COMPANY { get; }
        public abstract string OEM_APPLICATION { get; }
        public abstract string OEM_APPLICATION_PRO_EDITION { get; }
        public abstract string OEM_APPLICATION_STANDARD_EDITION { get; }
        public abstract string OEM_APPLICATION_VMS1_EDITION { get; }
        public abstract string OEM_APPLICATION_VMS2_EDITION { get; }
        public abstract string OEM_APPLICATION_VMS3_EDITION { get; }
        public abstract string OEM_APPLICATION_BASIC_EDITION { get; }
        public abstract string OEM_VISION { get; }
        public abstract string OEM_SUPPORT_EMAIL { get; }
        public abstract string OEM_URL { get; }
        public abstract string OEM_SQX { get; }
        public abstract string OEM_ACTIVESQX { get; }
        /// <summary>
        /// Read under the dictionary key OEM_SOFTSQX.
        /// </summary>
        public abstract string OEM_SOFXSQX { get; }
        public abstract string OEM_AGENTNAME { get; }
        public abstract string OEM_MONITORNAME { get; }
        public abstract string OEM_DRIVER_NAME { get; }
    }
}
