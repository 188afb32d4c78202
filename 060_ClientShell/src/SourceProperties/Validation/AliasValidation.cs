/*
 * Validates a source's alias while it is edited. The setup method hooks ValidateSourceOpen onto a
 * string property view model, which then returns a validation model listing any errors for a
 * proposed value. Initialise must be called with a wall first so the class can take that wall's
 * service proxy. Errors go through the shared base, so repeated messages are dropped.
 */
using System;
using Client.Common.ValidationRules;
using Client.Domain.Enums;
using Client.Domain.Sources;
using Client.Domain.Sources.Interfaces;
using Client.ServiceReference;
using Client.ServiceReference.WebAPI.WallServer;
using Client.Shell.SourceProperties.ViewModels;
using Client.Shell.SourceProperties.ViewModels.DesignTime;
using Client.WallController;
using Core.Language.Interface.Language;
using Core.Utility.Interfaces;
using Server.WebAPI.Interface.Models.Enums;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Client.Domain.Models;
using NLog;


namespace Client.Shell.SourceProperties.Validation
{
    public class AliasValidation : SourcePropertiesValidationBase, IAliasValidation
    {
        private readonly ITranslate translate;
        /// <summary>
        /// Set by Initialise, not by the constructor, so it is null until Initialise runs.
        /// </summary>
        private IServiceProxy serviceProxy;

        public AliasValidation(ITranslate translate)
        {
            this.translate = translate;
        }

        public void Initialise(IWall wall)
        {
            serviceProxy = wall.Connection.ServiceInstance;
        }

        /// <summary>
        /// Always returns true. It only replaces the property's ValidateSourceOpen delegate, so any
        /// validator previously assigned to that property no longer runs.
        /// </summary>
        public bool SetUpAliasInputUpdate(SourcePropertyStringInfoViewModel property)
        {
            property.ValidateSourceOpen = ValidateSourceOpen;
            return true;
        }

        public SourcePropertyValidationModel ValidateSourceOpen(
            SourcePropertyStringInfoViewModel sourceProperty,
            string newValue)
        {
            SourcePropertyValidationModel sourcePropertyInfo = new SourcePropertyValidationModel();

            // A null, empty or whitespace-only alias adds one error whose short and full texts
            // come from the same translation entry; any other value yields an empty model.
            if (AliasBlankOrContainsInvalidChars(newValue))
            {
                AddError(
                    translate.Element("SourceProperties",
                        "0012", "Alias can't be blank."),
                    translate.Element("SourceProperties",
                        "0012", "Alias can't be blank."),
                    sourcePropertyInfo);
            }

            return sourcePropertyInfo;
        }

        /// <summary>
        /// Returns true for null, empty or whitespace-only text; no individual character is tested.
        /// </summary>
        private bool AliasBlankOrContainsInvalidChars(string newValue)
        {
            return string.IsNullOrWhiteSpace(newValue);
        }

        private bool CheckForDuplicateAlias(Client.Domain.Enums.SourceDefinitionType sourceDefinitionType, string newValue)
        {

            SourceDefinitionExistsWithNameRequest request = new SourceDefinitionExistsWithNameRequest
            {
                SourceDefinitionName = newValue,
                SourceDefinitionType = sourceDefinitionType
            };

            bool exists = false;
            Task.Run(async () => exists = await serviceProxy.SourceWithNameExistsAsync(request)).GetAwaiter().GetResult();

            return exists;
        }
    }
}
