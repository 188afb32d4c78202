namespace SecurityInfrastructure.Entities
{
    /// <summary>
    /// SecurityEntityTypes - define the types of objects that are, or will be secured.
    /// </summary>
    public class SecurityEntityTypes
    {
        private static readonly string SourceEntityTypeName = "Source";
        private static readonly string ProviderEntityTypeName = "Provider";
        private static readonly string LayoutEntityTypeName = "Layout";
        private static readonly string TagEntityTypeName = "Tag";
        private static readonly string TemplateEntityTypeName = "Template";
        private static readonly string WallEntityTypeName = "Wall";
        private static readonly string CreationEntityTypeName = "Creation";
        private static readonly string DefaultPermissionEntityTypeName = "DefaultPermission";

        /// <summary>
        /// Gets entity type for Source.
        /// </summary>
        public static string Source => SourceEntityTypeName;

        /// <summary>
        /// Gets entity type for Provider.
        /// </summary>
        public static string Provider => ProviderEntityTypeName;

        /// <summary>
        /// Gets entity type for Layout.
        /// </summary>
        public static string Layout => LayoutEntityTypeName;

        /// <summary>
        /// Gets entity type for Tag.
        /// </summary>
        public static string Tag => TagEntityTypeName;

        /// <summary>
        /// Gets entity type for Template.
        /// </summary>
        public static string Template => TemplateEntityTypeName;

        /// <summary>
        /// Gets entity type for Wall.
        /// </summary>
        public static string Wall => WallEntityTypeName;

        /// <summary>
        /// Gets entity type for Creation.
        /// </summary>
        public static string Creation => CreationEntityTypeName;

        /// <summary>
        /// Gets entity type for DefaultPermission.
        /// </summary>
        public static string DefaultPermission => DefaultPermissionEntityTypeName;

        /// <summary>
        /// Initialises a new instance of the <see cref="SecurityEntityTypes"/> class.
        /// </summary>
        public SecurityEntityTypes()
        {
        }
    }
}
