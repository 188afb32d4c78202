/*
 * Derives default border colours for a display region from the default properties that a source's
 * provider reports. Both public paths go through GetDefaultBorderModelFromSourceDefinition, which
 * finds the provider in the repository, reads its default property group and copies the first
 * BorderColour and BorderAltColour entries, converted from WPF colours to System.Drawing colours,
 * into a new model. A colour the provider doesn't supply stays Color.Empty, which
 * UpdateBorderModelUsingDefaultColours uses to leave the region's existing colour untouched.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Utility;
using Server.Domain.Models.ColouredBorders;
using Server.Domain.Models.Sources;
using Server.Domain.Models.Sources.Definitions;
using Server.Domain.Models.Windows;
using Server.WebAPI.Interface.Models.SourceProperties;

namespace Server.Provider.Utility.Services
{
    public class BorderDefaultColoursService : IBorderDefaultColoursService
    {
        private readonly Interfaces.IProviderRepository providerRepository;

        public BorderDefaultColoursService(Interfaces.IProviderRepository providerRepository)
        {
            this.providerRepository = providerRepository;
        }

        public IColouredBorderModel GetDefaultBorderModel(IDisplayRegion displayRegion)
        {
            ValueGuard.ThrowIfNull(displayRegion, nameof(displayRegion));

            var colouredBorderModel = new ColouredBorderModel();

            // With no scheduled sources an empty model is returned, both colours left as
            // Color.Empty.
            IEnumerable<ISourceSchedule> sources = displayRegion.Sources;
            if (!sources.Any())
            {
                return colouredBorderModel;
            }

            // Only the first scheduled source's definition is used here, not the region's current
            // source.
            return GetDefaultBorderModelFromSourceDefinition(displayRegion, displayRegion.Sources.First.Value.Definition);
        }

        public void UpdateBorderModelUsingDefaultColours(IDisplayRegion region)
        {
            ValueGuard.ThrowIfNull(region, nameof(region));

            // A source without coloured border support, or a border model not set to use the
            // carousel defaults, is rejected with InvalidOperationException.
            if (!region.CurrentSource.Definition.SupportsColouredBorders || !region.BorderModel.UseCarouselDefaultColours)
            {
                throw new System.InvalidOperationException();
            }

            var defaultBorderModel = GetDefaultBorderModelFromSourceDefinition(region, region.CurrentSource.Definition);
            if (!defaultBorderModel.BorderColour.IsEmpty)
            {
                region.BorderModel.BorderColour = defaultBorderModel.BorderColour;
            }

            if (!defaultBorderModel.BorderAltColour.IsEmpty)
            {
                region.BorderModel.BorderAltColour = defaultBorderModel.BorderAltColour;
            }
        }

        private IColouredBorderModel GetDefaultBorderModelFromSourceDefinition(IDisplayRegion displayRegion, ISourceDefinition definition)
        {
            ValueGuard.ThrowIfNull(displayRegion, nameof(displayRegion));
            ValueGuard.ThrowIfNull(definition, nameof(definition));

            var colouredBorderModel = new ColouredBorderModel();

            // Repeats the empty-sources check, so a region with no sources yields an empty model
            // even when a definition is given.
            IEnumerable<ISourceSchedule> sources = displayRegion.Sources;
            if (!sources.Any())
            {
                return colouredBorderModel;
            }

            var provider = this.providerRepository.FindProviderBySourceDefinition(definition);
            // A definition with no matching provider, or a provider returning no group, leaves
            // both properties null and the model empty.
            SourceGroupInfo groupInfo = provider?.GetSourceDefaultProperties(definition);
            SourcePropertyInfo propertyBorderColour = groupInfo?.Properties.FirstOrDefault(
                x => x.SourcePropertyType == Server.WebAPI.Interface.Models.Enums.SourcePropertyType.BorderColour);
            SourcePropertyInfo propertyBorderAltColour = groupInfo?.Properties.FirstOrDefault(
                x => x.SourcePropertyType == Server.WebAPI.Interface.Models.Enums.SourcePropertyType.BorderAltColour);

            if (propertyBorderColour != null)
            {
                // The property found by type is cast to SourcePropertyColourInfo to reach its WPF
                // colour value.
                colouredBorderModel.BorderColour = this.ConvertToDrawingColour(
                    ((SourcePropertyColourInfo)propertyBorderColour).PropertyValue);
            }

            if (propertyBorderAltColour != null)
            {
                colouredBorderModel.BorderAltColour = this.ConvertToDrawingColour(
                    ((SourcePropertyColourInfo)propertyBorderAltColour).PropertyValue);
            }

            return colouredBorderModel;
        }

        private System.Drawing.Color ConvertToDrawingColour(System.Windows.Media.Color colour)
        {
            // Copies alpha, red, green and blue unchanged; the result is never Color.Empty, even
            // for fully transparent black.
            return System.Drawing.Color.FromArgb(colour.A, colour.R, colour.G, colour.B);
        }
    }
}
