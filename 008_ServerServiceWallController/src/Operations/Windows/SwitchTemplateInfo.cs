/*
 * Holds one region's state, keyed by its unique id: scheduled sources, carousel flags and cursor,
 * on-screen display model and coloured border model.
 */
using System;
using System.Collections.Generic;
using Server.Domain.Models.Osd;
using Server.Domain.Models.Sources;
using Server.Domain.Models.ColouredBorders;

namespace Server.Service.WallController.Operations.Windows
{
	internal class SwitchTemplateInfo
	{
		public Guid UniqueRegionID { get; set; }

		public List<ISourceSchedule> Sources { get; set; }

		public bool IsCarousel { get; set; }

		public bool IsCarouselActive { get; set; }

		public IOsdModel Osd { get; set; }

		public IColouredBorderModel BorderModel { get; set; }

		public int CarouselCursor { get; set; }
	}
}
