using System.ComponentModel;

namespace Server.Domain.Enums
{
    public enum SourceDefinitionLifetime
    {
        /// <summary>
        /// Source definition is loaded with the wall and will remain resident with the wall.
        /// </summary>
        [Description("Permanent")]
        Permanent,

        /// <summary>
        /// Source definition will be deleted when the last window displaying the content is closed.
        /// </summary>
        [Description("Auto unload")]
        DeleteOnLastWindowClose,

        /// <summary>
        /// Source definition will be destroyed when reloading a layout. Used typically for favourite or banner loaded for a window.
        /// </summary>
        [Description("Transient")]
        Transient,

        // The names that the services and providers use for the lifetimes above.
        Global = Permanent,
        Persistent = Permanent,
        Wall = Permanent,
        Pinned = Permanent,
        Temporary = DeleteOnLastWindowClose
    }
}
