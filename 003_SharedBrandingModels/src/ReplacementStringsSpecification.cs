/*
 * Maps each placeholder property defined by the base class to a fixed replacement text: vendor and
 * company names, the application name and its per-edition names, the vision product family,
 * support contacts, and the agent, monitor and driver names. Every property returns a constant
 * literal, so changing branding means editing these strings.
 */
using Shared.Branding.Infrastructure.Models;


namespace Shared.Branding.Models
{
	public class ReplacementStringsSpecification : ReplacementStringsSpecificationBase
	{
		public override string OEM_NAME => "Dravinix";
		public override string OEM_COMPANY => "Dravinix Government Inc.";

		/// <summary>
		/// Each edition string repeats this application name as its prefix, so renaming the
		/// application means updating all of them too.
		/// </summary>
		public override string OEM_APPLICATION => "UControl 10";
		public override string OEM_APPLICATION_PRO_EDITION => "UControl 10 Pro";
		public override string OEM_APPLICATION_STANDARD_EDITION => "UControl 10 Standard";
		public override string OEM_APPLICATION_VMS1_EDITION => "UControl 10 Milestone";
		public override string OEM_APPLICATION_VMS2_EDITION => "UControl 10 Genetec";
		public override string OEM_APPLICATION_VMS3_EDITION => "UControl 10 VMS3";
		public override string OEM_APPLICATION_BASIC_EDITION => "UControl 10 Basic";

		public override string OEM_VISION => "UVision";

		public override string OEM_SUPPORT_EMAIL => "support@oem-partner.example";
		public override string OEM_URL => "https://www.oem-partner.example";

		public override string OEM_SQX => "UVision IPX";
		public override string OEM_ACTIVESQX => "UVision ActiveIPX";
		public override string OEM_SOFXSQX => "UVision SoftIPX";

		public override string OEM_AGENTNAME => "Dravinix Agent";
		public override string OEM_MONITORNAME => "Wall Monitor";

		public override string OEM_DRIVER_NAME => "Dravinix";
	}
}
