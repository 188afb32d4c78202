/*
 * Supplies one brand's fixed values to a shared branding framework: a top-level specification plus
 * build, installer and replacement-string specifications that it hands out. Each nested
 * specification property builds a new instance on every read, so callers never share one object.
 * Initialise has to run before the replacement icon dictionaries are used, because they are only
 * assigned there; it loads two XAML resource dictionaries from the executing assembly and then
 * calls the base version. The installer values are constants, and every installer setter throws,
 * so they cannot be changed at runtime.
 */
using Shared.Branding.Infrastructure.Models;
using System;
using System.Reflection;
using System.Windows;
using System.Xml.Serialization;

namespace Shared.Branding.Models
{
    public sealed class BrandingSpecification : BrandingSpecificationBase
    {
        public override string DefaultColourName => "alrarix";

        /// <summary>
        /// GetExecutingAssembly is the assembly holding this code, so this name matches the one
        /// Initialise puts into its pack URIs.
        /// </summary>
        public override string NameOfOEMAssembly => Assembly.GetExecutingAssembly().FullName;

        /// <summary>
        /// Each read creates a new InstallerSpecification, so two reads give two separate objects.
        /// </summary>
        public override InstallerSpecificationBase InstallerSpecification => new InstallerSpecification();

        public override BuildSpecificationBase BuildSpecification => new BuildSpecification();

        public override bool IsDefaultLight => false;

        public override bool ThemeFlyoutPanelEnabled => false;

        /// <summary>
        /// Stays null until Initialise assigns it; the setter exists so Initialise can fill it
        /// after construction.
        /// </summary>
        protected override ResourceDictionary ReplacementIconsResourceDictionary { get; set; }

        /// <summary>
        /// A new instance on each read, like the installer and build specifications.
        /// </summary>
        protected override ReplacementStringsSpecificationBase ReplacementStringsSpecification => new ReplacementStringsSpecification();

        public override void Initialise()
        {
            ReplacementIconsResourceDictionary = new ResourceDictionary
            {
                Source = new Uri("pack://application:,,,/" + Assembly.GetExecutingAssembly().FullName + ";component/Resources/Icons_OEM.xaml")
            };

            // This property is inherited, not declared in this class; it is filled the same way,
            // from a second XAML file.
            ReplacementProviderIconsResourceDictionary = new ResourceDictionary
            {
                Source = new Uri("pack://application:,,,/" + Assembly.GetExecutingAssembly().FullName + ";component/Resources/Icons_OEM_Providers.xaml")
            };

            // The base call comes last, so both dictionaries are already assigned when the base
            // version runs.
            base.Initialise();
        }
    }

    /// <summary>
    /// The XML type name adds the brand suffix to the plain class name when serialized.
    /// </summary>
    [XmlType("BuildSpecificationALRARIX")]
    public class BuildSpecification : BuildSpecificationBase
    {
        /// <summary>
        /// Get-only but mutable: it starts empty, so no provider assembly is excluded unless items
        /// are added to the returned list.
        /// </summary>
        public override System.Collections.Generic.List<ExcludedProviderDllAssembly> ExcludedProviderDllAssemblies { get; } = new System.Collections.Generic.List<ExcludedProviderDllAssembly>();

        public override string DocumentationConditionTagExpression
        {
            get;
            set;
        } = "include[(Default.OEM_ALRARIX or Default.Quant) and not (Default.PDFCover)]";

        public override string DocumentationConditionTagExpressionPDF
        {
            get;
            set;
        } = "include[Default.OEM_ALRARIX or Default.Quant]";
    }

    /// <summary>
    /// Every setter below throws NotSupportedException, so any assignment, including one during XML
    /// deserialization, fails.
    /// </summary>
    [XmlType("InstallerSpecificationALRARIX")]
    public sealed class InstallerSpecification : InstallerSpecificationBase
    {
        // Individual installer configuration follows here

        public override bool ShowEULA
        {
            get => false;
            set => throw new NotSupportedException();
        }

        public override Guid AdminServiceUpgradeCode
        {
            // Each getter parses the same literal again on every read, so repeated reads compare
            // equal by value.
            get => new Guid("6d59bf6f-9989-495f-8f80-713a9e01d72f");
            set => throw new NotSupportedException();
        }

        public override Guid BootstrapperUpgradeCode
        {
            get => new Guid("559134fc-e783-40b2-a5be-809a460a2433");
            set => throw new NotSupportedException();
        }

        public override Guid ClientUpgradeCode
        {
            get => new Guid("1c554ad8-75ea-47fd-926e-de6179c08c69");
            set => throw new NotSupportedException();
        }

        public override Guid NordeviaAgentUpgradeCode
        {
            get => new Guid("a6def53b-c5db-4fbd-ba1e-56e3a1019dff");
            set => throw new NotSupportedException();
        }

        public override Guid RavenDBUpgradeCode
        {
            get => new Guid("0062826e-ba05-4556-9cd5-9fd70d93e0b6");
            set => throw new NotSupportedException();
        }

        public override Guid ServerUpgradeCode
        {
            get => new Guid("d0ba3cc1-2a35-45a7-8499-6747d0151cae");
            set => throw new NotSupportedException();
        }

        public override Guid WallUpgradeCode
        {
            get => new Guid("b7f22754-4e2c-4ab4-84a4-60465eb1a77a");
            set => throw new NotSupportedException();
        }

        public override Guid SecurityClientUpgradeCode
        {
            get => new Guid("a205e9f2-0fa8-475b-b714-7e2c5d86c40c");
            set => throw new NotSupportedException();
        }

        public override Guid SecurityServerUpgradeCode
        {
            get => new Guid("9bedb5b0-5311-4371-bf21-53954829402a");
            set => throw new NotSupportedException();
        }

        public override Guid TelnetServerUpgradeCode
        {
            get => new Guid("45de3295-be9d-4dd9-9afe-74b13747d4a1");
            set => throw new NotSupportedException();
        }

        public override Guid WcmdUpgradeCode
        {
            get => new Guid("ad4bd198-3db2-47a1-9195-081cdc346e3e");
            set => throw new NotSupportedException();
        }

        public override Guid WallMonitorUpgradeCode
        {
            get => new Guid("b795e51a-99d1-4c28-be4f-522369b8c3b7");
            set => throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Constant text for each brand placeholder; all the properties are get-only.
    /// </summary>
    public class ReplacementStringsSpecification : ReplacementStringsSpecificationBase
    {
        public override string OEM_NAME => "ALRARIX";
        public override string OEM_COMPANY => "ALRARIX";
        /// <summary>
        /// The $ prefix has no interpolation holes, so these are plain constant strings.
        /// </summary>
        public override string OEM_APPLICATION => $"EVLAN Control 10";
        public override string OEM_APPLICATION_PRO_EDITION => $"EVLAN Control 10 Pro";
        public override string OEM_APPLICATION_STANDARD_EDITION => $"EVLAN Control 10 Standard";
        public override string OEM_APPLICATION_VMS1_EDITION => $"EVLAN Control 10 Milestone";
        public override string OEM_APPLICATION_VMS2_EDITION => $"EVLAN Control 10 Genetec";
        public override string OEM_APPLICATION_VMS3_EDITION => $"EVLAN Control 10 VMS3";
        public override string OEM_APPLICATION_BASIC_EDITION => $"EVLAN Control 10 Basic";

        public override string OEM_VISION => "Vision";
        public override string OEM_SUPPORT_EMAIL => "support@alrarix.example";
        public override string OEM_URL => "http://www.alrarix.example";
        public override string OEM_SQX => "SQX";
        public override string OEM_ACTIVESQX => "ActiveSQX";
        public override string OEM_SOFXSQX => "SoftSQX";
        public override string OEM_AGENTNAME => "EVLAN Agent";
        public override string OEM_MONITORNAME => "EVLAN Monitor";
        /// <summary>
        /// Written as a full getter but behaves like the expression-bodied properties above.
        /// </summary>
        public override string OEM_DRIVER_NAME { get { return "ALRARIX"; } }
    }
}
