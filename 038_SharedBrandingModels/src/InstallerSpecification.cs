/*
 * Fixes this branding's installer settings: the EULA is always shown and each installable
 * component has its own constant upgrade code GUID. Every getter returns a literal and every
 * setter throws NotSupportedException, so no value can be changed at run time, including by
 * property assignment during XML deserialisation. The XmlType attribute gives this type its own
 * name in serialised XML.
 */
using System;
using System.Xml.Serialization;

using Shared.Branding.Infrastructure.Models;

namespace Shared.Branding.Models
{
    [XmlType("InstallerSpecificationIxvaNex")]
    public class InstallerSpecification : InstallerSpecificationBase
    {
        /// <summary>
        /// Always reads true; any attempt to turn the EULA off by assignment throws.
        /// </summary>
        public override bool ShowEULA
        {
            get => true;
            set
            {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// Each upgrade code is parsed from its literal on every read, giving equal Guid values
        /// each time; all twelve literals in this class differ, one per component.
        /// </summary>
        public override Guid AdminServiceUpgradeCode
        {
            get => new Guid("6d5149ea-3b8a-42c6-ab30-158806a499ed");
            set
            {
                throw new NotSupportedException();
            }
        }
        public override Guid BootstrapperUpgradeCode
        {
            get => new Guid("b2594c6b-8a4f-4ba4-a61f-7a4dd04b52d3");
            set
            {
                throw new NotSupportedException();
            }
        }
        public override Guid ClientUpgradeCode
        {
            get => new Guid("a6c4bdaf-9c1e-43e4-91b7-dd2b4da11b62");
            set
            {
                throw new NotSupportedException();
            }
        }
        public override Guid NordeviaAgentUpgradeCode
        {
            // Written in upper case unlike its neighbours; Guid parsing ignores case, so ToString
            // still yields the lower-case form 41d48534-d6c0-42aa-b8a7-826e6c0017ed.
            get => new Guid("41D48534-D6C0-42AA-B8A7-826E6C0017ED");
            set
            {
                throw new NotSupportedException();
            }
        }
        public override Guid RavenDBUpgradeCode
        {
            get => new Guid("d7b38595-cf83-406b-ba64-6b8c22b45876");
            set
            {
                throw new NotSupportedException();
            }
        }
        public override Guid ServerUpgradeCode
        {
            get => new Guid("84b42545-c2ad-4775-8d82-4e4341f3cf19");
            set
            {
                throw new NotSupportedException();
            }
        }
        public override Guid WallUpgradeCode
        {
            get => new Guid("58e34b75-d367-439a-8072-743e587d229d");
            set
            {
                throw new NotSupportedException();
            }
        }
        public override Guid SecurityClientUpgradeCode
        {
            get => new Guid("c9ae45ee-e126-4dcf-83e2-ad0e6e744bc3");
            set
            {
                throw new NotSupportedException();
            }
        }
        public override Guid SecurityServerUpgradeCode
        {
            get => new Guid("c426740e-f82a-41f9-8422-ceaf35792587");
            set
            {
                throw new NotSupportedException();
            }
        }
        public override Guid TelnetServerUpgradeCode
        {
            get => new Guid("97e30697-8bb4-44d1-abca-b8a955ad8f2b");
            set
            {
                throw new NotSupportedException();
            }
        }
        public override Guid WcmdUpgradeCode
        {
            get => new Guid("a41f9cda-b0b4-4678-8ae0-8ff16a63c1c5");
            set
            {
                throw new NotSupportedException();
            }
        }
        public override Guid WallMonitorUpgradeCode
        {
            get => new Guid("9da7fb75-63b2-4dd3-b76c-5e2e1e541e2b");
            set
            {
                throw new NotSupportedException();
            }
        }
    }
}
