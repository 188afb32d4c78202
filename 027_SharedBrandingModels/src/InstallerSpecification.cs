/*
 * Fixes the delta installer settings as constants: the EULA is always shown, and each installer
 * component has its own fixed upgrade code. Every getter builds a new Guid from a literal, so
 * repeated reads return equal values. Every setter throws NotSupportedException, so none of these
 * values can be changed by assignment. The XmlType attribute gives this class its own XML type
 * name when serialized, distinct from the base type.
 */
using Shared.Branding.Infrastructure.Models;
using System;
using System.Xml.Serialization;
namespace Shared.Branding.Models {
[XmlType("InstallerSpecificationDelta")]
public sealed class InstallerSpecification : InstallerSpecificationBase {
public override bool ShowEULA { get => true; set => throw new NotSupportedException(); }
/// <summary>
/// Each code is parsed from its literal on every read, so a malformed literal would throw
/// FormatException when the property is read, not when the class loads.
/// </summary>
public override Guid AdminServiceUpgradeCode { get => new Guid("bfb04042-f1c1-4e6c-aa59-e0c3c73adfc4"); set => throw new NotSupportedException(); }
public override Guid BootstrapperUpgradeCode { get => new Guid("16c624d2-e2f6-4324-b3dd-af6cfab24697"); set => throw new NotSupportedException(); }
public override Guid ClientUpgradeCode { get => new Guid("1c2561d9-c76a-442a-89f3-12a89e0dc200"); set => throw new NotSupportedException(); }
public override Guid NordeviaAgentUpgradeCode { get => new Guid("5f5c2263-e892-478e-aa08-a9fb451d3655"); set => throw new NotSupportedException(); }
public override Guid RavenDBUpgradeCode { get => new Guid("3b24cccc-916a-4f4f-8808-b97fc011f4ce"); set => throw new NotSupportedException(); }
public override Guid WallUpgradeCode { get => new Guid("24e305de-9c76-4acb-8aec-11759f4089b8"); set => throw new NotSupportedException(); }
public override Guid ServerUpgradeCode { get => new Guid("055e4d1c-6426-454a-af0f-6bfe8a800e55"); set => throw new NotSupportedException(); }
public override Guid SecurityClientUpgradeCode { get => new Guid("97de4cf1-8419-4dd8-9ea3-893ef03675fd"); set => throw new NotSupportedException(); }
public override Guid SecurityServerUpgradeCode { get => new Guid("54353437-0419-4429-a304-5588f900aa51"); set => throw new NotSupportedException(); }
public override Guid TelnetServerUpgradeCode { get => new Guid("5b895eab-7282-4060-8721-537aa9085c1d"); set => throw new NotSupportedException(); }
public override Guid WcmdUpgradeCode { get => new Guid("802c0d94-a26b-4f96-9cdb-d5ae10fd9dd4"); set => throw new NotSupportedException(); }
public override Guid WallMonitorUpgradeCode { get => new Guid("e0d1d2ba-7ea5-488d-892e-de5005828ca5"); set => throw new NotSupportedException(); } } }
