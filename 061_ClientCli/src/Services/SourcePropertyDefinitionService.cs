/*
 * Turns string arguments from the command line into typed requests that change a window or a
 * source instance, and sends each one through the injected service execution wrapper. Every public
 * method checks its input first and throws a CommandException with an exit code on bad input, then
 * builds a request that carries the icon, the property type, the value kind and the target ids.
 * Window-level settings (z-order, audio, borders) go to window-specific wrapper calls, and source
 * properties go through SetSourceInstancePropertyAsync. Jitter and cache first read the display
 * region's current properties so the server's reported bounds can be used to check the value.
 * Private helpers map words, angles and enum members to the values the requests carry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Client.Cli.Enums;
using Client.Cli.Exceptions;
using Client.Cli.Factory;
using Client.Cli.Infrastructure;
using Client.Cli.WebAPI.WallServer;
using NativeAPIs.Shared.Rgb.Enums;
using NLog;
using Server.Domain.Enums;
using Server.WebAPI.Interface.Models.SourceProperties;
using UnitsType = Server.WebAPI.Interface.Models.Enums.UnitsType;
using SourcePropertyValueType = Server.WebAPI.Interface.Models.Enums.SourcePropertyValueType;
using SourcePropertyIntDto = Server.WebAPI.Interface.Models.SourceProperties.DtoExtensions.SourcePropertyIntDto;
using ChangeWindowZOrderRequest = Server.WebAPI.Interface.Models.Requests.ChangeWindowZOrderRequest;
using ChangeAudioStateRequest = Server.WebAPI.Interface.Models.Requests.ChangeAudioStateRequest;
using WindowZOrderPosition = Server.WebAPI.Interface.Models.Enums.WindowZOrderPosition;

namespace Client.Cli.Services
{
    /// <summary>
    /// Keeps no per-call state; each public method builds its own request from its arguments and
    /// awaits a single wrapper call. Jitter and cache are the exception: they await a read and then
    /// a write.
    /// </summary>
    public class SourcePropertyDefinitionService : ISourcePropertyDefinitionService
    {
        /// <summary>
        /// When NLog logging is globally disabled, a null logger is used so the Debug calls below
        /// discard their messages without any checks at the call sites.
        /// </summary>
        private readonly ILogger logger = LogManager.IsLoggingEnabled() ? LogManager.GetCurrentClassLogger() : LogManager.CreateNullLogger();

        /// <summary>
        /// Used only by the methods that hand range parsing off to it: jitter, cache, and the four
        /// RGB picture adjustments (equalisation, brightness, contrast, hue, saturation).
        /// </summary>
        private readonly IDtoRequestFactory requestFactory;
        /// <summary>
        /// Every outgoing call goes through this wrapper; the methods in this class only validate
        /// input and shape the data they pass to it.
        /// </summary>
        private readonly IServiceExecutionWrapper serviceExecutionWrapper;

        public SourcePropertyDefinitionService(IDtoRequestFactory requestFactory, IServiceExecutionWrapper serviceExecutionWrapper)
        {
            this.requestFactory = requestFactory;
            this.serviceExecutionWrapper = serviceExecutionWrapper;
        }

        /// <summary>
        /// Accepts true or front, or false or back, in any letter case. For example, "FRONT" gives
        /// FrontMost and "false" gives BackMost. The windowId is passed through unchanged.
        /// </summary>
        public async Task SetZIndexAsync(string windowId, string value)
        {
            // Validation runs first so the comparisons below never see null or an unknown word;
            // once it passes, any value that is not true or front must be false or back.
            ThrowIfInputValuesAreInvalid(value, "front", "back", "Must Provide a value for ZIndex, valid values are true|front, false|back");

            var isFrontOrTrue = value.Equals("true", StringComparison.InvariantCultureIgnoreCase) ||
                                value.Equals("front", StringComparison.InvariantCultureIgnoreCase);

            var request = new ChangeWindowZOrderRequest
            {
                OrderPosition = isFrontOrTrue ? WindowZOrderPosition.FrontMost : WindowZOrderPosition.BackMost
            };

            logger.Debug("Executing: SetZIndexAsync");
            // The window id and the z-order request go to a window-specific call, not to the
            // source-property path used by most other methods.
            await serviceExecutionWrapper.SetZIndexAsync(windowId, request);
        }

        /// <summary>
        /// Follows the same pattern as SetZIndexAsync, with on and off as the synonyms. For
        /// example, "Off" and "false" both give AudioEnabled false, and "ON" gives true.
        /// </summary>
        public async Task SetAudioAsync(string windowId, string value)
        {
            // Null, empty and unrecognised words all fail here with the same exit code, before any
            // request is built.
            ThrowIfInputValuesAreInvalid(value, "on", "off", "Must Provide a value for Audio, valid values are true|on, false|on");

            var isOnOrTrue = value.Equals("true", StringComparison.InvariantCultureIgnoreCase) ||
                                value.Equals("on", StringComparison.InvariantCultureIgnoreCase);

            var request = new ChangeAudioStateRequest
            {
                AudioEnabled = isOnOrTrue
            };

            logger.Debug("Executing: SetAudioAsync");
            await serviceExecutionWrapper.SetAudioStateAsync(windowId, request);
        }

        /// <summary>
        /// int.TryParse rejects non-numeric text, decimals such as "1.5" and numbers outside the
        /// int range, and the second test rejects negatives. So "0" and "30" pass, while "-1" and
        /// "abc" throw InvalidCommandValue.
        /// </summary>
        public async Task SetWebPageRefreshIntervalAsync(Guid sourceDefinitionId, Guid sourceInstanceId, string value)
        {
            if(!int.TryParse(value, out var parsedValue) || parsedValue < 0)
                throw new CommandException(ExitCodes.InvalidCommandValue, $"{"Refresh"} value must be a positive integer.");

            // The two ids choose which source definition and instance the property applies to.
            // ValueType must match the value field that is filled: Int goes with ValueInt, Range
            // with ValueRange, Enum with ValueEnum, and Bool with ValueBool.
            var sourcePropertyDefinitionRequest = new SourcePropertyDto
            {
                Icon = SourcePropertyIcon.Refresh,
                PropertyType = SourcePropertyType.BrowserRefreshInterval,
                SourceDefinitionId = sourceDefinitionId,
                SourceInstanceId = sourceInstanceId,
                ValueType = SourcePropertyValueType.Int,
                ValueInt = new SourcePropertyIntDto
                {
                    Max = int.MaxValue,
                    Min = 0,
                    Units = UnitsType.Pixels,
                    Value = parsedValue
                }
            };

            logger.Debug("Executing: SetWebPageRefreshIntervalAsync");
            // The wrapper receives the whole DTO; the Min and Max of 0 and int.MaxValue travel
            // with the value but are not checked here beyond the earlier non-negative test.
            await serviceExecutionWrapper.SetSourceInstancePropertyAsync(sourcePropertyDefinitionRequest);
        }

        /// <summary>
        /// Uses the same parse-and-non-negative check and the same Int-shaped request as the
        /// refresh interval; only the icon and the property type differ. For example, "120" gives
        /// Value 120.
        /// </summary>
        public async Task SetWebPageVerticalScrollAsync(Guid sourceDefinitionId, Guid sourceInstanceId, string value)
        {
            if (!int.TryParse(value, out var parsedValue) || parsedValue < 0)
                throw new CommandException(ExitCodes.InvalidCommandValue, $"{"Vertical Scroll"} value must be a positive integer.");

            var sourcePropertyDefinitionRequest = new SourcePropertyDto
            {
                Icon = SourcePropertyIcon.VerticalPixelOffset,
                PropertyType = SourcePropertyType.BrowserVerticalPixelOffset,
                SourceDefinitionId = sourceDefinitionId,
                SourceInstanceId = sourceInstanceId,
                ValueType = SourcePropertyValueType.Int,
                ValueInt = new SourcePropertyIntDto
                {
                    Max = int.MaxValue,
                    Min = 0,
                    Units = UnitsType.Pixels,
                    Value = parsedValue
                }
            };
            logger.Debug("Executing: SetWebPageVerticalScrollAsync");
            await serviceExecutionWrapper.SetSourceInstancePropertyAsync(sourcePropertyDefinitionRequest);
        }

        /// <summary>
        /// The horizontal counterpart of the vertical scroll method. It has the same rules, so "0"
        /// is accepted and "-5" is rejected.
        /// </summary>
        public async Task SetWebPageHorizontalScrollAsync(Guid sourceDefinitionId, Guid sourceInstanceId, string value)
        {
            if (!int.TryParse(value, out var parsedValue) || parsedValue < 0)
                throw new CommandException(ExitCodes.InvalidCommandValue, $"{"Horizontal Scroll"} value must be a positive integer.");

            var sourcePropertyDefinitionRequest = new SourcePropertyDto
            {
                Icon = SourcePropertyIcon.HorizontalPixelOffset,
                PropertyType = SourcePropertyType.BrowserHorizontalPixelOffset,
                SourceDefinitionId = sourceDefinitionId,
                SourceInstanceId = sourceInstanceId,
                ValueType = SourcePropertyValueType.Int,
                ValueInt = new SourcePropertyIntDto
                {
                    Max = int.MaxValue,
                    Min = 0,
                    Units = UnitsType.Pixels,
                    Value = parsedValue
                }
            };
            logger.Debug("Executing: SetWebPageHorizontalScrollAsync");
            await serviceExecutionWrapper.SetSourceInstancePropertyAsync(sourcePropertyDefinitionRequest);
        }

        /// <summary>
        /// Bounds are inclusive: "25" and "500" pass, while "24", "501" and non-numeric text throw
        /// with a message that names the range.
        /// </summary>
        public async Task SetWebPageZoomAsync(Guid sourceDefinitionId, Guid sourceInstanceId, string value)
        {
            var minimum = 25;
            var maximum = 500;
            if (!int.TryParse(value, out var parsedValue) || parsedValue < minimum || parsedValue > maximum)
            {
                throw new CommandException(ExitCodes.InvalidCommandValue,
                    $"Value provided must be in the range {minimum} to {maximum}");
            }

            // Zoom is sent as a Range value, so only ValueRange.CurrentValue is filled, unlike the
            // pixel offsets that use ValueInt.
            var sourcePropertyDefinitionRequest = new SourcePropertyDto
            {
                Icon = SourcePropertyIcon.Zoom,
                PropertyType = SourcePropertyType.Zoom,
                SourceDefinitionId = sourceDefinitionId,
                SourceInstanceId = sourceInstanceId,
                ValueType = SourcePropertyValueType.Range,
                ValueRange = new SourcePropertyRangeDto
                {
                    //Minimum and maximum are not needed for setting, they are for presentation purposes only
                    CurrentValue = parsedValue
                }
            };

            logger.Debug("Executing: SetWebPageZoomAsync");
            await serviceExecutionWrapper.SetSourceInstancePropertyAsync(sourcePropertyDefinitionRequest);
        }

        /// <summary>
        /// The value is checked against the range the server reports for this display region, not
        /// against a constant. The read must therefore finish before any parsing, and a provider
        /// without the property fails early.
        /// </summary>
        public async Task SetSQXJitterAsync(Guid sourceDefinitionId, Guid sourceInstanceId, string value,
            Guid displayRegionId)
        {
            // Reads the current property groups of the display region; the write below targets
            // sourceDefinitionId and sourceInstanceId instead.
            var properties = await serviceExecutionWrapper.GetSourceInstancePropertyAsync(displayRegionId);

            SourcePropertyDto item = null;

            // Every group is scanned. If more than one group contains a Jitter property, the match
            // from the last such group is the one kept.
            foreach (var group in properties.Groups)
            {
                var prop = group.SourceProperties.FirstOrDefault(x => x.PropertyType == SourcePropertyType.Jitter);
                if (prop != null)
                    item = prop;
            }

            // If no group reports Jitter, the command fails with UnsupportedRequestForProvider and
            // the user's value is never parsed.
            if (item == null)
                throw new CommandException(ExitCodes.UnsupportedRequestForProvider,
                    "This type of Ip decode does not support this property");

            //Verify against what the server is retuning
            var convertedValue = requestFactory.ConvertInputToInt(value, "jitter",
                item.ValueRange.Minimum, item.ValueRange.Maximum);

            //Validation against returned values completed
            var sourcePropertyDefinitionRequest = new SourcePropertyDto
            {
                Icon = SourcePropertyIcon.Jitter,
                PropertyType = SourcePropertyType.Jitter,
                SourceDefinitionId = sourceDefinitionId,
                SourceInstanceId = sourceInstanceId,
                ValueType = SourcePropertyValueType.Range,
                ValueRange = new SourcePropertyRangeDto
                {
                    //Minimum and maximum are not needed for setting, they are for presentation purposes only
                    CurrentValue = convertedValue
                }
            };

            logger.Debug("Executing: SetSQXJitterAsync");
            await serviceExecutionWrapper.SetSourceInstancePropertyAsync(sourcePropertyDefinitionRequest);
        }

        /// <summary>
        /// Follows the same read-then-validate flow as SetSQXJitterAsync, but looks for the Cache
        /// property and passes the label "cache" to the converter.
        /// </summary>
        public async Task SetSQXCacheAsync(Guid sourceDefinitionId, Guid sourceInstanceId, string value,
            Guid displayRegionId)
        {
            // This fetch supplies the Minimum and Maximum used below, so it has to come before
            // ConvertInputToInt.
            var properties = await serviceExecutionWrapper.GetSourceInstancePropertyAsync(displayRegionId);

            SourcePropertyDto item = null;

            // As in the jitter method, when several groups hold a Cache property, the last one
            // found wins.
            foreach (var group in properties.Groups)
            {
                var prop = group.SourceProperties.FirstOrDefault(x => x.PropertyType == SourcePropertyType.Cache);
                if (prop != null)
                    item = prop;
            }

            // Rejects providers that do not expose Cache at all, using the same exit code and
            // message as jitter.
            if (item == null)
                throw new CommandException(ExitCodes.UnsupportedRequestForProvider,
                    "This type of Ip decode does not support this property");

            //Verify against what the server is retuning
            var convertedValue =
                requestFactory.ConvertInputToInt(value, "cache", item.ValueRange.Minimum, item.ValueRange.Maximum);
            
            // Only CurrentValue is sent; the server-reported bounds were used just to check the
            // input.
            var sourcePropertyDefinitionRequest = new SourcePropertyDto
            {
                Icon = SourcePropertyIcon.Cache,
                PropertyType = SourcePropertyType.Cache,
                SourceDefinitionId = sourceDefinitionId,
                SourceInstanceId = sourceInstanceId,
                ValueType = SourcePropertyValueType.Range,
                ValueRange = new SourcePropertyRangeDto
                {
                    //Minimum and maximum are not needed for setting, they are for presentation purposes only
                    CurrentValue = convertedValue
                }
            };

            logger.Debug("Executing: SetSQXJitterAsync");
            await serviceExecutionWrapper.SetSourceInstancePropertyAsync(sourcePropertyDefinitionRequest);
        }

        /// <summary>
        /// Enum.TryParse with ignoreCase accepts member names in any case, and it also accepts
        /// numeric strings. Enum.IsDefined then rejects numbers, such as "999", that name no
        /// member, so only real members get through.
        /// </summary>
        public async Task SetPixelFormatAsync(Guid sourceDefinitionId, Guid sourceInstanceId, string value)
        {
            if (!Enum.TryParse<RgbPixelFormatUserFacing>(value, ignoreCase: true, out var outputValue) ||
                !Enum.IsDefined(typeof(RgbPixelFormatUserFacing), outputValue))
                throw new CommandException(ExitCodes.InvalidCommandValue, "Invalid pixel format value, Auto, RGB565, RGB888 or YUY2");

            // EnumItems lists every member of the enum, and CurrentValue is the chosen member's
            // integer, so the request carries the full choice list along with the selection.
            var sourcePropertyDefinitionRequest = new SourcePropertyDto
            {
                Icon = SourcePropertyIcon.PixelFormat,
                PropertyType = SourcePropertyType.PixelFormat,
                SourceDefinitionId = sourceDefinitionId,
                SourceInstanceId = sourceInstanceId,
                ValueType = SourcePropertyValueType.Enum,
                ValueEnum = new SourcePropertyEnumDto
                {
                    EnumItems = CreateEnumDtoList(outputValue),
                    CurrentValue = (int) outputValue
                }
            };

            logger.Debug("Executing: SetPixelFormatAsync");
            await serviceExecutionWrapper.SetSourceInstancePropertyAsync(sourcePropertyDefinitionRequest);
        }

        /// <summary>
        /// Only whole numbers get past this check. The angle itself is checked later in
        /// ConvertRotationAngleToEnumIndex, called through GetRotationEnum, so "45" parses here but
        /// throws there.
        /// </summary>
        public async Task SetRotationAsync(Guid sourceDefinitionId, Guid sourceInstanceId, string value)
        {
            if (!int.TryParse(value, out var parsedValue))
                throw new CommandException(ExitCodes.InvalidCommandValue, $"Unknown value: '{value}' supplied for command");

            // Rotation is sent as an Enum whose CurrentValue is an index from 0 to 3, not the
            // angle in degrees.
            var sourcePropertyDefinitionRequest = new SourcePropertyDto
            {
                Icon = SourcePropertyIcon.Rotation,
                PropertyType = SourcePropertyType.Rotation,
                SourceDefinitionId = sourceDefinitionId,
                SourceInstanceId = sourceInstanceId,
                ValueType = SourcePropertyValueType.Enum,
                ValueEnum = GetRotationEnum(parsedValue)
            };

            logger.Debug("Executing: SetRotationAsync");
            await serviceExecutionWrapper.SetSourceInstancePropertyAsync(sourcePropertyDefinitionRequest);
        }

        /// <summary>
        /// Targets the window handle taken from the display region DTO rather than the source ids,
        /// and uses UpdateWindowPropertiesAsync instead of the source-property call.
        /// </summary>
        public async Task SetWindowBorders(DisplayRegionDto displayRegionDto, string value)
        {
            // Accepts true, false, borderandtitlebar or noborderandtitlebar in any case; null,
            // empty and any other value throw.
            ThrowIfInputValuesAreInvalid(value, "borderandtitlebar", "noborderandtitlebar", $"Unknown value: '{value}' supplied for command");

            // HasBorders keeps the request's default until one of the branches below sets it.
            var request = new UpdateWindowPropertiesRequest();

            // Once validation has passed, exactly one of this condition and the next one matches.
            // For example, "BorderAndTitleBar" sets HasBorders to true.
            if (!string.IsNullOrEmpty(value) &&
                (value.Equals("true", StringComparison.InvariantCultureIgnoreCase) ||
                 value.Equals("borderandtitlebar", StringComparison.InvariantCultureIgnoreCase)))
            {
                request.HasBorders = true;
            }
            if (!string.IsNullOrEmpty(value) &&
                (value.Equals("false", StringComparison.InvariantCultureIgnoreCase) ||
                 value.Equals("noborderandtitlebar", StringComparison.InvariantCultureIgnoreCase)))
            {
                request.HasBorders = false;
            }

            logger.Debug("Executing: SetWindowBorders");
            await serviceExecutionWrapper.UpdateWindowPropertiesAsync(displayRegionDto.WindowHandle, request);
        }

        /// <summary>
        /// The empty check comes first because ConvertFromString calls value.Equals, which would
        /// throw NullReferenceException on null. Accepted values are true or on, and false or off.
        /// </summary>
        public async Task SetAspectRatioAsync(Guid sourceDefinitionId, Guid sourceInstanceId, string value)
        {
            if (string.IsNullOrEmpty(value))
                throw new CommandException(ExitCodes.InvalidCommandValue, "Aspect ration cannot be empty, valid values are true|on, false|off");
            
            // Unrecognised words such as "yes" throw InvalidCommandValue inside ConvertFromString.
            var convertedValue = ConvertFromString(value);
            
            // A Bool value type pairs with ValueBool; no Int, Range or Enum field is filled.
            var sourcePropertyDefinitionRequest = new SourcePropertyDto
            {
                Icon = SourcePropertyIcon.AspectRatio,
                PropertyType = SourcePropertyType.AspectRatio,
                SourceDefinitionId = sourceDefinitionId,
                SourceInstanceId = sourceInstanceId,
                ValueType = SourcePropertyValueType.Bool,
                ValueBool = convertedValue
            };

            logger.Debug("Executing: SetAspectRatioAsync");
            await serviceExecutionWrapper.SetSourceInstancePropertyAsync(sourcePropertyDefinitionRequest);
        }

        /// <summary>
        /// Passes only the source definition id to the wrapper, with no validation or logging here.
        /// </summary>
        public async Task SetStreamingStatusAsync(Guid sourceDefinitionId)
        {
            await serviceExecutionWrapper.UpdateStreamStatus(sourceDefinitionId);
        }
        
        /// <summary>
        /// Matches the web-page horizontal scroll method in parsing and request shape; only
        /// PropertyType differs (PdfHorizontalOffset), and the icon is shared.
        /// </summary>
        public async Task SetPdfHorizontalScrollAsync(Guid sourceDefinitionId, Guid sourceInstanceId, string value)
        {
            if (!int.TryParse(value, out var parsedValue) || parsedValue < 0)
                throw new CommandException(ExitCodes.InvalidCommandValue, $"{"Horizontal Scroll"} value must be a positive integer.");

            var sourcePropertyDefinitionRequest = new SourcePropertyDto
            {
                Icon = SourcePropertyIcon.HorizontalPixelOffset,
                PropertyType = SourcePropertyType.PdfHorizontalOffset,
                SourceDefinitionId = sourceDefinitionId,
                SourceInstanceId = sourceInstanceId,
                ValueType = SourcePropertyValueType.Int,
                ValueInt = new SourcePropertyIntDto
                {
                    Max = int.MaxValue,
                    Min = 0,
                    Units = UnitsType.Pixels,
                    Value = parsedValue
                }
            };
            logger.Debug("Executing: SetPdfHorizontalScrollAsync");
            await serviceExecutionWrapper.SetSourceInstancePropertyAsync(sourcePropertyDefinitionRequest);
        }

        /// <summary>
        /// Matches the web-page vertical scroll method, with PropertyType PdfVerticalOffset; "0" is
        /// accepted and negatives are rejected.
        /// </summary>
        public async Task SetPdfVerticalScrollAsync(Guid sourceDefinitionId, Guid sourceInstanceId, string value)
        {
            if (!int.TryParse(value, out var parsedValue) || parsedValue < 0)
                throw new CommandException(ExitCodes.InvalidCommandValue, $"{"Vertical Scroll"} value must be a positive integer.");

            var sourcePropertyDefinitionRequest = new SourcePropertyDto
            {
                Icon = SourcePropertyIcon.VerticalPixelOffset,
                PropertyType = SourcePropertyType.PdfVerticalOffset,
                SourceDefinitionId = sourceDefinitionId,
                SourceInstanceId = sourceInstanceId,
                ValueType = SourcePropertyValueType.Int,
                ValueInt = new SourcePropertyIntDto
                {
                    Max = int.MaxValue,
                    Min = 0,
                    Units = UnitsType.Pixels,
                    Value = parsedValue
                }
            };
            logger.Debug("Executing: SetPdfVerticalScrollAsync");
            await serviceExecutionWrapper.SetSourceInstancePropertyAsync(sourcePropertyDefinitionRequest);
        }

        /// <summary>
        /// Uses the same inclusive range of 25 to 500 and the same Range-shaped request as web-page
        /// zoom, with PropertyType PdfZoom.
        /// </summary>
        public async Task SetPdfZoomAsync(Guid sourceDefinitionId, Guid sourceInstanceId, string value)
        {
            var minimum = 25;
            var maximum = 500;
            if (!int.TryParse(value, out var parsedValue) || parsedValue < minimum || parsedValue > maximum)
            {
                throw new CommandException(ExitCodes.InvalidCommandValue,
                    $"Value provided must be in the range {minimum} to {maximum}");
            }

            var sourcePropertyDefinitionRequest = new SourcePropertyDto
            {
                Icon = SourcePropertyIcon.Zoom,
                PropertyType = SourcePropertyType.PdfZoom,
                SourceDefinitionId = sourceDefinitionId,
                SourceInstanceId = sourceInstanceId,
                ValueType = SourcePropertyValueType.Range,
                ValueRange = new SourcePropertyRangeDto
                {
                    //Minimum and maximum are not needed for setting, they are for presentation purposes only
                    CurrentValue = parsedValue
                }
            };

            logger.Debug("Executing: SetPdfZoomAsync");
            await serviceExecutionWrapper.SetSourceInstancePropertyAsync(sourcePropertyDefinitionRequest);
        }

        /// <summary>
        /// Unlike the offsets, the minimum here is 1, so "0" is rejected and "1" is accepted. The
        /// DTO's Min of 1 matches this check.
        /// </summary>
        public async Task SetPdfPageNumberAsync(Guid sourceDefinitionId, Guid sourceInstanceId, string value)
        {
            var minimum = 1;
            if (!int.TryParse(value, out var parsedValue) || parsedValue < minimum)
            {
                throw new CommandException(ExitCodes.InvalidCommandValue,
                    $"{"Page Number"} value must be a positive integer.");
            }

            // Units is None here because the value is a page count, not a pixel distance.
            var sourcePropertyDefinitionRequest = new SourcePropertyDto
            {
                Icon = SourcePropertyIcon.PageNumber,
                PropertyType = SourcePropertyType.PageNumber,
                SourceDefinitionId = sourceDefinitionId,
                SourceInstanceId = sourceInstanceId,
                ValueType = SourcePropertyValueType.Int,
                ValueInt = new SourcePropertyIntDto
                 {
                     Max = int.MaxValue,
                     Min = 1,
                     Units = UnitsType.None,
                     Value = parsedValue
                 }
            };

            logger.Debug("Executing: SetPdfZoomAsync");
            await serviceExecutionWrapper.SetSourceInstancePropertyAsync(sourcePropertyDefinitionRequest);
        }

        /// <summary>
        /// Uses the same empty check and true/on or false/off mapping as SetAspectRatioAsync, sent
        /// as a Bool value.
        /// </summary>
        public async Task SetPdfToolbarEnabledAsync(Guid sourceDefinitionId, Guid sourceInstanceId, string value)
        {
            if (string.IsNullOrEmpty(value))
                throw new CommandException(ExitCodes.InvalidCommandValue, "Toolbar enabled cannot be empty, valid values are true|on, false|off");

            var convertedValue = ConvertFromString(value);
            var sourcePropertyDefinitionRequest = new SourcePropertyDto
            {
                Icon = SourcePropertyIcon.ToolbarEnabled,
                PropertyType = SourcePropertyType.ToolbarEnabled,
                SourceDefinitionId = sourceDefinitionId,
                SourceInstanceId = sourceInstanceId,
                ValueType = SourcePropertyValueType.Bool,
                ValueBool = convertedValue
            };
            logger.Debug("Executing: SetPdfToolbarEnabledAsync");
            await serviceExecutionWrapper.SetSourceInstancePropertyAsync(sourcePropertyDefinitionRequest);
        }

        /// <summary>
        /// The same parse-then-IsDefined check as pixel format, so numeric strings that match no
        /// PdfViewMode member are rejected.
        /// </summary>
        public async Task SetPdfViewModeAsync(Guid sourceDefinitionId, Guid sourceInstanceId, string value)
        {
            if (!Enum.TryParse<PdfViewMode>(value, ignoreCase: true, out var outputValue) ||
                !Enum.IsDefined(typeof(PdfViewMode), outputValue))
                throw new CommandException(ExitCodes.InvalidCommandValue, "Invalid view mode format value. Valid values are: fit, fitV, fitH or zoom");
            
            // EnumItems is built from every PdfViewMode member, and CurrentValue is the parsed
            // member's integer.
            var sourcePropertyDefinitionRequest = new SourcePropertyDto
            {
                Icon = SourcePropertyIcon.ViewMode,
                PropertyType = SourcePropertyType.ViewMode,
                SourceDefinitionId = sourceDefinitionId,
                SourceInstanceId = sourceInstanceId,
                ValueType = SourcePropertyValueType.Enum,
                ValueEnum = new SourcePropertyEnumDto
                {
                    EnumItems = CreateEnumDtoList(outputValue),
                    CurrentValue = (int) outputValue
                }
            };

            logger.Debug("Executing: SetPdfViewModeAsync");
            await serviceExecutionWrapper.SetSourceInstancePropertyAsync(sourcePropertyDefinitionRequest);
        }

        /// <summary>
        /// Checks for empty before converting, because ConvertInterlacingToBool calls Equals on the
        /// value and would fail on null.
        /// </summary>
        public async Task SetRgbInterlacingAsync(Guid sourceDefinitionId, Guid sourceInstanceId, string value)
        {
            if (string.IsNullOrEmpty(value))
                throw new CommandException(ExitCodes.InvalidCommandValue, "Rgb interlacing cannot be empty, valid values are bob|weave");

            // In any case, "bob" maps to true and "weave" maps to false; any other word throws.
            var convertedValue = ConvertInterlacingToBool(value);

            var sourcePropertyDefinitionRequest = new SourcePropertyDto
            {
                Icon = SourcePropertyIcon.Deinterlace,
                PropertyType = SourcePropertyType.DeinterlaceMode,
                SourceDefinitionId = sourceDefinitionId,
                SourceInstanceId = sourceInstanceId,
                ValueType = SourcePropertyValueType.Bool,
                ValueBool = convertedValue
            };

            logger.Debug("Executing: SetRgbInterlacingAsync");
            await serviceExecutionWrapper.SetSourceInstancePropertyAsync(sourcePropertyDefinitionRequest);
        }

        /// <summary>
        /// Enum.TryParse followed by IsDefined limits the input to defined ColourSpace members,
        /// matched by name in any case.
        /// </summary>
        public async Task SetRgbColourDomainAsync(Guid sourceDefinitionId, Guid sourceInstanceId, string value)
        {
            if (!Enum.TryParse<ColourSpace>(value, ignoreCase: true, out var outputValue) ||
                !Enum.IsDefined(typeof(ColourSpace), outputValue))
                throw new CommandException(ExitCodes.InvalidCommandValue, "Invalid color domain format value. Valid values are: rgb709full, yuv709full, yuv601full, yuv709studio, yuv601studio, rgb709studio, yuv2020full, yuv2020studio, rgb601full, rgb601studio, rgb2020full, rgb2020studio or auto");
            
           
            var sourcePropertyDefinitionRequest = new SourcePropertyDto
            {
                Icon = SourcePropertyIcon.ColourDomain,
                PropertyType = SourcePropertyType.ColourDomain,
                SourceDefinitionId = sourceDefinitionId,
                SourceInstanceId = sourceInstanceId,
                ValueType = SourcePropertyValueType.Enum,
                ValueEnum = new SourcePropertyEnumDto
                {
                    EnumItems = CreateEnumDtoList(outputValue),
                    CurrentValue = (int) outputValue
                }
            };

            logger.Debug("Executing: SetRgbColourDomainAsync");
            await serviceExecutionWrapper.SetSourceInstancePropertyAsync(sourcePropertyDefinitionRequest);
        }

        /// <summary>
        /// The same enum validation as colour domain, applied to LinkRate.
        /// </summary>
        public async Task SetRgbLinkRateAsync(Guid sourceDefinitionId, Guid sourceInstanceId, string value)
        {
            if (!Enum.TryParse<LinkRate>(value, ignoreCase: true, out var outputValue) ||
                !Enum.IsDefined(typeof(LinkRate), outputValue))
                throw new CommandException(ExitCodes.InvalidCommandValue, "Invalid link rate format value. Valid values are: rgbLinkrateRbr, rgbLinkrateHbr or rgbLinkrateHbr2");

            // CurrentValue is the chosen member's integer, and EnumItems is the full LinkRate list
            // built by CreateEnumDtoList.
            var sourcePropertyDefinitionRequest = new SourcePropertyDto
            {
                Icon = SourcePropertyIcon.LinkRate,
                PropertyType = SourcePropertyType.LinkRate,
                SourceDefinitionId = sourceDefinitionId,
                SourceInstanceId = sourceInstanceId,
                ValueType = SourcePropertyValueType.Enum,
                ValueEnum = new SourcePropertyEnumDto
                {
                    EnumItems = CreateEnumDtoList(outputValue),
                    CurrentValue = (int)outputValue
                }
            };

            logger.Debug("Executing: SetRgbLinkRateAsync");
            await serviceExecutionWrapper.SetSourceInstancePropertyAsync(sourcePropertyDefinitionRequest);
        }

        /// <summary>
        /// Parsing and range checking are handed to requestFactory.ConvertInputToInt with a label
        /// and the fixed bounds 0 and int.MaxValue. Unlike jitter and cache, no server lookup
        /// happens first.
        /// </summary>
        public async Task SetRgbEqualisationAsync(Guid sourceDefinitionId, Guid sourceInstanceId, string value)
        {
            var convertedValue =
                requestFactory.ConvertInputToInt(value, "Equalisation", 0, int.MaxValue);

            // Sent as a Range with only CurrentValue filled, just as the other converter-based RGB
            // methods do.
            var sourcePropertyDefinitionRequest = new SourcePropertyDto
            {
                Icon = SourcePropertyIcon.Equalisation,
                PropertyType = SourcePropertyType.Equalisation,
                SourceDefinitionId = sourceDefinitionId,
                SourceInstanceId = sourceInstanceId,
                ValueType = SourcePropertyValueType.Range,
                ValueRange = new SourcePropertyRangeDto
                {
                    //Minimum and maximum are not needed for setting, they are for presentation purposes only
                    CurrentValue = convertedValue
                }
            };

            logger.Debug("Executing: SetRgbEqualisationAsync");
            await serviceExecutionWrapper.SetSourceInstancePropertyAsync(sourcePropertyDefinitionRequest);
        }

        /// <summary>
        /// Follows the same converter call and Range request as equalisation, differing only in the
        /// label, the icon and the property type.
        /// </summary>
        public async Task SetRgbBrightnessAsync(Guid sourceDefinitionId, Guid sourceInstanceId, string value)
        {
            var convertedValue =
                requestFactory.ConvertInputToInt(value, "Brightness", 0, int.MaxValue);

            var sourcePropertyDefinitionRequest = new SourcePropertyDto
            {
                Icon = SourcePropertyIcon.Brightness,
                PropertyType = SourcePropertyType.Brightness,
                SourceDefinitionId = sourceDefinitionId,
                SourceInstanceId = sourceInstanceId,
                ValueType = SourcePropertyValueType.Range,
                ValueRange = new SourcePropertyRangeDto
                {
                    //Minimum and maximum are not needed for setting, they are for presentation purposes only
                    CurrentValue = convertedValue
                }
            };

            logger.Debug("Executing: SetRgbBrightnessAsync");
            await serviceExecutionWrapper.SetSourceInstancePropertyAsync(sourcePropertyDefinitionRequest);
        }

        /// <summary>
        /// Follows the same flow as brightness, for the Contrast property type.
        /// </summary>
        public async Task SetRgbContrastAsync(Guid sourceDefinitionId, Guid sourceInstanceId, string value)
        {
            var convertedValue =
                requestFactory.ConvertInputToInt(value, "Contrast", 0, int.MaxValue);

            var sourcePropertyDefinitionRequest = new SourcePropertyDto
            {
                Icon = SourcePropertyIcon.Contrast,
                PropertyType = SourcePropertyType.Contrast,
                SourceDefinitionId = sourceDefinitionId,
                SourceInstanceId = sourceInstanceId,
                ValueType = SourcePropertyValueType.Range,
                ValueRange = new SourcePropertyRangeDto
                {
                    //Minimum and maximum are not needed for setting, they are for presentation purposes only
                    CurrentValue = convertedValue
                }
            };

            logger.Debug("Executing: SetRgbContrastAsync");
            await serviceExecutionWrapper.SetSourceInstancePropertyAsync(sourcePropertyDefinitionRequest);
        }

        /// <summary>
        /// Follows the same flow as brightness, for the Hue property type; the bounds passed are
        /// still 0 and int.MaxValue.
        /// </summary>
        public async Task SetRgbHueAsync(Guid sourceDefinitionId, Guid sourceInstanceId, string value)
        {
            var convertedValue =
                requestFactory.ConvertInputToInt(value, "Hue", 0, int.MaxValue);

            var sourcePropertyDefinitionRequest = new SourcePropertyDto
            {
                Icon = SourcePropertyIcon.Hue,
                PropertyType = SourcePropertyType.Hue,
                SourceDefinitionId = sourceDefinitionId,
                SourceInstanceId = sourceInstanceId,
                ValueType = SourcePropertyValueType.Range,
                ValueRange = new SourcePropertyRangeDto
                {
                    //Minimum and maximum are not needed for setting, they are for presentation purposes only
                    CurrentValue = convertedValue
                }
            };

            logger.Debug("Executing: SetRgbHueAsync");
            await serviceExecutionWrapper.SetSourceInstancePropertyAsync(sourcePropertyDefinitionRequest);
        }

        /// <summary>
        /// Follows the same flow as brightness, for the Saturation property type.
        /// </summary>
        public async Task SetRgbSaturationAsync(Guid sourceDefinitionId, Guid sourceInstanceId, string value)
        {
            var convertedValue =
                requestFactory.ConvertInputToInt(value, "Saturation", 0, int.MaxValue);

            var sourcePropertyDefinitionRequest = new SourcePropertyDto
            {
                Icon = SourcePropertyIcon.Saturation,
                PropertyType = SourcePropertyType.Saturation,
                SourceDefinitionId = sourceDefinitionId,
                SourceInstanceId = sourceInstanceId,
                ValueType = SourcePropertyValueType.Range,
                ValueRange = new SourcePropertyRangeDto
                {
                    //Minimum and maximum are not needed for setting, they are for presentation purposes only
                    CurrentValue = convertedValue
                }
            };

            logger.Debug("Executing: SetRgbSaturationAsync");
            await serviceExecutionWrapper.SetSourceInstancePropertyAsync(sourcePropertyDefinitionRequest);
        }

        /// <summary>
        /// Builds a fixed list of four items where Name is the angle text and Value is the index
        /// that ConvertRotationAngleToEnumIndex returns. For example, 180 gives CurrentValue 2,
        /// which matches the item named "180". The list and the switch must be kept in step.
        /// </summary>
        private SourcePropertyEnumDto GetRotationEnum(int rotationAngle)
        {
            // CurrentValue is evaluated inside the initializer, so an unsupported angle throws
            // before the list is used.
            return new SourcePropertyEnumDto
            {
                CurrentValue = ConvertRotationAngleToEnumIndex(rotationAngle),
                EnumItems = new List<SourcePropertyEnumItemDto>
                {
                    new SourcePropertyEnumItemDto
                    {
                        // Item Values run 0 to 3 in the same order as the angles, which is what
                        // lets the index from the switch select the right item.
                        Name = "0",
                        Value = 0
                    },
                    new SourcePropertyEnumItemDto
                    {
                        Name = "90",
                        Value = 1
                    },
                    new SourcePropertyEnumItemDto
                    {
                        Name = "180",
                        Value = 2
                    },
                    new SourcePropertyEnumItemDto
                    {
                        Name = "270",
                        Value = 3
                    }
                }
            };
        }

        /// <summary>
        /// Maps true or on to true and false or off to false, ignoring case; every other word
        /// throws InvalidCommandValue. Callers must rule out null first.
        /// </summary>
        private bool ConvertFromString(string value)
        {
            if (value.Equals("true", StringComparison.InvariantCultureIgnoreCase) ||
                value.Equals("on", StringComparison.InvariantCultureIgnoreCase))
                return true;

            if (value.Equals("false", StringComparison.InvariantCultureIgnoreCase) ||
                value.Equals("off", StringComparison.InvariantCultureIgnoreCase))
                return false;

            throw new CommandException(ExitCodes.InvalidCommandValue, $"Unknown value: '{value}' supplied for command");
        }

        /// <summary>
        /// Ignoring case, "bob" gives true and "weave" gives false; any other value throws. Callers
        /// must rule out null first.
        /// </summary>
        private bool ConvertInterlacingToBool(string value)
        {
            if(value.Equals("bob", StringComparison.InvariantCultureIgnoreCase))
                return true;

            if(value.Equals("weave", StringComparison.InvariantCultureIgnoreCase))
                return false;

            throw new CommandException(ExitCodes.InvalidCommandValue, $"Unknown value: '{value}' supplied for command");
        }

        /// <summary>
        /// Maps each allowed angle to its list position. For example, 90 gives 1 and 270 gives 3,
        /// while 360, -90 and 45 all throw InvalidCommandValue.
        /// </summary>
        private int ConvertRotationAngleToEnumIndex(int userValue)
        {
            switch (userValue)
            {
                case 0:
                    return 0;
                case 90:
                    return 1;
                case 180:
                    return 2;
                case 270:
                    return 3;
                default:
                    throw new CommandException(ExitCodes.InvalidCommandValue,
                        $"Unknown value: '{userValue}' supplied for command");
            }
        }

        /// <summary>
        /// Shared by z-index, audio and borders. It accepts the literal words true and false plus
        /// one synonym for each, in any case, and throws the caller's message for null, empty or
        /// any other text. It only validates; each caller decides how to map the accepted word.
        /// </summary>
        private void ThrowIfInputValuesAreInvalid(string value, string forTrue, string forFalse, string exceptionMessage)
        {
            if (string.IsNullOrEmpty(value))
                throw new CommandException(ExitCodes.InvalidCommandValue, exceptionMessage);

            if (!value.Equals("true", StringComparison.InvariantCultureIgnoreCase) &&
                !value.Equals(forTrue, StringComparison.InvariantCultureIgnoreCase) &&
                !value.Equals("false", StringComparison.InvariantCultureIgnoreCase) &&
                !value.Equals(forFalse, StringComparison.InvariantCultureIgnoreCase))
                throw new CommandException(ExitCodes.InvalidCommandValue, exceptionMessage);
        }

        /// <summary>
        /// Copies each name and integer pair from CreateEnumContainerList into a new
        /// SourcePropertyEnumItemDto, keeping the order that Enum.GetNames returns.
        /// </summary>
        private List<SourcePropertyEnumItemDto> CreateEnumDtoList(Enum value)
        {
            var items = CreateEnumContainerList(value);
            
            var returnList = new List<SourcePropertyEnumItemDto>();

            foreach (var item in items)
            {
                returnList.Add(new SourcePropertyEnumItemDto
                {
                    Name = item.Name,
                    Value = item.Value
                });
            }

            return returnList;
        }

        /// <summary>
        /// For each member name of the value's enum type, parses the name back to its value, takes
        /// the label from GetEnumName, and takes the integer from an (int) cast. That cast unboxes
        /// the value, which requires the enum's underlying type to be int. The argument is used
        /// only for its type, not its value.
        /// </summary>
        private List<EnumContainer> CreateEnumContainerList(Enum value)
        {
            return Enum.GetNames(value.GetType()).Select(
                name => new
                {
                    objName = name,
                    objValue = Enum.Parse(value.GetType(), name)
                }).Select(nameValuePair => new EnumContainer(GetEnumName((Enum)nameValuePair.objValue), (int)nameValuePair.objValue)).ToList();
        }

        /// <summary>
        /// Returns the member's DescriptionAttribute text when it has one and its plain name
        /// otherwise, so decorated members show their description in EnumItems.
        /// </summary>
        private string GetEnumName(Enum value)
        {
            // Looks up the field that backs the enum member by name, then reads its
            // DescriptionAttribute; the name comes from Enum.GetName, so the value must be a
            // defined member.
            var attribute = (DescriptionAttribute)Attribute.GetCustomAttribute(value.GetType().GetField(Enum.GetName(value.GetType(), value)), typeof(DescriptionAttribute));

            return attribute == null ? value.ToString() : attribute.Description;
        }
    }
}
