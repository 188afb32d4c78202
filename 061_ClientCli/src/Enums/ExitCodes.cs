using Client.Cli.Attributes;

namespace Client.Cli.Enums
{
    public enum ExitCodes
    {
        //00-15
        /// <summary>
        /// The success.
        /// </summary>
        [ExitCodeDescription("Success", "The operation completed without error")]
        Success = 0,

        /// <summary>
        /// The unknown error.
        /// </summary>
        [ExitCodeDescription("UnknownError", "An unexpected error occurred, please check the application event log for more information")]
        UnknownError = 1,

        /// <summary>
        /// The unknown command switch.
        /// </summary>
        [ExitCodeDescription("UnknownCommandSwitch", "Unknown command switch provided. Please try again.")]
        UnknownCommandSwitch = 2,

        /// <summary>
        /// The invalid command value.
        /// </summary>
        [ExitCodeDescription("InvalidCommandValue", "Invalid command value provided. Please check the command is valid before attempting this operation again")]
        InvalidCommandValue = 3,

        /// <summary>
        /// The invalid command.
        /// </summary>
        [ExitCodeDescription("InvalidCommand", "An invalid command was encountered, please try again.")]
        InvalidCommand = 4,

        /// <summary>
        /// The access denied.
        /// </summary>
        [ExitCodeDescription("AccessDenied", "Access to this resource has been denied.")]
        AccessDenied = 5,

        /// <summary>
        /// The invalid machine address.
        /// </summary>
        [ExitCodeDescription("InvalidMachineAddress", "The address provided is not valid")]
        InvalidMachineAddress = 6,

        /// <summary>
        /// The invalid authentication credentials.
        /// </summary>
        [ExitCodeDescription("InvalidAuthenticationCredentials", "The credentials provided for authentication are invalid")]
        InvalidAuthenticationCredentials = 7,

        /// <summary>
        /// The no commands.
        /// </summary>
        [ExitCodeDescription("NoCommands", "No Commands were provided")]
        NoCommands = 8,

        /// <summary>
        /// The remote command proxy not supplied.
        /// </summary>
        [ExitCodeDescription("RemoteCommandProxyNotSupplied", "Remove Command Proxy was not supplied")]
        RemoteCommandProxyNotSupplied = 9,

        //16-31

        /// <summary>
        /// The command provider not specified
        /// </summary>
        [ExitCodeDescription("CommandProviderNotSpecified", "A source provider was not found and the executable name does not match to a know mapping for a source provider.")]
        CommandProviderNotSpecified = 16,

        /// <summary>
        /// The windowid required.
        /// </summary>
        [ExitCodeDescription("WindowidRequired", "One of the commands requires a Window Identifier")]
        WindowidRequired = 17,

        /// <summary>
        /// The connection details not supplied.
        /// </summary>
        [ExitCodeDescription("ConnectionDetailsNotSupplied", "Connection Details not supplied")]
        ConnectionDetailsNotSupplied = 18,

        /// <summary>
        /// The authentication failed.
        /// </summary>
        [ExitCodeDescription("AuthenticationFailed", "Failed to authenticate with the credentials provided")]
        AuthenticationFailed = 19,

        /// <summary>
        /// The window does not exist.
        /// </summary>
        [ExitCodeDescription("WindowDoesNotExist", "The Window Id that has been provided does not match a currently active window")]
        WindowDoesNotExist = 20,

        /// <summary>
        /// The un known host.
        /// </summary>
        [ExitCodeDescription("UnKnownHost", "The IP Address or DNS name is invalid")]
        UnKnownHost = 21,

        /// <summary>
        /// The invalid port number.
        /// </summary>
        [ExitCodeDescription("InvalidPortNumber", "The port number cannot be 0 (zero)")]
        InvalidPortNumber = 22,

        /// <summary>
        /// The unable to connect to server.
        /// </summary>
        [ExitCodeDescription("UnableToConnectToServer", "Unable to connect to the server")]
        UnableToConnectToServer = 23,

        /// <summary>
        /// The file not found.
        /// </summary>
        [ExitCodeDescription("FileNotFound", "File not found")]
        FileNotFound = 24,

        /// <summary>
        /// Source failed to open
        /// </summary>
        [ExitCodeDescription("SourceFailedToOpen", "Source failed to open")]
        SourceFailedToOpen = 25,

        //32-62

        /// <summary>
        /// The command failed.
        /// </summary>
        [ExitCodeDescription("CommandFailed", "The command that was issued did not complete without error")]
        CommandFailed = 32,

        /// <summary>
        /// The source is currently open.
        /// </summary>
        [ExitCodeDescription("SourceIsCurrentlyOpen", "The operation performed on the source was terminated because the source is open")]
        SourceIsCurrentlyOpen = 33,

        /// <summary>
        /// The unsupported request for provider
        /// </summary>
        [ExitCodeDescription("UnsupportedRequestForProvider", "The requested operation is not available for the specified provider")]
        UnsupportedRequestForProvider = 34,

        /// <summary>
        /// The can not delete global sources.
        /// </summary>
        [ExitCodeDescription("CannotDeleteGlobalSources", "It is not possible to delete a global media source as it may be used by another wall")]
        CannotDeleteGlobalSources = 35,

        /// <summary>
        /// The power state unsupported.
        /// </summary>
        [ExitCodeDescription("PowerStateUnsupported", "The power state that was requested by the user is not supported")]
        PowerStateUnsupported = 36,

        /// <summary>
        /// The power state command failed.
        /// </summary>
        [ExitCodeDescription("PowerStateCommandFailed", "The requested operation failed")]
        PowerStateCommandFailed = 37,

        /// <summary>
        /// The power state transitioning.
        /// </summary>
        [ExitCodeDescription("PowerStateTransitioning", "The power state is transitioning, you will need to query the power state periodically")]
        PowerStateTransitioning = 38,

        /// <summary>
        /// The power level unsupported.
        /// </summary>
        [ExitCodeDescription("PowerLevelUnsupported", "The power level is unsupported")]
        PowerLevelUnsupported = 39,

        /// <summary>
        /// The source already exists.
        /// </summary>
        [ExitCodeDescription("SourceAlreadyExists", "Source Already exists")]
        SourceAlreadyExists = 40,

        /// <summary>
        /// The alias required.
        /// </summary>
        [ExitCodeDescription("AliasRequired", "The -Alias switch is missing, please add and try again")]
        AliasRequired = 41,

        /// <summary>
        /// The failed to create crop.
        /// </summary>
        [ExitCodeDescription("FailedToCreateCrop", "Failed to create the crop")]
        FailedToCreateCrop = 48,

        /// <summary>
        /// The layout does not exist.
        /// </summary>
        [ExitCodeDescription("LayoutDoesNotExist", "The specified layout does not exist")]
        LayoutDoesNotExist = 49,

        /// <summary>
        /// The failed to save layout.
        /// </summary>
        [ExitCodeDescription("FailedToSaveLayout", "Failed to save the layout")]
        FailedToSaveLayout = 50,

        /// <summary>
        /// The layout already exist.
        /// </summary>
        [ExitCodeDescription("LayoutAlreadyExist", "A layout with the specified name already exists")]
        LayoutAlreadyExist = 51,

        /// <summary>
        /// The wall does not exist.
        /// </summary>
        [ExitCodeDescription("WallDoesNotExist", "Wall does not exist")]
        WallDoesNotExist = 52,

        /// <summary>
        /// The source does not exist
        /// </summary>
        [ExitCodeDescription("SourceDoesNotExist ", "Source Does Not Exist")]
        SourceDoesNotExist = 53,

        /// <summary>
        /// The window already exist
        /// </summary>
        [ExitCodeDescription("WindowAlreadyExist", "Window already exists")]
        WindowAlreadyExist = 54,

        /// <summary>
        /// Invalid position and Size
        /// </summary>
        [ExitCodeDescription("InvalidWindowCoordinates", "Invalid Size or Position")]
        InvalidWindowCoordinates = 55,

        /// <summary>
        /// Unsupported command
        /// </summary>
        [ExitCodeDescription("UnsupportedCommand", "UnsupportedDriveAndLicense command for the license.")]
        UnsupportedCommand = 56,

        /// <summary>
        /// There was an error retrieving the OSD model
        /// </summary>
        [ExitCodeDescription("OsdModelError", "There was an unknown error retrieving the OSD model.")]
        OsdModelError = 57,

        /// <summary>
        /// There was an error retrieving the Coloured Border model
        /// </summary>
        [ExitCodeDescription("ColouredBorderError", "There was an unknown error retrieving the Coloured Border model.")]
        ColouredBorderError = 58,

        /// <summary>
        /// The source is not an Rgb source.
        /// </summary>
        [ExitCodeDescription("InvalidRgbSource", "Source is not a valid Rgb source")]
        InvalidRgbSource = 59,

        /// <summary>
        /// Banner Not Found on Server
        /// </summary>
        [ExitCodeDescription("BannerNotFound", "Banner Not Found.")]
        BannerNotFound = 60,

        [ExitCodeDescription("BannerAlreadyExists", "Banner Already exists")]
        BannerAlreadyExists = 61,

        /// <summary>
        /// Favourite Not found
        /// </summary>
        [ExitCodeDescription("FavouriteNotFound", "Favourite Not Found.")]
        FavouriteNotFound = 62,
    }
}
