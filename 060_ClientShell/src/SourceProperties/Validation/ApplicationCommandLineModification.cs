/*
 * Blocks edits to an application source's command line while that source is open on the wall. The
 * setup method hooks ValidateSourceOpen onto a string property. Initialise must have stored the
 * wall first, because the check looks the source up in the wall's source list. Other source types
 * pass with no errors.
 */
using System.Linq;
using Client.Common.ValidationRules;
using Client.Domain.Enums;
using Client.Domain.Sources;
using Client.Domain.Sources.Interfaces;
using Client.Shell.SourceProperties.ViewModels;
using Client.Shell.SourceProperties.ViewModels.DesignTime;
using Client.WallController;
using Core.Language.Interface.Language;
using Core.Utility.Interfaces;
using Server.WebAPI.Interface.Models.Enums;
using System.Windows;
using System.Windows.Controls;
using Client.Domain.Models;


namespace Client.Shell.SourceProperties.Validation
{
    public class ApplicationCommandLineModification : SourcePropertiesValidationBase, IApplicationCommandLineModification
    {
        private readonly ITranslate translate;
        /// <summary>
        /// Stored by Initialise; ValidateSourceOpen dereferences it for application sources.
        /// </summary>
        private IWall wall;

        public ApplicationCommandLineModification(
            ITranslate translate)
        {
            this.translate = translate;
        }

        public void Initialise(IWall wall)
        {
            this.wall = wall;
        }

        public bool SetUpCommandLineInputUpdate(SourcePropertyStringInfoViewModel property)
        {
            property.ValidateSourceOpen = ValidateSourceOpen;
            return true;
        }

        public SourcePropertyValidationModel ValidateSourceOpen(
            SourcePropertyStringInfoViewModel sourceProperty,
            string newValue)
        {
            SourcePropertyValidationModel sourcePropertyInfo = new SourcePropertyValidationModel();

            // Only application source definitions are checked; every other type falls through to
            // the empty result below.
            if (sourceProperty.SourceDefinition.SourceDefinitionType == Client.Domain.Enums.SourceDefinitionType.ApplicationSourceDefinition)
            {
                // Looked up by the property info's id in the wall's source list, so IsOpen comes
                // from the wall's copy, not from the property's own SourceDefinition.
                ApplicationSourceDefinition sourceDef =
                    wall.Sources.OfType<ApplicationSourceDefinition>().FirstOrDefault(x =>
                        x.SourceDefinitionId == sourceProperty.PropertyInfo.SourceDefinitionId);

                // A source that is missing from the wall, or is not open, may be changed, so no
                // error is added.
                if (sourceDef == null || !sourceDef.IsOpen)
                {
                    return sourcePropertyInfo;
                }

                AddError(
                    translate.Element("SourceProperties", "0016",
                        "Failed to update"),
                    translate.Element("SourceProperties", "0004",
                        "Failed to modify source as it is open on the wall. Close this source and try again"),
                    sourcePropertyInfo);

                return sourcePropertyInfo;
            }

            return sourcePropertyInfo;
        }
    }
}
