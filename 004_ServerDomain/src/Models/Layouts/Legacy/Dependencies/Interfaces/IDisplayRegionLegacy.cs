/*
 * Declares the legacy shape of a display region: a window with a rectangle, style and rotation, a
 * grid position given by row, column and spans, a queue of schedulable sources and a tree of
 * nested regions.
 */
namespace Server.Domain.Models.Layouts.Legacy.Dependencies.Interfaces
{
	using System.Collections.Generic;
	using System.Windows;
	using Core.Utility;

	public interface IDisplayRegionLegacy
	{
		string UniqueRegionID { get; set; }

		bool IsCarousel { get; set; }
		bool IsCarouselActive { get; set; }
		string Owner { get; set; }
		bool IsAnchored { get; set; }
		IDisplayRegionLegacy Parent { get; set; }
		ObservableQueue<ISchedulableSourceItemLegacy> Sources { get; set; }
		/// <summary>
		/// Children are typed as the concrete DisplayRegionLegacy, while Parent uses the interface.
		/// </summary>
		List<DisplayRegionLegacy> Regions { get; set; }
		string Alias { get; set; }
		NordeviaRectLegacy WindowRect { get; set; }
		string WindowHandle { get; set; }
		TemplateBlueprintLegacy TemplateBlueprint { get; set; }
		WindowStyle WindowStyle { get; set; }
		bool IsTransparent { get; set; }
		int Rotation { get; set; }
		int Row { get; set; }
		int Column { get; set; }
		int RowSpan { get; set; }
		int ColumnSpan { get; set; }
		IDisplayRegionWindowPropertiesLegacy WindowProperties { get; set; }
		bool IsAudioSupportedOnCurrentSource { get; set; }
		bool IsAudioEnabled { get; set; }
		bool IsMaximised { get; set; }
	}
}
