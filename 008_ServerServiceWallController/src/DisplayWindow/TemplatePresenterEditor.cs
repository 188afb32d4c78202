/*
 * Works out how the template cell names of a window's current region map onto those of a new
 * region, then renames content presenters to match. Children that keep the same DisplayRegionId
 * and have sources keep their pairing first. The leftover old cells are then paired in order with
 * the leftover new cells. UpdateContentPresentersToTemplate uses that mapping.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using Core.Utility;
using Server.Domain.Models.Windows;

namespace Server.Service.WallController.DisplayWindow
{
	public class TemplatePresenterEditor
	{
		public Dictionary<string, string> MapDisplayRegionCellChanges(IDisplayRegion windowRegion, IDisplayRegion newDisplayRegion)
		{
			ValueGuard.ThrowIfNull(newDisplayRegion, nameof(newDisplayRegion));

			var mapping = new Dictionary<string, string>();
			// A null current region gives an empty mapping, so UpdateContentPresentersToTemplate
			// then returns an empty list.
			if (windowRegion == null)
			{
				return mapping;
			}

			var inputCells = new List<string>();
			var outputCells = new List<string>();

			inputCells.AddRange(this.ListAllAlias(windowRegion));
			outputCells.AddRange(this.ListAllAlias(newDisplayRegion));

			this.MapCellWithMatchingId(inputCells, outputCells, mapping, windowRegion, newDisplayRegion);

			// Must run after the id match, which removes its cells from both lists. For example,
			// with old A, B, C and new X, Y where B matches Y, A maps to X and C stays unmapped.
			this.MapRemainingUnusedCells(inputCells, outputCells, mapping);

			return mapping;
		}

		/// <summary>
		/// Returns ContentPresenters with updated names.
		/// </summary>
		public List<ContentPresenter> UpdateContentPresentersToTemplate(Dictionary<string, string> mapping, List<ContentPresenter> currentContentPresenters)
		{
			ValueGuard.ThrowIfNull(mapping, nameof(mapping));
			ValueGuard.ThrowIfNull(currentContentPresenters, nameof(currentContentPresenters));

			var updatedContentPresenters = new List<ContentPresenter>();
			foreach (var contentPresenter in currentContentPresenters)
			{
				// This is the same object, so the rename also changes the presenter in the
				// caller's list. Presenters with no mapping entry are left out of the result.
				var newPresenter = contentPresenter;
				if (mapping.TryGetValue(contentPresenter.Name, out var newName))
				{
					newPresenter.Name = newName;
					updatedContentPresenters.Add(newPresenter);
				}
			}

			return updatedContentPresenters;
		}

		private List<string> ListAllAlias(IDisplayRegion region)
		{
			return region.Regions.Select(displayRegion => displayRegion.TemplateCellName).ToList();
		}

		private void MapRemainingUnusedCells(List<string> inputCells, List<string> outputCells, Dictionary<string, string> mapping)
		{
			foreach (var inputCell in inputCells)
			{
				// Stops once the new cells run out, which leaves the rest of the old cells
				// unmapped.
				if (outputCells.Count == 0)
				{
					return;
				}
				mapping.Add(inputCell, outputCells[0]);
				outputCells.RemoveAt(0);
			}
		}

		private void MapCellWithMatchingId(List<string> inputCells, List<string> outputCells, Dictionary<string, string> mapping, IDisplayRegion windowRegion, IDisplayRegion newDisplayRegion)
		{
			foreach (var newDisplayRegionChild in newDisplayRegion.Regions)
			{
				// Only new child regions with at least one source are matched by id; empty ones
				// are left for positional pairing.
				if (newDisplayRegionChild.Sources.Count == 0)
				{
					continue;
				}
				foreach (var windowRegionChild in windowRegion.Regions)
				{
					if (windowRegionChild.DisplayRegionId == newDisplayRegionChild.DisplayRegionId)
					{
						var currentCellName = windowRegionChild.TemplateCellName;
						var newCellName = newDisplayRegionChild.TemplateCellName;
						mapping.Add(currentCellName, newCellName);

						inputCells.Remove(currentCellName);
						outputCells.Remove(newCellName);
						break;
					}
				}
			}
		}
	}
}
