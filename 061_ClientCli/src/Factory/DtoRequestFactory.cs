/*
 * Builds the request objects sent to the wall server from raw command-line strings, and checks and
 * converts single argument values. Geometry strings go through ToRectangleDto or ToSizeDto, which
 * parse with the WPF Rect and Size types and truncate to whole numbers. Any parse failure there
 * becomes a CommandException with InvalidWindowCoordinates. The other helpers throw
 * CommandException with InvalidCommandValue. The class holds no state, so its methods can be
 * called in any order.
 */
using Client.Cli.Enums;
using Client.Cli.Exceptions;
using Client.Cli.WebAPI.WallServer;
using System;
using System.Collections.Generic;
using System.Windows;
using NewSourceType = Server.WebAPI.Interface.Models.Enums.NewSourceType;

namespace Client.Cli.Factory
{
    /// <summary>
    ///     Factory to generate all the request objects from the webAPI
    /// </summary>
    /// <remarks>
    ///     Try to stop any logic flow in here, factory should only fire new request Dto's and 
    ///     throw request specific changes. Logic flows and conversions to this layer
    /// </remarks>
    public class DtoRequestFactory : IDtoRequestFactory
    {
        #region Factory Methods - WCF - Source

        /// <summary>
        /// Builds a request for one window showing exactly one source, chosen by the definition's
        /// id. If windowSizeAndLocation does not parse, the CommandException from ToRectangleDto
        /// escapes and no request is built.
        /// </summary>
        public OpenWindowRequestV2 GetOpenWindowRequest(SourceDefinitionDto sourceDefinition, int windowId, string windowSizeAndLocation)
        {
            return new OpenWindowRequestV2
            {
                CommandLineWindowNumber = windowId,
                Sources = new List<SourceOpenParamsDto>
                {
                    new SourceOpenParamsDto
                    {
                        SourceId = sourceDefinition.SourceDefinitionId
                    }
                },
                Location = ToRectangleDto(windowSizeAndLocation)
            };
        }

        public ChangeWindowPositionRequest GetChangeWindowPositionRequest(string windowSizeAndLocation)
        {
            return new ChangeWindowPositionRequest { Position = ToRectangleDto(windowSizeAndLocation) };
        }

        /// <summary>
        /// new Uri rejects relative or malformed addresses with a UriFormatException. That
        /// exception is not caught here, so it reaches the caller as is rather than as a
        /// CommandException.
        /// </summary>
        public AddNewSourceDefinitionRequest GetWebSourceDefinition(string input)
        {
            return new AddNewSourceDefinitionRequest

            {
                NewSourceType = NewSourceType.Web,
                NewWebSourceDetails = new NewWebSourceDetailsDto
                {
                    SiteAddress = new Uri(input)
                },
                DeleteOnLastWindowClose = false
            };
        }

        /// <summary>
        /// Same shape as the web definition but sets the stream type and address; a bad address
        /// likewise surfaces as UriFormatException.
        /// </summary>
        public AddNewSourceDefinitionRequest GetSQXSourceDefinition(string input)
        {
            return new AddNewSourceDefinitionRequest

            {
                NewSourceType = NewSourceType.Stream,
                NewStreamSourceDetails = new NewStreamSourceDetailsDto
                {
                    StreamAddress = new Uri(input)
                },
                DeleteOnLastWindowClose = false
            };
        }

        /// <summary>
        /// The crop rectangle is parsed before the source size, so a bad crop string is reported
        /// first. Example: croppingRectangle 100,100,300,300 with sourceSize 1920,1080 gives a 300
        /// by 300 crop at 100,100 inside a 1920 by 1080 parent.
        /// </summary>
        public AddNewCropSourceDefinitionRequest GetCroppedSourceDefinition(string alias, string croppingRectangle, string sourceSize, SourceDefinitionDto sourceDefinition)
        {
            return new AddNewCropSourceDefinitionRequest
            {
                CropArea = ToRectangleDto(croppingRectangle),
                ParentSourceDefinitionId = sourceDefinition.SourceDefinitionId,
                ParentSourceSize = ToSizeDto(sourceSize),
                SourceDefinitionName = alias
            };

        }

        /// <summary>
        /// Expects two comma-separated numbers, width then height, and truncates fractions, so
        /// 1920.7,1080 gives Width 1920. Negative or unreadable values make Size.Parse throw, and
        /// the catch turns that into a CommandException.
        /// </summary>
        public SizeDto ToSizeDto(string value)
        {
            try
            {
                var size = Size.Parse(value);
                return new SizeDto
                {
                    Height = (int)size.Height,
                    Width = (int)size.Width
                };
            }
            catch
            {
                throw new CommandException(ExitCodes.InvalidWindowCoordinates, string.Format("Invalid Size '{0}'", value));
            }
        }

        /// <summary>
        /// Expects X, Y, width, height separated by commas; for example 100,100,500,500 places a
        /// 500 by 500 rectangle at 100,100. Any parse failure, including a negative width or
        /// height, becomes a CommandException.
        /// </summary>
        public RectangleDto ToRectangleDto(string value)
        {
            try
            {
                Rect rect = Rect.Parse(value);
                return new RectangleDto
                {
                    Height = (int)rect.Height,
                    Width = (int)rect.Width,
                    X = (int)rect.X,
                    Y = (int)rect.Y
                };

            }
            catch
            {
                throw new CommandException(ExitCodes.InvalidWindowCoordinates, string.Format("Invalid Size or Position '{0}'", value));
            }
        }
        #endregion

        #region Private Helpers
        
        /// <summary>
        ///     Looks at a input string value and test to ensure it is not over the maximum size range
        /// </summary>
        /// <param name="value">The string to test</param>
        /// <param name="limit">The limit of size the string can be</param>
        public void TestStringLimit(string value, int limit, string errorNameText)
        {
            // A length equal to the limit passes; only strictly longer strings are rejected.
            if (value.Length > limit)
            {
                throw new CommandException(ExitCodes.InvalidCommandValue, string.Format("{0} is limited to {1} characters.", errorNameText, limit));
            }
        }

        public bool ConvertInputToBool(string value)
        {
            bool convertedValue;
            // bool.TryParse accepts only true or false, ignoring case and surrounding spaces, so
            // yes or 1 are rejected.
            if (!bool.TryParse(value, out convertedValue))
            {
                throw new CommandException(ExitCodes.InvalidCommandValue, "Invalid Boolean format value, true or false");
            }

            return convertedValue;
        }

        public int ConvertInputToInt(string value, string command, int minValue = 0, int maxValue = int.MaxValue)
        {
            int convertedValue;
            if (!int.TryParse(value, out convertedValue))
            {
                throw new CommandException(ExitCodes.InvalidCommandValue, string.Format("{0} value must be a positive integer.", command));
            }

            // Runs before the range check, so a negative number always gets the positive-integer
            // message, whatever minValue is.
            if (convertedValue < 0)
            {
                throw new CommandException(ExitCodes.InvalidCommandValue, string.Format("{0} value must be a positive integer.", command));
            }

            // Both bounds are inclusive: with 0 and 59, 59 passes and 60 fails.
            if (convertedValue < minValue || convertedValue > maxValue)
            {
                throw new CommandException(ExitCodes.InvalidCommandValue, string.Format("{0} integer value must be between {1} and {2}", command, minValue, maxValue));
            }

            return convertedValue;
        }

        public int ConvertInputToTimeInMinutes(string time, int maxHours, bool isZeroValid)
        {
            // Exactly one colon is required, so 1:30:00 and 90 both fail here.
            string[] timeSplit = time.Split(':'); //hh:mm            
            if (timeSplit.Length != 2)
            {
                throw new CommandException(ExitCodes.InvalidCommandValue, "Invalid Time Format value, time must be in the form HH:MM.");
            }

            // Each part is checked on its own range, so 01:75 is rejected rather than carried over
            // into hours.
            int hours = ConvertInputToInt(timeSplit[0], "Hours", 0, maxHours);
            int minutes = ConvertInputToInt(timeSplit[1], "Minutes", 0, 59);

            // Example: 02:15 gives 2 * 60 + 15 = 135 minutes.
            var value = (hours * 60) + minutes;

            // A zero total, as from 00:00, is rejected only when isZeroValid is false.
            if (!isZeroValid && value == 0)
            {
                throw new CommandException(ExitCodes.InvalidCommandValue, "Invalid Time Format, time must be in greater than 1 minute");
            }
            return value;
        }

        /// <summary>
        /// Converts a input string of "0,0,0,0" into a colout RGB value
        /// </summary>
        /// <param name="colour">The string to convert</param>
        public ColourDto ConvertInputToColourDtoWithAlpha(string colour, string errorText)
        {
            ColourDto convertedColour;
            try
            {
                // Rect.Parse only reads four comma-separated numbers, mapped in order to alpha,
                // red, green and blue; 255,0,128,64 gives A=255, R=0, G=128, B=64.
                Rect rect = Rect.Parse(colour); //0,0,0,0
                convertedColour = new ColourDto { A = (int)rect.X, R = (int)rect.Y, G = (int)rect.Width, B = (int)rect.Height };
            }
            catch
            {
                // Rect refuses a negative width or height, so a negative green or blue value fails
                // inside the parse and ends here. A negative alpha or red value parses and is
                // caught by the range check below.
                throw new CommandException(ExitCodes.InvalidCommandValue, string.Format("'{0}' must be integer in the format \"0,0,0,0\"", errorText));
            }

            // Values are truncated first, so 255.9 becomes 255 and passes, while 256 fails.
            if (IsOutsideColourRange(convertedColour.A) ||
                IsOutsideColourRange(convertedColour.R) ||
                IsOutsideColourRange(convertedColour.G) ||
                IsOutsideColourRange(convertedColour.B))
            {
                throw new CommandException(ExitCodes.InvalidCommandValue, "Each section of the colour range must between 0 and 255");
            }

            return convertedColour;
        }

        private bool IsOutsideColourRange(int part)
        {
            return part < 0 || part > 255;
        }
        #endregion
    }
}
