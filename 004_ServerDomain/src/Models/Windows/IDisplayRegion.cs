/*
 * Defines a display region: a window with position, style and rotation, grid placement within a
 * template, a linked list of scheduled sources that can run as a carousel, nested child regions,
 * and an optional OSD and coloured border. It raises events when a property changes, when the
 * region moves and when its window properties change.
 */
namespace Server.Domain.Models.Windows
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Threading;
	using System.Windows;
	using NativeAPIs.Shared;
	using Osd;
	using Frame;
	using Sources;
	using Sources.Definitions;
	using Templates;
	using ColouredBorders;

	public interface IDisplayRegion : IEquatable<IDisplayRegion>
	{
		event PropertyChangedEventHandler PropertyChanged;
		event EventHandler<RegionMovedEventArgs> RegionMoved;
		event EventHandler<EventArgs> WindowPropertiesChanged;

		int CarouselCursor { get; set; }

		/// <summary>
		/// Because this is a SemaphoreSlim, each successful wait must be matched by a Release on
		/// every path, failures included, or later waiters block.
		/// </summary>
		SemaphoreSlim CarouselStateSemaphore { get; }

		Guid DisplayRegionId { get; set; }

		ISourceSchedule CurrentSource { get; }

		ISchedulerClient SchedulerClient { get; set; }

		bool IsCarousel { get; set; }

		bool SkipVisionNoSignalCarousel { get; set; }

		bool IsCarouselActive { get; set; }

		bool IsAnchored { get; set; }

		NordeviaRect RestorePosition { get; set; }

		IDisplayRegion Parent { get; set; }

		/// <summary>
		/// Sources is a LinkedList of schedules, unlike the queue in the legacy form, and
		/// AddSourceSchedule is a separate way to add one.
		/// </summary>
		LinkedList<ISourceSchedule> Sources { get; set; }

		List<ISourceDefinition> AllSourceDefinitionsIncludingNested { get; }

		List<ISourceInstance> AllSourceInstancesIncludingNested { get; }

		List<IDisplayRegion> Regions { get; set; }

		string TitlePrefix { get; set; }

		string Title { get; }

		NordeviaRect WindowRect { get; set; }

		string WindowHandle { get; set; }

		WindowFrameModel WindowFrame { get; set; }

		Template Template { get; set; }

		WindowStyle WindowStyle { get; set; }

		bool IsTransparent { get; set; }

		string TemplateCellName { get; }

		int Rotation { get; set; }

		int Row { get; set; }

		int Column { get; set; }

		int RowSpan { get; set; }

		int ColumnSpan { get; set; }

		IDisplayRegionWindowProperties WindowProperties { get; set; }

		bool IsAudioSupportedOnCurrentSource { get; }

		bool IsAudioEnabled { get; set; }

		bool IsMaximised { get; set; }

		IOsdModel Osd { get; set; }

		bool IsBorderConfigured { get; }

		bool IsOsdConfigured { get; }

		IColouredBorderModel BorderModel { get; set; }

		void AudioSupportedChanged();

		DisplayRegion GetTopLevelParentRegion();

		DisplayRegion GetTemplateCellDisplayRegion(string templateCellName);

		void CustomDispose();

		void UpdateTemplateCellInfo(int column, int row);

		void UpdateRectIfTemplatedCell();

		void AddSourceSchedule(ISourceSchedule sourceSchedule);

		/// <summary>
		/// The signature matches the Func of DateTime and TimeSpan returning Task that
		/// ISchedulerClient.Initialise takes, so this method can be passed there directly.
		/// </summary>
		System.Threading.Tasks.Task CarouselSourceCallback(DateTime timerElapsedAt, TimeSpan timeSinceScheduleStart);

		void TriggerUpdate(string propertyName = null);

		void UpdateTitle();
	}
}
