/*
 * Converts a tree of display regions between DTO form and the domain DisplayRegion. Sources,
 * window properties and templates are handed to the injected translators. Each direction uses a
 * local recursive function and a dictionary that lasts for one call. A node reached twice maps to
 * the same object, and a loop back to a node already being built ends instead of recursing
 * forever. FromDto also sets each child's Parent, while the DTO tree carries no parent link.
 */
using Server.Domain.Models;
using Server.Domain.Models.Frame;
using Server.Domain.Models.Windows;
using Server.WebAPI.Extensions;
using Server.WebAPI.Interface.Models;
using Server.WebAPI.Interface.Models.Dto;
using Server.WebAPI.Interface.Models.Osd;
using Server.WebAPI.InternalInterface.Translators;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Server.WebAPI.Translators
{
    public class DisplayRegionTranslator : IDisplayRegionTranslator
    {
        private readonly IDisplayRegionWindowPropertiesTranslator displayRegionWindowPropertiesTranslator;
        private readonly ISourceScheduleTranslator sourceScheduleTranslator;
        private readonly ITemplateTranslator templateTranslator;

        public DisplayRegionTranslator(IDisplayRegionWindowPropertiesTranslator displayRegionWindowPropertiesTranslator, ISourceScheduleTranslator sourceScheduleTranslator, ITemplateTranslator templateTranslator)
        {
            this.displayRegionWindowPropertiesTranslator = displayRegionWindowPropertiesTranslator;
            this.sourceScheduleTranslator = sourceScheduleTranslator;
            this.templateTranslator = templateTranslator;
        }

        public IDisplayRegion FromDto(DisplayRegionDto displayRegionDto)
        {
            // This memo lasts for one FromDto call, so separate calls never share region
            // instances.
            var translatedRegions = new Dictionary<DisplayRegionDto, DisplayRegion>();

            return FromDtoInternal(displayRegionDto, null);

            IDisplayRegion FromDtoInternal(DisplayRegionDto dto, IDisplayRegion parent)
            {
                // On a hit, the region already built is returned unchanged. It keeps the Parent
                // from its first visit, even if this dto is also listed under another parent.
                translatedRegions.TryGetValue(dto, out var result);
                if (result != null)
                {
                    return result;
                }

                // WindowRect values are converted to double. WindowStyle is cast by numeric value.
                // Sources keep their order in a LinkedList. The frame colour is built with
                // FromArgb(R, G, B), which makes it fully opaque; each channel must be 0–255 or it
                // throws ArgumentException.
                var newRegion = new DisplayRegion
                {
                    Column = dto.Column,
                    ColumnSpan = dto.ColumnSpan,
                    IsAnchored = dto.IsAnchored,
                    IsAudioEnabled = dto.IsAudioEnabled,
                    IsCarousel = dto.IsCarousel,
                    SkipVisionNoSignalCarousel = dto.SkipVisionNoSignalCarousel,
                    IsCarouselActive = dto.IsCarouselActive,
                    IsMaximised = dto.IsMaximised,
                    IsTransparent = dto.IsTransparent,
                    Row = dto.Row,
                    RowSpan = dto.RowSpan,
                    DisplayRegionId = dto.DisplayRegionId,
                    WindowHandle = dto.WindowHandle,
                    WindowRect = new NordeviaRect(Convert.ToDouble(dto.WindowRect.X), Convert.ToDouble(dto.WindowRect.Y), Convert.ToDouble(dto.WindowRect.Width), Convert.ToDouble(dto.WindowRect.Height)),
                    WindowStyle = (System.Windows.WindowStyle)dto.WindowStyle,
                    Sources = new LinkedList<Domain.Models.Sources.ISourceSchedule>(sourceScheduleTranslator.FromDtos(dto.Sources).ToList()),
                    WindowProperties = displayRegionWindowPropertiesTranslator.FromDto(dto.WindowPropertiesDto),
                    Template = templateTranslator.TranslateTemplateDtoToTemplate(dto.Template),
                    WindowFrame = new WindowFrameModel()
                    {
                        ColourFrameStyle = dto.WindowFrame.ColourFrameStyle,
                        UserDefinedColour = System.Drawing.Color.FromArgb(dto.WindowFrame.UserDefinedColour.R, dto.WindowFrame.UserDefinedColour.G, dto.WindowFrame.UserDefinedColour.B)
                    },
                };

                // The region is registered before its children are visited. A child list that
                // points back to this dto or an ancestor then gets the existing region instead of
                // recursing without end.
                translatedRegions.Add(dto, newRegion);
            
                // ToList forces the children to be built now, while translatedRegions still holds
                // this call's entries. Each child gets newRegion as its parent.
                newRegion.Regions = dto.Regions.Select(x => FromDtoInternal(x, newRegion)).ToList();
                // Parent is set after the children are built. The root receives null.
                newRegion.Parent = parent;
                return newRegion;
            }
        }

        /// <summary>
        /// The memo is keyed by the domain region and lasts for one ToDto call.
        /// </summary>
        public DisplayRegionDto ToDto(IDisplayRegion displayRegion)
        {
            var translatedDtos = new Dictionary<IDisplayRegion, DisplayRegionDto>();

            return ToDtoInternal(displayRegion);
   
            DisplayRegionDto ToDtoInternal(IDisplayRegion region)
            {
                // Dictionary values are never null, so a null result means the region has not been
                // translated yet in this call.
                translatedDtos.TryGetValue(region, out var result);
                if (result != null)
                {
                    return result;
                }

                // This direction also writes fields that FromDto does not read back, such as
                // CurrentSource, Title, TemplateCellName, IsOsdConfigured and the audio-support
                // flag. HasColouredBorderConfigured comes from IsBorderConfigured. The frame
                // colour's alpha is not copied.
                var newDto = new DisplayRegionDto
                {
                    DisplayRegionId = region.DisplayRegionId,
                    IsCarousel = region.IsCarousel,
                    IsCarouselActive = region.IsCarouselActive,
                    IsAnchored = region.IsAnchored,
                    SkipVisionNoSignalCarousel = region.SkipVisionNoSignalCarousel,
                    Sources = sourceScheduleTranslator.ToDtos(region.Sources),
                    CurrentSource = sourceScheduleTranslator.ToDto(region.CurrentSource),
                    Title = region.Title,
                    TemplateCellName = region.TemplateCellName,
                    WindowRect = region.WindowRect.ToRectangleDto(),
                    WindowHandle = region.WindowHandle,
                    Template = templateTranslator.TranslateTemplateToTemplateDto(region.Template),
                    WindowStyle = (Interface.Models.Enums.WindowStyle)region.WindowStyle,
                    IsTransparent = region.IsTransparent,
                    Row = region.Row, 
                    Column = region.Column, 
                    RowSpan = region.RowSpan, 
                    ColumnSpan = region.ColumnSpan,
                    WindowPropertiesDto = displayRegionWindowPropertiesTranslator.ToDto(region.WindowProperties),
                    IsAudioSupportedOnCurrentSource = region.IsAudioSupportedOnCurrentSource,
                    IsAudioEnabled = region.IsAudioEnabled,
                    IsMaximised = region.IsMaximised,
                    IsOsdConfigured = region.IsOsdConfigured,
                    HasColouredBorderConfigured = region.IsBorderConfigured,
                    WindowFrame = new WindowFrameDto()
                    {
                        ColourFrameStyle = region.WindowFrame.ColourFrameStyle,
                        UserDefinedColour = new ColourDto()
                        {
                            R = region.WindowFrame.UserDefinedColour.R,
                            G = region.WindowFrame.UserDefinedColour.G,
                            B = region.WindowFrame.UserDefinedColour.B
                        }
                    }
                };

                // The DTO is registered before its children for the same reason as in FromDto:
                // shared or cyclic regions resolve to one DTO.
                translatedDtos.Add(region, newDto);

                // Children are translated through the same memo. No parent reference is written
                // into the DTO.
                newDto.Regions = region.Regions.Select(ToDtoInternal).ToList();

                return newDto;
            }
        }
    }
}
