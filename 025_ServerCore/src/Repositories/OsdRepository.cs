/*
 * Keeps the list of on-screen display (OSD) models that the rest of the server binds to. Every add
 * and remove is handed to the UI-thread service, so the list behind the read-only view is only
 * changed there. Each added model is given a callback that removes it again, so a model can take
 * itself out of the repository without holding a reference to it.
 */
using System.Collections.ObjectModel;
using Core.Infrastructure.Internals;
using Core.Utility;
using NLog;
using Server.Core.Interface.Repositories;
using Server.Domain.Models.Osd;

namespace Server.Core.Repositories
{
    public class OsdRepository : IOsdRepository
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// The list that is actually changed. It is private, so changes can only come through
        /// AddOsd and RemoveOsd.
        /// </summary>
        private readonly ObservableCollection<IOsdModel> osdModels = new ObservableCollection<IOsdModel>();
        private readonly IWpfUiThreadService wpfUiThreadService;

        public OsdRepository(IWpfUiThreadService wpfUiThreadService)
        {
            this.wpfUiThreadService = wpfUiThreadService;
            // ReadOnlyObservableCollection is a live wrapper over osdModels, not a copy. Later
            // adds and removes show up in this view and raise its change notifications.
            OsdModels = new ReadOnlyObservableCollection<IOsdModel>(osdModels);
        }

        #region IOsdRepository implementation

        public ReadOnlyObservableCollection<IOsdModel> OsdModels { get; }

        public void AddOsd(IOsdModel osdModel)
        {
            ValueGuard.ThrowIfNull(osdModel, nameof(osdModel));

            // Assigned before the model is added. Invoking it later calls RemoveOsd with this same
            // instance, which goes through the same UI-thread path.
            osdModel.RemoveFromRepository = () => { RemoveOsd(osdModel); };
            wpfUiThreadService.RunOnUiThreadBlocking(() =>
                                                     {
                                                         Logger.Debug($@"Adding OSD model Id: {osdModel.OsdId} with current model count: {osdModels.Count}");
                                                         osdModels.Add(osdModel);
                                                     });
        }

        public void RemoveOsd(IOsdModel osdModel)
        {
            ValueGuard.ThrowIfNull(osdModel, nameof(osdModel));

            var success = false;
            // success is read after this call returns, so the result depends on the delegate
            // having run by then. If it has not run, the error below is logged.
            wpfUiThreadService.RunOnUiThreadBlocking(() =>
                                                     {
                                                         Logger.Debug($@"Removing OSD model Id: {osdModel.OsdId} with current model count: {osdModels.Count}");
                                                         success = osdModels.Remove(osdModel);
                                                     });
            // List.Remove returns false when the instance is not in the list, for example after a
            // second removal of the same model. This is only logged; nothing is thrown.
            if (!success)
            {
                Logger.Error($@"Failed to removed OSD model Id: {osdModel.OsdId}");
            }
        }

        #endregion
    }
}
