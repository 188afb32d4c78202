/*
 * Web page source definition with provider name WebProvider; it can be deleted and cannot be
 * cropped. Both constructors create WebSourceDefaults(false) defaults, and the browser control
 * type is the only field it adds.
 */
namespace Server.Domain.Models.Sources.Definitions
{
    using System;

    using Server.Domain.Enums;
    using Server.Domain.Models.Defaults.DefaultModel;
    using Server.Domain.Models.Sources.Definitions.Interfaces;

    public class WebSourceDefinition : UriBasedSourceDefinitionBase, IWebSourceDefinition
    {
        public const string Provider = "WebProvider";

        private DefinitionBrowserControlType browserControlType;

        public WebSourceDefinition()
        {
            Defaults = new WebSourceDefaults(false);
        }

        public WebSourceDefinition(Guid sourceId, string name, Guid wallId)
            : base(sourceId, name, wallId)
        {
            this.Defaults = new WebSourceDefaults(false);
        }

        public override string ProviderName
        {
            get
            {
                return Provider;
            }
        }

        public override bool IsDeletable
        {
            get
            {
                return true;
            }
        }

        public override bool IsCroppable
        {
            get
            {
                return false;
            }
        }

        public DefinitionBrowserControlType BrowserControlType
        {
            get
            {
                return this.browserControlType;
            }

            // Like Uri, any assignment sets RequiresReload.
            set
            {
                this.browserControlType = value;
                this.RequiresReload = true;
            }
        }

        /// <summary>
        /// Requires another WebSourceDefinition, else ArgumentException. The chain runs this
        /// method, then UriBasedSourceDefinitionBase copying Uri, then SourceDefinitionBase copying
        /// Name, Tags and LocationTag. BrowserControlType and Uri both go through setters, so
        /// RequiresReload is always true afterwards. Defaults ends up shared by reference.
        /// </summary>
        public override void UpdateFromExisting(ISourceDefinition existingSourceDefinition)
        {
            var webSourceDefinition = existingSourceDefinition as WebSourceDefinition;
            if (webSourceDefinition == null)
            {
                throw new ArgumentException(
                    $"UpdateFromExisting called with invalid type ({existingSourceDefinition.GetType()})",
                    "existingSourceDefinition");
            }

            this.Defaults = webSourceDefinition.Defaults;
            this.BrowserControlType = webSourceDefinition.BrowserControlType;
            base.UpdateFromExisting(existingSourceDefinition);
        }
    }
}
