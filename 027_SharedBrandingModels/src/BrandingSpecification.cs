/*
 * Supplies the branding settings for the delta variant: a dark default theme named "delta", the
 * theme flyout panel switched off, and icon dictionaries loaded from XAML resources inside this
 * assembly. The installer, build and replacement-string specifications are built new on each
 * property read, so every caller gets a fresh object rather than a shared one.
 */
using Shared.Branding.Infrastructure.Models;
using System.Reflection;
using System.Windows;
using System;
namespace Shared.Branding.Models {
public sealed class BrandingSpecification : BrandingSpecificationBase {
public override InstallerSpecificationBase InstallerSpecification { get => new InstallerSpecification(); }
public override BuildSpecificationBase BuildSpecification { get => new BuildSpecification(); }
public override string DefaultColourName { get => "delta"; }
public override bool IsDefaultLight { get => false; }
public override bool ThemeFlyoutPanelEnabled { get => false; }
public override string NameOfOEMAssembly => Assembly.GetExecutingAssembly().FullName;
protected override ResourceDictionary ReplacementIconsResourceDictionary { get; set; }
protected override ReplacementStringsSpecificationBase
				ReplacementStringsSpecification { get => new ReplacementStringsSpecification(); }
/// <summary>
/// Both icon dictionaries are assigned before base.Initialise is called, so they are already set
/// when the base implementation runs.
/// </summary>
public override void Initialise() {
ReplacementIconsResourceDictionary = new ResourceDictionary() {
Source = new Uri("pack://application:,,,/" + Assembly.GetExecutingAssembly().FullName + ";component/Resources/Icons_OEM.xaml", UriKind.Absolute) };
ReplacementProviderIconsResourceDictionary = new ResourceDictionary() {
Source = new Uri("pack://application:,,,/" + Assembly.GetExecutingAssembly().FullName + ";component/Resources/Icons_OEM_Providers.xaml", UriKind.Absolute) };
base.Initialise(); } } }
