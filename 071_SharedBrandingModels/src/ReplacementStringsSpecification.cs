/*
 * Supplies the branding's fixed text values. Every property is a getter returning a string
 * literal, with no setters and no state, so each read yields the same text. The edition properties
 * all share a common prefix before the edition word.
 */
using Shared.Branding.Infrastructure.Models;

namespace Shared.Branding.Models
{
	public class ReplacementStringsSpecification : ReplacementStringsSpecificationBase
	{
		/// <summary>
		/// OEM_NAME, OEM_COMPANY and OEM_DRIVER_NAME return the same literal, so changing one
		/// leaves the other two as they are.
		/// </summary>
		public override string OEM_NAME
		{
			get { return "WelveNix"; }
		}

		public override string OEM_COMPANY
		{
			get { return "WelveNix"; }
		}

		public override string OEM_APPLICATION
		{
			get { return "RADIAN Video Wall Manager"; }
		}
		public override string OEM_APPLICATION_PRO_EDITION
		{
			get { return "RADIAN Pro"; }
		}
		public override string OEM_APPLICATION_STANDARD_EDITION
		{
			get { return "RADIAN Standard"; }
		}
		public override string OEM_APPLICATION_VMS1_EDITION
		{
			get { return "RADIAN Milestone"; }
		}
		public override string OEM_APPLICATION_VMS2_EDITION
		{
			get { return "RADIAN Genetec"; }
		}
		/// <summary>
		/// VMS3 uses its own key suffix as its edition word, unlike VMS1 and VMS2.
		/// </summary>
		public override string OEM_APPLICATION_VMS3_EDITION
		{
			get { return "RADIAN VMS3"; }
		}
		public override string OEM_APPLICATION_BASIC_EDITION
		{
			get { return "RADIAN Basic"; }
		}

		public override string OEM_VISION
		{
			get { return "Vision"; }
		}

        public override string OEM_SUPPORT_EMAIL
        {
            get { return "support@welvenix.example"; }
        }

		public override string OEM_URL
		{
			get { return "http://www.welvenix.example"; }
		}

		/// <summary>
		/// OEM_SQX and OEM_SOFXSQX share one literal, while OEM_ACTIVESQX returns a different one.
		/// </summary>
		public override string OEM_SQX
		{
			get { return "Streaming"; }
		}

		public override string OEM_ACTIVESQX
		{
			get { return "VCC-STREAM"; }
		}

		public override string OEM_SOFXSQX
		{
			get { return "Streaming"; }
		}

		public override string OEM_AGENTNAME
		{
			get { return "Radian Agent"; }
		}

		public override string OEM_MONITORNAME
		{
			get { return "WallMonitor"; }
		}

		public override string OEM_DRIVER_NAME
		{
			get { return "WelveNix"; }
		}
	}
}
