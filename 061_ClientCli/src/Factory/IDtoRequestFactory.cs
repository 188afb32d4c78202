/*
 * Declares the conversions that turn raw command-line strings into WallServer request objects and
 * typed values. Request definitions call it before contacting the server; for example, the banner
 * commands call ToRectangleDto to check -area and ConvertInputToInt to parse -bannerid.
 */
using Client.Cli.WebAPI.WallServer;

// ReSharper disable once IdentifierTypo
namespace Client.Cli.Factory
{
    public interface IDtoRequestFactory
    {
        OpenWindowRequestV2 GetOpenWindowRequest(SourceDefinitionDto sourceDefinition, int windowId, string windowSizeAndLocation);

        AddNewSourceDefinitionRequest GetSQXSourceDefinition(string input);

        AddNewSourceDefinitionRequest GetWebSourceDefinition(string input);

        ChangeWindowPositionRequest GetChangeWindowPositionRequest(string windowSizeAndLocation);

        AddNewCropSourceDefinitionRequest GetCroppedSourceDefinition(string alias, string croppingRectangle, string sourceSize, SourceDefinitionDto sourceDefinition);

        RectangleDto ToRectangleDto(string value);

        bool ConvertInputToBool(string value);

        /// <summary>
        /// The banner commands pass only the value and the option name, so the accepted range stays
        /// at its defaults of 0 through int.MaxValue.
        /// </summary>
        int ConvertInputToInt(string value, string command, int minValue = 0, int maxValue = int.MaxValue);

        ColourDto ConvertInputToColourDtoWithAlpha(string colour, string errorText);

        int ConvertInputToTimeInMinutes(string time, int maxHours, bool isZeroValid);

        void TestStringLimit(string value, int limit, string errorNameText);
    }
}
