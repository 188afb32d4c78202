/*
 * Keeps text OSDs current by resolving their variable strings and pushing the results to the
 * native OSD instances. Initialise creates two auto-reset events and starts an update loop, which
 * in turn starts a conversion loop. Every 500 ms the conversion loop rebuilds a map from OSD id to
 * resolved text and swaps it into convertedOsdTextEntries. Resolution runs in three steps:
 * source-specific variables through the source's provider, then common variables, then removal of
 * leftover known variables. The update loop, also every 500 ms, applies the latest map to each OSD
 * instance. GetUpdatedVariableStringAsync performs the same resolution on demand for one OSD and
 * needs Initialise first.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Infrastructure.Internals;
using Core.Utility;
using Core.Utility.Abstractions;
using Core.Utility.Exceptions;
using Core.Utility.Interfaces;
using NLog;
using Server.Core.Interface.Repositories;
using Server.Domain.Models.Osd;
using Server.Domain.Models.Sources;
using Server.Domain.Models.Windows;
using Server.Provider.Utility.Interfaces;
using Server.Service.WallController.Exceptions;
using Server.Service.WallController.Interface.DisplayWindow;

namespace Server.Service.WallController.Operations.OSD
{
	public class OsdVariableUpdateService : IOsdVariableUpdateService
	{
		private const int VariableUpdatePeriodInMilliSeconds = 500;
		private const int VariableConversionPeriodInMilliSeconds = 500;
		private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();
		private readonly IOsdRepository osdRepository;
		private readonly IDisplayWindowRepository displayWindowRepository;
		private readonly IProviderRepository providerRepository;
		private readonly IWpfUiThreadService wpfUiThreadService;
		private readonly IOsdCommonVariablesService osdCommonVariablesService;
		private readonly IEventWaitHandleService eventWaitHandleService;
		/// <summary>
		/// Guards IsEnabled, isShuttingDown, the update task and both events.
		/// </summary>
		private readonly object synchronisationObject = new object();
		/// <summary>
		/// Guards only the reference swap of convertedOsdTextEntries; a published map is replaced
		/// whole and never written again.
		/// </summary>
		private readonly object synchroniseOsdTextEntries = new object();
		private Task variableUpdateTask;
		private IEventWaitHandleWrapper terminateVariableConversionTask;
		private IEventWaitHandleWrapper terminateVariableUpdateTask;
		private bool isShuttingDown;
		private ConcurrentDictionary<Guid, string> convertedOsdTextEntries = new ConcurrentDictionary<Guid, string>();

		public OsdVariableUpdateService(IOsdRepository osdRepository, IDisplayWindowRepository displayWindowRepository, IProviderRepository providerRepository, IWpfUiThreadService wpfUiThreadService,
            IOsdCommonVariablesService osdCommonVariablesService, IEventWaitHandleService eventWaitHandleService)
		{
			this.osdRepository = osdRepository;
			this.displayWindowRepository = displayWindowRepository;
			this.providerRepository = providerRepository;
			this.wpfUiThreadService = wpfUiThreadService;
			this.osdCommonVariablesService = osdCommonVariablesService;
			this.eventWaitHandleService = eventWaitHandleService;
		}

		public bool IsEnabled { get; private set; }

		/// <summary>
		/// Throws when already enabled. The events must exist before Start because Start resets one
		/// and both loops wait on them.
		/// </summary>
		public void Initialise()
		{
			lock (synchronisationObject)
			{
				if (IsEnabled)
				{
					throw new ServiceAlreadyInitialisedException();
				}

				terminateVariableConversionTask = eventWaitHandleService.CreateAutoResetEvent(false);
				terminateVariableUpdateTask = eventWaitHandleService.CreateAutoResetEvent(false);

				Start();

				IsEnabled = true;
			}
		}

		/// <summary>
		/// Returns quietly when a shutdown is already in progress or the service was never started.
		/// IsEnabled turns false inside the first lock, so on-demand requests fail from then on.
		/// </summary>
		public async Task ShutdownAsync()
		{
			Logger.Info("Stopping OsdVariableUpdateSerivce.");
			
			lock (synchronisationObject)
			{
				if (isShuttingDown)
				{
					return;
				}

				if (variableUpdateTask == null || !IsEnabled)
				{
					Logger.Error("Attempted to stop OsdVariableUpdateSerivce while already stopped.");
					return;
				}

				isShuttingDown = true;

				// Wakes the update loop's wait so it ends within one cycle instead of after the
				// full period.
				terminateVariableUpdateTask.Set();

				IsEnabled = false;
			}

			// Awaited outside the lock because a lock cannot span an await.
			await variableUpdateTask;

			// Once the update loop has ended, it has already stopped the conversion loop, so
			// neither loop waits on the events any more and they can be disposed.
			lock (synchronisationObject)
			{
				variableUpdateTask.Dispose();
				variableUpdateTask = null;

				terminateVariableConversionTask.Dispose();
				terminateVariableConversionTask = null;

	            terminateVariableUpdateTask.Dispose();
	            terminateVariableUpdateTask = null;

				isShuttingDown = false;

				IsEnabled = false;
			}
		}
		
		/// <summary>
		/// Used when we need to retrieve a single text based OSDs variable string
		/// </summary>
        public async Task<string> GetUpdatedVariableStringAsync(IOsdModel osdModel, IDisplayRegion displayRegion)
		{
			ValueGuard.ThrowIfNull(osdModel, nameof(osdModel));
            ValueGuard.ThrowIfNull(displayRegion, nameof(displayRegion));

            // Only the enabled check is locked; the conversion itself runs unlocked.
            lock (synchronisationObject)
			{
			    if (!IsEnabled)
			    {
			        throw new NotInitialisedException();
			    }
			}

            // A missing source or provider is swallowed, so the empty string then flows into the
            // final cleanup.
            var convertedVariableString = string.Empty;
			try
			{
				Logger.Debug($"GetUpdatedVariableStringAsync for model with id: {osdModel.OsdId}");

				convertedVariableString = await ConvertOsdSourceSpecificVariableStringAsync(osdModel, displayRegion);
				
				convertedVariableString = await osdCommonVariablesService.PerformVariableSubstitution(convertedVariableString);
			}
			catch (SourceNotFoundException)
			{
			}
			catch (ProviderNotFoundException)
			{
			}

			return osdCommonVariablesService.RemoveAllRemainingKnownVariables(convertedVariableString);
		}

		private void Start()
		{
			Logger.Debug("Starting OsdVariableUpdateSerivce.");

			if (variableUpdateTask != null)
			{
				Logger.Error("Attempted to start OsdVariableUpdateSerivce while already running.");
				return;
			}

            // Clears any earlier signal so the new loop does not exit on its first wait.
            terminateVariableUpdateTask.Reset();
			variableUpdateTask = Task.Run(async () => await VariableUpdateTaskHandlerAsync());
		}
		
		private async Task VariableUpdateTaskHandlerAsync()
		{
			Logger.Debug("OsdVariableUpdateSerivce variable update task started.");

			// The conversion loop is owned by this loop and is stopped at its end.
			var variableConversionTask = Task.Run(async () => await VariableConversionTaskHandlerAsync());

			Task instanceUpdateTask = null;

			do
			{
				// At most one instance pass runs at a time; a slow pass delays the next update
				// instead of stacking a second one.
				if (instanceUpdateTask != null && !instanceUpdateTask.IsCompleted)
				{
					Logger.Debug("VariableUpdateThreadHandler skipping scheduled OSD variable update because previous update is not complete.");
				}
				else
				{
					instanceUpdateTask = Task.Run(async () =>
					{
						try
						{
							ConcurrentDictionary<Guid, string> osdVariableStrings;

							// Taking the reference under the lock gives a complete snapshot,
							// because conversion swaps in a new map instead of editing the old
							// one.
							lock (synchroniseOsdTextEntries)
							{
								osdVariableStrings = convertedOsdTextEntries;
							}

							if (osdVariableStrings.Count > 0)
							{
								await UpdateOsdInstanceAsync(osdVariableStrings);
							}
						}
						catch (Exception ex)
						{
							Logger.Debug($"OsdVariableUpdateService suppressing exception {ex.Message} in VariableUpdateTaskHandlerAsync");
						}

					});
				}
			} while (!terminateVariableUpdateTask.WaitOne(VariableUpdatePeriodInMilliSeconds));

			// The instance pass is awaited before the conversion loop is stopped, and both finish
			// before this task completes.
			await StopInstanceUpdateTaskAsync(instanceUpdateTask);

			await StopVariableConversionTaskAsync(variableConversionTask);

			Logger.Debug("OsdVariableUpdateSerivce variable update task stopped.");
		}

		private async Task VariableConversionTaskHandlerAsync()
		{
			Logger.Debug("OsdVariableUpdateSerivce variable conversion task starting.");

			do
			{
				try
				{
					var conversionTaskResult = await ConvertOsdVariablesIntoStringsAsync();

					lock (synchroniseOsdTextEntries)
					{
						// A new map is published only when conversion succeeds; after an exception
						// the previous map stays in use.
						convertedOsdTextEntries = conversionTaskResult;
					}
				}
				catch (Exception ex)
				{
					Logger.Debug($"OsdVariableUpdateService suppressing exception {ex.Message} in VariableConversionTaskHandlerAsync");
				}
			} while (!terminateVariableConversionTask.WaitOne(VariableConversionPeriodInMilliSeconds));

			Logger.Debug("OsdVariableUpdateSerivce variable conversion task stopped.");
		}

		private async Task UpdateOsdInstanceAsync(ConcurrentDictionary<Guid, string> osdVariableStrings)
		{
			var tasks = new List<Task>();

			foreach (var entry in osdVariableStrings)
			{
				tasks.Add(Task.Run(() =>
				{
					try
					{
						IOsdModel osdModel = null;
						// The repository is read on the UI thread, and the worker blocks until the
						// lookup finishes. Looking up by id means an OSD removed since conversion
						// is skipped.
						wpfUiThreadService.RunOnUiThreadBlocking(() => { osdModel = osdRepository.OsdModels.FirstOrDefault(x => x.OsdId.Equals(entry.Key)); });

						if (osdModel == null)
						{
							return;
						}

						// The same model lock is held by OsdService when it refreshes child OSDs.
						lock (osdModel.SynchronisationObject)
						{
							osdModel?.OsdInstance?.UpdateText(entry.Value);
						}
					}
					catch (Exception ex)
					{
						Logger.Debug($"OsdVariableUpdateService suppressing exception {ex.Message} for instance with Id={entry.Key}");
					}
				}));
			}

			await Task.WhenAll(tasks);
		}

		private static async Task StopInstanceUpdateTaskAsync(Task instanceUpdateTask)
		{
			if (instanceUpdateTask == null || instanceUpdateTask.IsCompleted)
			{
				return;
			}

			await instanceUpdateTask;
		}

		private async Task StopVariableConversionTaskAsync(Task variableConversionTask)
		{
			Logger.Debug("OsdVariableUpdateService stopping variable convertion task");

			// Wakes the conversion loop's wait; the loop ends after any pass it is already
			// running.
			terminateVariableConversionTask.Set();
			await variableConversionTask;

			Logger.Debug("OsdVariableUpdateService stopped variable convertion task");
		}

		private async Task<ConcurrentDictionary<Guid, string>> ConvertOsdVariablesIntoStringsAsync()
		{
            var convertedOsdVariableStrings = new ConcurrentDictionary<Guid, string>();

			var conversionTasks = new List<Task>();
			var osdModels = new List<IOsdModel>();

			// The model list is copied on the UI thread so the loop below does not enumerate the
			// repository directly.
			await wpfUiThreadService.RunOnUiThreadBlockingAsync(() => { osdModels = osdRepository.OsdModels.ToList(); });

			if (osdModels.Count == 0)
			{
				return convertedOsdVariableStrings;
			}

			foreach (var osdModel in osdModels)
			{
				// IsTextBasedOsd is read under the model's lock, and non-text models get no entry.
				lock (osdModel.SynchronisationObject)
				{
					if (!osdModel.IsTextBasedOsd)
					{
						continue;
					}
				}

				var task = Task.Run(async () =>
				{
					try
					{
						var convertedSourceSpecificVariableString = await ConvertOsdSourceSpecificVariableStringAsync(osdModel);
					   
						lock (osdModel.SynchronisationObject)
						{
							// Each model has its own id, so this normally adds; if an id were
							// repeated, the first value written would be kept.
							convertedOsdVariableStrings.AddOrUpdate(osdModel.OsdId, convertedSourceSpecificVariableString, (i, c) => { return c; });
						}
					}
					catch (Exception ex)
					{
						// Missing source and provider are not logged here because they were
						// already logged as errors where thrown.
						if (!(ex is SourceNotFoundException) && !(ex is ProviderNotFoundException))
						{
							Logger.Debug($"OsdVariableUpdateService suppressing exception {ex.Message} for model with Id={osdModel.OsdId}");
						}
					}
				});

				conversionTasks.Add(task);
			}

			// A model whose conversion failed has no entry, so its OSD keeps its last text.
			await Task.WhenAll(conversionTasks.ToArray());

			// Common substitution and cleanup then run over the whole map, one entry at a time.
			var processedOsdVariableStrings = await ConvertCommonOsdVariablesIntoStringsAsync(convertedOsdVariableStrings);

			return RemoveAnyRemainingUnsupportedVariables(processedOsdVariableStrings);
		}

       	/// <summary>
       	/// When no region is given, the first region in any display window, including nested ones,
       	/// whose Osd is this same model instance is used.
       	/// </summary>
       	private async Task<string> ConvertOsdSourceSpecificVariableStringAsync(IOsdModel osdModel, IDisplayRegion displayRegion = null)
		{
			string originalOsdVariableString;

			ICommandDispatcher provider;
			ISourceInstance sourceInstance;

			lock (osdModel.SynchronisationObject)
			{
                displayRegion = displayRegion ?? displayWindowRepository.DisplayWindows.SelectMany(d => d.AllDisplayRegionsIncludingNested).FirstOrDefault(r => r.Osd == osdModel);

                sourceInstance = displayRegion?.CurrentSource?.Instance;

				if (sourceInstance == null)
				{
					Logger.Error($"OsdVariableUpdateSerivce encountered an invalid source instance for DisplayRegionId {displayRegion?.DisplayRegionId}");
					throw new SourceNotFoundException();
				}

				provider = providerRepository.FindProviderBySourceInstance(sourceInstance);

				if (provider == null)
				{
					Logger.Error($"OsdVariableUpdateSerivce could not find provider for sourceInstance with sourceId {sourceInstance.SourceInstanceId}");
					throw new ProviderNotFoundException();
				}

				// Only the text is read under the lock; the provider call below runs outside it so
				// its asynchronous work does not hold the model lock.
				originalOsdVariableString = osdModel.TextSettings.Text;
            }

			return await provider.ConvertOsdVariableString(sourceInstance, originalOsdVariableString);
		}

		private async Task<ConcurrentDictionary<Guid, string>> ConvertCommonOsdVariablesIntoStringsAsync(
            ConcurrentDictionary<Guid, string> osdTextEntries)
		{
			var convertedOsdEntries = new ConcurrentDictionary<Guid, string>();

			foreach (var entry in osdTextEntries)
			{
				var convertedString = await osdCommonVariablesService.PerformVariableSubstitution(entry.Value);

			    convertedOsdEntries.AddOrUpdate(entry.Key, convertedString, (i, c) => {return c;} );
			}

			return convertedOsdEntries;
		}

		/// <summary>
		/// Builds a fresh map instead of editing the input, keeping the copy-and-replace pattern
		/// used for published maps.
		/// </summary>
		private ConcurrentDictionary<Guid, string> RemoveAnyRemainingUnsupportedVariables(ConcurrentDictionary<Guid, string> osdTextEntries)
		{
			var convertedOsdEntries = new ConcurrentDictionary<Guid, string>();

			foreach (var entry in osdTextEntries)
			{
				var convertedString = osdCommonVariablesService.RemoveAllRemainingKnownVariables(entry.Value);

                convertedOsdEntries.AddOrUpdate(entry.Key, convertedString, (i, c) => { return c; });
            }

			return convertedOsdEntries;
		}
    }
}
