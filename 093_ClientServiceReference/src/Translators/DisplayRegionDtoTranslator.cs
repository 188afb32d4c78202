/*
 * Translates display regions, which are trees of possibly nested windows, between the wall-server
 * DtoTranslator format and the domain IDisplayRegion. The template, window properties and source
 * schedule are passed to the three injected translators. Rectangles, window styles and frame
 * colours are converted inline. In the DTO-to-domain direction, each child region gets its Parent
 * set to the region that contains it, and top-level regions get a null Parent. The domain-to-DTO
 * direction recurses through Regions. It writes no parent link, because the DTO nesting already
 * carries that structure.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using Client.Domain.Models;
using Client.ServiceReference.WebAPI.WallServer;

namespace Client.ServiceReference.Translators
{
    public class DisplayRegionDtoTranslator : IDisplayRegionDtoTranslator
    {
        private readonly IClientTemplateDtoTranslator clientTemplateTranslator;
        private readonly IDisplayRegionWindowPropertiesDtoTranslator displayRegionWindowPropertiesDtoTranslator;
        private readonly ISourceScheduleDtoTranslator sourceScheduleDtoTranslator;

        public DisplayRegionDtoTranslator(
            IClientTemplateDtoTranslator clientTemplateTranslator,
            IDisplayRegionWindowPropertiesDtoTranslator displayRegionWindowPropertiesDtoTranslator,
            ISourceScheduleDtoTranslator sourceScheduleDtoTranslator
        )
        {
            this.clientTemplateTranslator = clientTemplateTranslator;
            this.displayRegionWindowPropertiesDtoTranslator = displayRegionWindowPropertiesDtoTranslator;
            this.sourceScheduleDtoTranslator = sourceScheduleDtoTranslator;
        }

        /// <summary>
        /// A null list gives an empty result instead of an exception. Every element is translated
        /// as a top-level region with no parent, and the input order is kept.
        /// </summary>
        public List<IDisplayRegion> TranslateDisplayRegionDtoListToDisplayRegionList(List<DisplayRegionDto> dtoList)
        {
            var regions = new List<IDisplayRegion>();

            dtoList?.ForEach(x => regions.Add(TranslateDisplayRegionDtoToDisplayRegion(x)));

            return regions;
        }

        /// <summary>
        /// Passes a null parent, so the returned region is a root. Its descendants are still linked
        /// to it as their parent.
        /// </summary>
        public IDisplayRegion TranslateDisplayRegionDtoToDisplayRegion(DisplayRegionDto displayRegionDto)
        {
            return TranslateDisplayRegionDtoToDisplayRegion(displayRegionDto, null);
        }

        /// <summary>
        /// Recursively converts a domain region and all its descendants into a DtoTranslator tree.
        /// Rectangle coordinates go through Convert.ToInt32, which rounds to the nearest integer
        /// and sends ties to even when the value is fractional, so 10.5 becomes 10 and 11.5 becomes
        /// 12. WindowStyle is cast by numeric value into the wall-server enum. The frame colour
        /// sends only R, G and B, so any alpha value is not carried.
        /// </summary>
        public DisplayRegionDto TranslateDisplayRegionToDisplayRegionDto(IDisplayRegion region)
        {
            return new DisplayRegionDto
            {
                DisplayRegionId = region.DisplayRegionId,
                IsCarousel = region.IsCarousel,
                IsCarouselActive = region.IsCarouselActive,
                SkipVisionNoSignalCarousel = region.SkipVisionNoSignalCarousel,
                IsAnchored = region.IsAnchored,
                Title = region.Title,
                TemplateCellName = region.TemplateCellName,
                WindowRect = new RectangleDto
                {
                    X = Convert.ToInt32(region.WindowRect.X),
                    Y = Convert.ToInt32(region.WindowRect.Y),
                    Width = Convert.ToInt32(region.WindowRect.Width),
                    Height = Convert.ToInt32(region.WindowRect.Height),
                },
                WindowHandle = region.WindowHandle,
                Template = clientTemplateTranslator.TranslateClientTemplateToTemplateDto(region.Template),
                WindowStyle = (WebAPI.WallServer.WindowStyle)region.WindowStyle,
                IsTransparent = region.IsTransparent,
                Row = region.Row,
                Column = region.Column,
                RowSpan = region.RowSpan,
                ColumnSpan = region.ColumnSpan,
                WindowPropertiesDto = displayRegionWindowPropertiesDtoTranslator.ToDto(region.WindowProperties),
                IsAudioSupportedOnCurrentSource = region.IsAudioSupportedOnCurrentSource,
                IsAudioEnabled = region.IsAudioEnabled,
                IsMaximised = region.IsMaximised,
                Sources = sourceScheduleDtoTranslator.ToDtos(region.Sources),
                Regions = region.Regions.Select(TranslateDisplayRegionToDisplayRegionDto).ToList(),
                WindowFrame = new WindowFrameDto
                {
                    ColourFrameStyle = region.WindowFrame.ColourFrameStyle,
                    UserDefinedColour = new ColourDto
                    {
                        R = region.WindowFrame.UserDefinedColour.R,
                        G = region.WindowFrame.UserDefinedColour.G,
                        B = region.WindowFrame.UserDefinedColour.B
                    }
                },
            };
        }

        /// <summary>
        /// Builds one domain region from its DTO and then recurses into its children, passing the
        /// new region as their parent. Any null nested DTO, such as Sources, WindowRect,
        /// WindowFrame or Regions, throws NullReferenceException.
        /// </summary>
        private IDisplayRegion TranslateDisplayRegionDtoToDisplayRegion(DisplayRegionDto dto, IDisplayRegion parent)
        {
            // Color.FromArgb with three arguments gives a fully opaque colour with alpha 255. It
            // throws ArgumentException if a component lies outside 0 to 255. Sources is copied
            // into a new ObservableCollection.
            var newRegion = new DisplayRegion
            {
                Title = dto.Title,
                TemplateCellName = dto.TemplateCellName,
                Column = dto.Column,
                ColumnSpan = dto.ColumnSpan,
                IsAnchored = dto.IsAnchored,
                IsAudioEnabled = dto.IsAudioEnabled,
                IsCarousel = dto.IsCarousel,
                IsCarouselActive = dto.IsCarouselActive,
                SkipVisionNoSignalCarousel = dto.SkipVisionNoSignalCarousel,
                IsMaximised = dto.IsMaximised,
                IsTransparent = dto.IsTransparent,
                IsAudioSupportedOnCurrentSource = dto.IsAudioSupportedOnCurrentSource,
                Row = dto.Row,
                RowSpan = dto.RowSpan,
                Sources = new ObservableCollection<ISourceSchedule>(sourceScheduleDtoTranslator.FromDtos(dto.Sources.ToList())),
                DisplayRegionId = dto.DisplayRegionId,
                WindowHandle = dto.WindowHandle,
                WindowRect = new NordeviaRect(dto.WindowRect.X, dto.WindowRect.Y, dto.WindowRect.Width, dto.WindowRect.Height),
                WindowStyle = (System.Windows.WindowStyle)dto.WindowStyle,
                WindowProperties = displayRegionWindowPropertiesDtoTranslator.FromDto(dto.WindowPropertiesDto),
                Template = clientTemplateTranslator.TranslateTemplateDtoToClientTemplate(dto.Template),
                HasOsdConfigured = dto.IsOsdConfigured,
                HasColouredBorderConfigured = dto.HasColouredBorderConfigured,
                WindowFrame = new WindowFrameModel
                {
                    ColourFrameStyle = dto.WindowFrame.ColourFrameStyle,
                    UserDefinedColour = Color.FromArgb(dto.WindowFrame.UserDefinedColour.R, dto.WindowFrame.UserDefinedColour.G, dto.WindowFrame.UserDefinedColour.B)
                }
            };

            // Children are translated only after newRegion exists, because each child needs a
            // reference to it as its Parent. This is why Regions cannot be set inside the object
            // initializer above.
            newRegion.Regions = dto.Regions.Select(x => TranslateDisplayRegionDtoToDisplayRegion(x, newRegion)).ToList();

            // The parent is set last. For a root region this assigns null.
            newRegion.Parent = parent;
            return newRegion;
        }
    }
}
