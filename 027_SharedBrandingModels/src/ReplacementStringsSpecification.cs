/*
 * Provides the fixed text that replaces the OEM placeholders for the delta variant: company and
 * application names, edition names, contact details and component names. Every value is a constant
 * returned by an expression-bodied getter with no setter.
 */
using Shared.Branding.Infrastructure.Models;
namespace Shared.Branding.Models {
public class ReplacementStringsSpecification : ReplacementStringsSpecificationBase {
public override string OEM_NAME => "Norvik"; public override string OEM_COMPANY => "Norvik Displays Ltd";
/// <summary>
/// The edition names repeat the application name as a literal prefix, so renaming the application
/// means editing each edition string separately.
/// </summary>
public override string OEM_APPLICATION => "matriXpro VC"; public override string OEM_APPLICATION_PRO_EDITION => "matriXpro VC-P";
public override string OEM_APPLICATION_STANDARD_EDITION => "matriXpro VC-S"; public override string OEM_APPLICATION_VMS1_EDITION => "matriXpro VC-Milestone";
public override string OEM_APPLICATION_VMS2_EDITION => "matriXpro VC-Genetec"; public override string OEM_APPLICATION_VMS3_EDITION => "matriXpro VC-VMS3";
public override string OEM_APPLICATION_BASIC_EDITION => "matriXpro VC-B";
public override string OEM_VISION => "DV"; public override string OEM_SUPPORT_EMAIL => "support@norvik.example";
public override string OEM_URL => "http://www.norvik.example"; public override string OEM_SQX => "D-IP"; public override string OEM_ACTIVESQX => "ActveD-IP";
public override string OEM_SOFXSQX => "SoftD-IP"; public override string OEM_AGENTNAME => "Norvik Agent";
public override string OEM_MONITORNAME => "Wall Monitor"; public override string OEM_DRIVER_NAME => "Norvik"; } }
