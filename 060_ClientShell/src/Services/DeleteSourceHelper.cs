/*
 * Asks the user to confirm deleting a source and, once they confirm, asks the server to delete it
 * through the proxy passed in. The warning text depends on where the source's media lives. The
 * dialog goes through an injected message-box wrapper. The delete call is awaited, so callers can
 * await the whole confirm-and-delete step.
 */
using System.Windows;
using Client.Domain.Enums;
using Client.Domain.Sources.Interfaces;
using Client.ServiceReference;
using Core.Language.Interface.Language;
using Core.Utility.Interfaces;
using System.Threading.Tasks;

namespace Client.Shell.Services
{
    public class DeleteSourceHelper : IDeleteSourceHelper
    {
        private readonly IMessageBoxWrapper messageBoxWrapper;
        private readonly ITranslate translate;

        public DeleteSourceHelper(
            IMessageBoxWrapper messageBoxWrapper,
            ITranslate translate)
        {
            this.messageBoxWrapper = messageBoxWrapper;
            this.translate = translate;
        }

        /// <summary>
        /// The proxy arrives with each call and is not stored, so the helper holds no connection
        /// state between calls.
        /// </summary>
        public async Task DeleteSource(IServiceProxy serviceProxy, ISourceDefinition sourceDefinition)
        {
            string message;
            string caption = translate.Element("SourceProperties", "0009",
                "Delete Source");

            // Network sources get the stronger text, which warns that windows close on all walls;
            // every other media location gets the plainer text.
            if (sourceDefinition.SourceMediaLocation == MediaLocation.Network)
            {
                message = translate.Element("SourceProperties", "0006",
                    "Deleting this source will close all windows containing the source on ALL walls. Do you wish to continue?");
            }
            else
            {
                message = translate.Element("SourceProperties", "0008",
                    "Deleting this source will close all windows containing the source. Do you wish to continue?");
            }

            MessageBoxResult result = messageBoxWrapper.Show(
                message,
                caption,
                MessageBoxButton.YesNo,
                MessageBoxImage.Warning
            );

            // No returns without contacting the server; Yes carries on to the delete request.
            if (result == MessageBoxResult.No)
            {
                return;
            }

            await serviceProxy.DeleteSourceAsync(sourceDefinition.SourceDefinitionId);
        }
    }
}
