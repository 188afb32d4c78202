/*
 * Supplies the fixed text for each branding string the base declares: product, edition, contact
 * and component names. Each property is an expression-bodied getter returning a literal, so there
 * is no state, nothing to initialise and no call order.
 */
using Shared.Branding.Infrastructure.Models;

namespace Shared.Branding.Models
{
    /// <summary>
    /// Settings relating to the branding, these can be overridden by the OEM.
    /// </summary>
    public class ReplacementStringsSpecification : ReplacementStringsSpecificationBase
    {
        /// <summary>
        /// Name and company return separate literals, so changing one leaves the other unchanged.
        /// </summary>
        public override string OEM_NAME => "Dratefen";

        public override string OEM_COMPANY => "Dratefen";

        public override string OEM_APPLICATION => "xCommand";

        /// <summary>
        /// Each edition string repeats the application name rather than building on
        /// OEM_APPLICATION, so a rename must be made in every edition.
        /// </summary>
        public override string OEM_APPLICATION_PRO_EDITION => "xCommand Pro";

        public override string OEM_APPLICATION_STANDARD_EDITION => "xCommand Standard";

        public override string OEM_APPLICATION_VMS1_EDITION => "xCommand 10 Milestone";

        public override string OEM_APPLICATION_VMS2_EDITION => "xCommand 10 Genetec";

        public override string OEM_APPLICATION_VMS3_EDITION => "xCommand 10 VMS3";

        public override string OEM_APPLICATION_BASIC_EDITION => "xCommand 10 Basic";

        public override string OEM_VISION => "Vision";

        public override string OEM_SUPPORT_EMAIL => "customercare@oemvendor.example";

        public override string OEM_URL => "http://www.oemvendor.example";

        public override string OEM_SQX => "SQX";

        public override string OEM_ACTIVESQX => "ActiveSQX";

        public override string OEM_SOFXSQX => "SoftSQX";

        public override string OEM_AGENTNAME => "xCommand Agent";

        public override string OEM_MONITORNAME => "Wall Monitor";

        /// <summary>
        /// This is separate from the agent name and the application name, so it does not follow
        /// renames of either.
        /// </summary>
        public override string OEM_DRIVER_NAME => "Nordevia";
    }
}
