/*
 * Fixes installer settings as constants: the EULA is always shown and each installed component has
 * its own hard-coded upgrade code GUID. Every setter throws NotSupportedException, so any code
 * that assigns one of these properties, through the base type or otherwise, gets an exception
 * instead of a changed value. The values are only readable, and each read returns the same value.
 */
using System;
using System.Xml.Serialization;

using Shared.Branding.Infrastructure.Models;


namespace Shared.Branding.Models
{
    [XmlType("InstallerSpecificationDravinix")]
    public sealed class InstallerSpecification : InstallerSpecificationBase
    {
        /// <summary>
        /// Always true; the setter throws rather than ignoring the value, so a caller trying to
        /// hide the EULA fails at once instead of silently.
        /// </summary>
        public override bool ShowEULA
        {
            get { return true; }
            set { throw new NotSupportedException(); }
        }

        public override Guid AdminServiceUpgradeCode
        {
            // Each getter parses its string into a new Guid on every read; the text must stay in
            // the hyphenated 8-4-4-4-12 hex form or the Guid constructor throws FormatException.
            get { return new Guid("30e1b83c-ba15-4e06-b9a2-f69d67c6c614"); }
            set { throw new NotSupportedException();}
        }

        public override Guid BootstrapperUpgradeCode
        {
            get { return new Guid("70a7bf74-e57b-4be5-a2f6-b993ab5def66"); }
            set { throw new NotSupportedException();}
        }

        public override Guid ClientUpgradeCode
        {
            get { return new Guid("6895cbd8-4755-4067-bd9e-1c837b7bc8cb"); }
            set { throw new NotSupportedException();}
        }

        public override Guid NordeviaAgentUpgradeCode
        {
            get { return new Guid("cbd87440-c676-4195-b97b-ef27390b6295"); }
            set { throw new NotSupportedException();}
        }

        public override Guid RavenDBUpgradeCode
        {
            get { return new Guid("3180e9f2-3743-49bc-8cc7-89717d38ee39"); }
            set { throw new NotSupportedException();}
        }

        public override Guid ServerUpgradeCode
        {
            get { return new Guid("512e5a16-b745-4433-9b41-abfcd1111fa6"); }
            set { throw new NotSupportedException();}
        }

        public override Guid WallUpgradeCode
        {
            get { return new Guid("b6547535-d4ec-4ced-b7ff-13dd6644e0f7"); }
            set { throw new NotSupportedException();}
        }

        public override Guid SecurityClientUpgradeCode
        {
            get { return new Guid("42c97620-060f-43d1-8d58-374e04e7d2c1"); }
            set { throw new NotSupportedException();}
        }

        public override Guid SecurityServerUpgradeCode
        {
            get { return new Guid("f42ee26b-807d-4dce-bad6-754df7ed2536"); }
            set { throw new NotSupportedException();}
        }

        public override Guid TelnetServerUpgradeCode
        {
            get { return new Guid("66341a17-f9b3-4c4f-bd2c-af6ebf0dc5af"); }
            set { throw new NotSupportedException();}
        }

        public override Guid WcmdUpgradeCode
        {
            get { return new Guid("09664c2e-c3c8-476d-a152-aa2bdb8282cb"); }
            set { throw new NotSupportedException();}
        }

        public override Guid WallMonitorUpgradeCode
        {
            // All twelve GUIDs in this class differ from one another, so no two components share
            // an upgrade code; keep it that way when adding one.
            get { return new Guid("25c37215-791a-4349-ab3d-674c37750241"); }
            set { throw new NotSupportedException();}
        }
    }
}
