/*
 * Supplies the fixed replacement strings for this branding: the vendor and company names, the
 * application name and one name per edition, related product names, support contacts, and the
 * agent, monitor and driver names. Each property only returns a literal and declares no setter, so
 * the values cannot be changed through this class. BrandingSpecification creates a new instance
 * each time its ReplacementStringsSpecification is read, which costs nothing here because the
 * class holds no state.
 */
using Shared.Branding.Infrastructure.Models;

namespace Shared.Branding.Models
{
    public class ReplacementStringsSpecification : ReplacementStringsSpecificationBase
    {
        public override string OEM_NAME
        {
            get
            {
                // Returns the same text as OEM_DRIVER_NAME, so update both when the brand name
                // changes.
                return "VANTORA";
            }
        }

        public override string OEM_COMPANY
        {
            get
            {
                return "FENRAVIK SAS";
            }
        }

        public override string OEM_APPLICATION
        {
            get
            {
                // Every edition string below begins with this application string, so keep them in
                // step when renaming.
                return "VANTORA WallManager";
            }
        }

        public override string OEM_APPLICATION_PRO_EDITION
        {
            get
            {
                return "VANTORA WallManager Pro";
            }
        }

        public override string OEM_APPLICATION_STANDARD_EDITION
        {
            get
            {
                return "VANTORA WallManager Standard";
            }
        }

        public override string OEM_APPLICATION_VMS1_EDITION
        {
            get
            {
                return "VANTORA WallManager Milestone";
            }
        }

        public override string OEM_APPLICATION_VMS2_EDITION
        {
            get
            {
                return "VANTORA WallManager Genetec";
            }
        }

        public override string OEM_APPLICATION_VMS3_EDITION
        {
            get
            {
                // Unlike the other VMS editions, this suffix repeats the property's own tag rather
                // than a separate name.
                return "VANTORA WallManager VMS3";
            }
        }

        public override string OEM_APPLICATION_BASIC_EDITION
        {
            get
            {
                return "VANTORA WallManager Basic";
            }
        }

        public override string OEM_VISION
        {
            get
            {
                return "VANTORA Sight";
            }
        }

        public override string OEM_SUPPORT_EMAIL
        {
            get
            {
                // Returned as plain text, and nothing here checks the address format.
                return "info@vantora.example";
            }
        }

        public override string OEM_URL
        {
            get
            {
                // Returned as plain text, and no URL parsing or validation happens here.
                return "https://www.vantora.example";
            }
        }

        public override string OEM_SQX
        {
            get
            {
                return "VANTORA SIP";
            }
        }

        public override string OEM_ACTIVESQX
        {
            get
            {
                return "VANTORA ActiveSIP";
            }
        }

        public override string OEM_SOFXSQX
        {
            get
            {
                return "VANTORA SoftSIP";
            }
        }

        public override string OEM_AGENTNAME
        {
            get
            {
                return "VANTORA Agent";
            }
        }

        public override string OEM_MONITORNAME
        {
            get
            {
                // Unlike the agent name, this value carries no brand prefix.
                return "Wall Monitor";
            }
        }

        public override string OEM_DRIVER_NAME
        {
            get
            {
                // Identical to OEM_NAME.
                return "VANTORA";
            }
        }
    }
}
