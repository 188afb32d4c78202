/*
 * Holds the user-facing error messages as public string constants, several of them composite
 * format strings whose {0}, {1} and {2} slots are filled by the caller, for example through
 * string.Format. The class has no state and no methods. Each member is a compile-time constant, so
 * a referencing assembly embeds the text when it is built and sees a changed message only after it
 * is rebuilt. A text with no placeholder can be shown as it stands. A text with placeholders needs
 * at least its highest index plus one format arguments, or string.Format throws a FormatException.
 */
namespace Client.Cli.TextHelpers
{
    /// <summary>
    /// Every member is a const string, so the class is only a container and is never instantiated
    /// for its data.
    /// </summary>
    public class ExceptionText
    {
        // Wall Engine Error messages
        public const string AlreadyExists = "'{0}' Already Exists";
        public const string CannotBeFound = "'{0}' Cannot be found";

        /// <summary>
        /// {0} takes the source type name, so Web gives Rotation is not supported for 'Web' source
        /// types.
        /// </summary>
        public const string RotationUsageUnsupportedProviderException = "Rotation is not supported for '{0}' source types";

        // Command line manager constants
        public const string InvalidCommandValue = "Unknown value: '{0}' supplied for command";
        /// <summary>
        /// This text has no placeholder, and -help=-&lt;switch&gt; is printed literally because
        /// angle brackets have no meaning in a .NET format string.
        /// </summary>
        public const string UnknownHelpRequest = "Unknown request. Please ensure that the command switch you require help with is specified in the format -help=-<switch>";
        public const string WindowStyleInvalidArgumentException = "Window style cannot be empty, valid values are BorderAndTitleBar and NoBorderAndTitleBar";
        public const string AudioInvalidArgumentException = "Must Provide a value for Audio, valid values are true|on, false|on";
        public const string SendToInvalidArgumentException = "Must Provide a value for ZIndex, valid values are true|front, false|back";
        public const string AspectRatioInvalidArgumentException = "Aspect ration cannot be empty, valid values are true|on, false|off";

        public const string AspectRatioUsageUnsupportedProviderException = "Aspect Ratio is not supported for '{0}' source types";
        public const string AudioUnsupportedProviderException = "Audio is not supported for '{0}' source types";
        public const string InvalidMachineAddress = "Invalid host name";
        public const string InvalidPortNumber = "Invalid port number";
        public const string WallDoesNotExist = "Wall does not exist";
        public const string UnknownCommandProvided = "Unknown command provided";
        public const string UnableToConnectToServer = "Unable to connect to the server, the task was cancelled";
        /// <summary>
        /// Access is Denied Http Status Code; 403
        /// </summary>
        public const string ForbiddenToConnectToServer = "Unable to connect to the server, access denied";
        /// <summary>
        /// The source names IpDecode and Web are written out in the text rather than taken from
        /// ProviderNames, so renaming those constants leaves this message unchanged.
        /// </summary>
        public const string NotSupportedForProvider = "Command Only valid for IpDecode and Web sources";        
        /// <summary>
        /// {0} is the window id with no quotes around it, so 5 gives A window already exists with
        /// the id 5.
        /// </summary>
        public const string WindowAlreadyExistWithId = "A window already exists with the id {0}";

        public const string WindowDoesNotExistWithId = "A window does not exist with the id {0}";

        public const string SourceDoesNotExist = "Source does not exist";

        /// <summary>
        /// With 3 as the argument this renders as Window with Id'3' does not exist, because the
        /// text has no space before the opening quote.
        /// </summary>
        public const string WindowDoesNotExist = "Window with Id'{0}' does not exist";

        /// <summary>
        /// The \n escape puts the offending argument, passed as {0}, on its own line below the
        /// first sentence.
        /// </summary>
        public const string PropertyNotSupported = "The following command argument is not supported\n{0}";

        public const string InvalidSizeOrPosition = "Invalid Size or Position '{0}'";

        public const string InvalidSize = "Invalid Size '{0}'";

        /// <summary>
        /// This text takes two arguments, lower bound then upper bound, so 1 and 100 give Value
        /// provided must be in the range 1 to 100; passing only one argument makes string.Format
        /// throw.
        /// </summary>
        public const string OutOfRange = "Value provided must be in the range {0} to {1}";

        /// <summary>
        /// {0} is the provider name the user typed, and the text points the user to the -providers
        /// switch for the valid names.
        /// </summary>
        public const string UnknownProvider = "Provider '{0}' was not recognised as a valid source provider. Please use the -providers switch to see a list of valid/active source providers";

        /// <summary>
        /// The step values 4 and 2 are fixed literals in the text, so if the cropping step rule
        /// changes this message has to be edited by hand.
        /// </summary>
        public const string InvalidStepSize = "Invalid cropping size. Stream sources have an incremental step limitation of 4 in the horizontal and 2 vertically";

        public const string UnsupportedPropertyBasedOnSqxType = "This type of Ip decode does not support this property";
        public const string PixelFormatInvalid = "Invalid pixel format value, Auto, RGB565, RGB888 or YUY2";
        public const string AuthenticationPairing = "If trying to add a source with authentication, you must specify both Username and Password key pairs.";

        public const string PositiveIntError = "{0} value must be a positive integer.";

        public const string BoolFormatInvalid = "Invalid Boolean format value, true or false";

        public const string StartWallsParameterInvalid = "Invalid -startwalls parameter, either provide no parameter, or =all to start all walls including non-autostart walls";
        /// <summary>
        /// The \" escapes put literal double quotes around the sample, so with Crop as {0} the user
        /// sees 'Crop' must be integer in the format "0,0,0,0".
        /// </summary>
        public const string InvalidRectangleFormat = "'{0}' must be integer in the format \"0,0,0,0\"";
        /// <summary>
        /// This is the three-part form of the message above, used for a colour given as "0,0,0".
        /// </summary>
        public const string InvalidFontColourFormat = "'{0}' must be integer in the format \"0,0,0\"";
        public const string ScaledFormatInvalid = "Invalid Scaled format value, scaled or fixed";

        public const string AlignmentFormatInvalid = "Invalid Alignment string.";

        /// <summary>
        /// The bounds 0 and 255 are part of the text, not placeholders.
        /// </summary>
        public const string ColourRangeError = "Each section of the colour range must between 0 and 255";

        /// <summary>
        /// This text takes three arguments, name then minimum then maximum, so Opacity, 0 and 100
        /// give Opacity integer value must be between 0 and 100.
        /// </summary>
        public const string IntRangeError = "{0} integer value must be between {1} and {2}";
        public const string FontError = "{0} font not found. Use -osdfonts to get a list of supported/installed fonts for this server";
        public const string GetFontsError = "Unknown error - unable to get list of fonts";
        public const string GetVariablesError = "Unknown error - unable to get list of variables";
        public const string OsdModelError = "Unknown error - unable to retrieve the OSD model.";

        /// <summary>
        /// {0} receives the wall's error state text, which is appended after the colon.
        /// </summary>
        public const string WallIsInError = "Wall is in the following error state: {0}";
        public const string WindowIdConversionError = "Window id needs to be a unique positive integer greater or equal to 1.";

        public const string ColouredBorderNotSetError = "Window id does not contain a configured Coloured Border.";

        public const string ColouredBorderError = "Unknown error - unable to retrieve the Coloured Border model.";
        public const string EasingFormatInvalid = "Invalid Easing format value, on or off.";

        public const string TemplatedWindowInvalid = "Operation is invalid for a templated window.";        

        public const string ColourModeFormatInvalid = "Invalid Window Frame Colour Mode format value, default, source or window.";

        /// <summary>
        /// The \" escapes print Window in double quotes, matching the mode value the user typed.
        /// </summary>
        public const string ColourWindowFrameMissing = "Window Frame Colour Mode set to \"Window\" must specify a colour.";
        public const string FrameAndTemplatedWindowInvalid = "Window Frame Colour Mode can not be set to \"Source\" with a templated window.";
        public const string InvalidRgbSource = "Must be an eligible Rgb source. Check that the source is enabled and is not a child source.";


        // Open Banner specific exceptions
        public const string InvalidBannerUri = "Invalid Banner Uri - RSS string not a URL or fails to start with http:// or https://";
        public const string OpenBannerNotFound = "Open Banner region was not found";

        /// <summary>
        /// {0} names which speed is meant, so Scroll gives Invalid Scroll Speed format value, off,
        /// slow, medium or fast.
        /// </summary>
        public const string SpeedFormatInvalid = "Invalid {0} Speed format value, off, slow, medium or fast.";
        public const string RssOptionProvided = "Invalid RSS commands provided for basic text Banner.";
        /// <summary>
        /// This text takes two arguments, field name then character limit, so Title and 50 give
        /// Title is limited to 50 characters.
        /// </summary>
        public const string StringTextLimit = "{0} is limited to {1} characters.";
        public const string FeedTypeFormatInvalid = "Invalid RSS Feed Type format value, brief or full.";
        /// <summary>
        /// The expected shape is hours and minutes separated by a colon, as in 01:30.
        /// </summary>
        public const string TimeFormatInvalid = "Invalid Time Format value, time must be in the form HH:MM.";
        public const string TimeZeroInvalid = "Invalid Time Format, time must be in greater than 1 minute";
        public const string DirectionFormatInvalid = "Invalid Banner flow direction format value, left or right.";

        public const string ValueMissing = "Command value missing.";

        public const string WindowNotACarousel = "Window does not contain a carousel.";
        public const string CarouselAlreadyRunning = "Carousel is already running.";
        public const string CarouselAlreadyStopped = "Carousel is already stopped.";
        public const string CarouselRunningFormat = "Invalid Carousel formatting, must be in \"start\" or \"stop\"";
        public const string InsufficientCarouselSources = "Insufficient sources to start carousel.";

        public const string ToolbarEnabledInvalidArgumentException = "Toolbar enabled cannot be empty, valid values are true|on, false|off";

        public const string RgbInterlacingInvalidArgumentException = "Rgb interlacing cannot be empty, valid values are bob|weave";

        public const string ViewModeInvalidFormat = "Invalid view mode format value. Valid values are: fit, fitV, fitH or zoom";
        public const string ColourDomainInvalidFormat = "Invalid color domain format value. Valid values are: rgb709full, yuv709full, yuv601full, yuv709studio, yuv601studio, rgb709studio, yuv2020full, yuv2020studio, rgb601full, rgb601studio, rgb2020full, rgb2020studio or auto";

        public const string LinkRateInvalidFormat = "Invalid link rate format value. Valid values are: rgbLinkrateRbr, rgbLinkrateHbr or rgbLinkrateHbr2";

        /// <summary>
        /// The \\ escape yields one backslash, so the user sees &lt;domain&gt;\&lt;username&gt;.
        /// </summary>
        public const string InvalidUserNameFormat = "Username must be if the format <domain>\\<username>.";

        /// <summary>
        /// {0} names the kind of asset that was looked up, so font gives The font was not found.
        /// </summary>
        public const string AssetNotFound = "The {0} was not found";
        /// <summary>
        /// {0} names the feature that the server's license or driver does not allow.
        /// </summary>
        public const string UnsupportedDriveAndLicense = "The servers license or driver does not support {0}";

        public const string BannerAlignmentNonStaticBanner = "Cannot set the banner alignment whilst the scroll speed is not set to OFF.";
    }
}
