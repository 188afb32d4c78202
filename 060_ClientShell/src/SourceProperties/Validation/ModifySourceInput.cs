/*
 * Validates a new URL for an existing source before it is applied. The setup method hooks
 * ValidateSourceOpen onto a string property. Initialise must have stored the wall, which supplies
 * both the edited source and the list searched for duplicates. A duplicate address returns at once
 * with one error. Otherwise, a missing source, an empty value and the injected URL validator's
 * findings all add to the same result.
 */
using System.Collections.Generic;
using System.Linq;
using Client.Common.ValidationRules;
using Client.Domain.Models;
using Client.Domain.Sources.Interfaces;
using Client.Shell.SourceProperties.ViewModels;
using Client.WallController;
using Core.Language.Interface.Language;
using Core.Utility.Interfaces;

namespace Client.Shell.SourceProperties.Validation
{
    public class ModifySourceInput : SourcePropertiesValidationBase, IModifySourceInput
    {
        private readonly ITranslate translate;
        private readonly IMessageBoxWrapper messageBoxWrapper;
        private readonly IUrlValidation uriValidation;
        /// <summary>
        /// Set by Initialise; every validation reads the wall's sources through it.
        /// </summary>
        private IWall wall;

        public ModifySourceInput(
            IMessageBoxWrapper messageBoxWrapper,
            ITranslate translate,
            IUrlValidation uriValidation)
        {
            this.messageBoxWrapper = messageBoxWrapper;
            this.uriValidation = uriValidation;
            this.translate = translate;
        }

        public void Initialise(IWall wall)
        {
            this.wall = wall;
        }

        public bool SetupURLInputUpdate(SourcePropertyStringInfoViewModel property)
        {
            property.ValidateSourceOpen = ValidateSourceOpen;
            return true;
        }

        public SourcePropertyValidationModel ValidateSourceOpen(
            SourcePropertyStringInfoViewModel sourceProperty,
            string newValue)
        {
            SourcePropertyValidationModel sourcePropertyInfo = new SourcePropertyValidationModel();

            // Supplies the type and media location that a duplicate must share.
            ISourceDefinition sourceDef = wall.GetSourceDefinitionById(sourceProperty.SourceDefinitionId);

            //Check if this media source address already exists
            if (wall.Sources.FirstOrDefault(x =>
                    x.SourceDefinitionId != sourceProperty.SourceDefinitionId &&
                    x.SourceDefinitionType == sourceDef.SourceDefinitionType &&
                    x.ParentSource == null &&
                    x.SourceMediaLocation == sourceDef.SourceMediaLocation &&
                    x.Identity.TrimEnd('/') == newValue.TrimEnd('/')) != null)
            {
                AddError(
                    translate.Element("SourceProperties", "0019",
                        "A source already exists with this URL."),
                    translate.Element("SourceProperties", "0020",
                        "A source already exists with this URL, please enter a unique URL."),
                    sourcePropertyInfo);

                return sourcePropertyInfo;
            }

            // Fails only when the property's source id is no longer found among the wall's
            // sources, even though the error texts describe a declined prompt.
            if (!CanSourceInputBeChanged(sourceProperty))
            {
                AddError(
                    translate.Element("SourceProperties", "0017",
                        "URL has not been updated"),
                    translate.Element("SourceProperties", "0011",
                        "URL has not been updated, as user selected not to proceed."),
                    sourcePropertyInfo);
            }

            // Unlike the duplicate check, this does not return, so the URL validator below still
            // runs and may add more errors.
            if (string.IsNullOrEmpty(newValue))
            {
                AddError(
                    translate.Element("AddNewSourceControl", "0005",
                        "Invalid URL"),
                    translate.Element("SourceProperties", "0018",
                        "Invalid URL, cannot be empty"),
                    sourcePropertyInfo);
            }

            uriValidation.Validate(newValue, "SourceInput", sourceProperty.SourceDefinition.SourceDefinitionType, true);

            if (uriValidation.HasErrors)
            {
                 // The URL validator's errors go straight into ShortenError and bypass AddError,
                 // so they are not de-duplicated and get no matching FullErrors entry.
                 sourcePropertyInfo.ShortenError.AddRange(uriValidation.GetErrors().Cast<string>());
            }

            return sourcePropertyInfo;
        }

        private bool CanSourceInputBeChanged(SourcePropertyStringInfoViewModel sourceProperty)
        {
            ISourceDefinition sourceDefinition = wall.Sources.FirstOrDefault(s => s.SourceDefinitionId == sourceProperty.PropertyInfo.SourceDefinitionId);

            if (sourceDefinition == null)
            {
                return false;
            }
            return true;
        }
    }
}
