/*
 * Describes a legacy wall layout as a tree of topologies. Each topology holds display and
 * control-screen rectangles, an offset, row and column counts, and its port numbers kept as a
 * single string.
 */
namespace Server.Domain.Models.Layouts.Legacy.Dependencies.Interfaces
{
	using System;
	using System.Collections.Generic;

	public interface IScreenTopologyLegacy
	{
		string WallName { get; set; }
		Guid WallId { get; set; }
		List<ScreenTopologyLegacy> ChildLanderixDisplay { get; set; }
		List<NordeviaRectLegacy> NordeviaDisplays { get; set; }
		string PortNumbers { get; set; }
		List<NordeviaRectLegacy> ControlScreens { get; set; }
		ScreenTopologyLegacy ParentTopology { get; set; }
		NordeviaPointLegacy Offset { get; set; }
		int ScreenRows { get; set; }
		int ScreenColumns { get; set; }
	}
}
