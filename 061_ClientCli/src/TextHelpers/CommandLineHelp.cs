/*
 * Holds the help text for the wall command-line client: one header, one footer, and for most
 * switches a one-line summary plus a longer usage block of example command lines. Every member is
 * a public const string, so there are no methods, no shared state and no required call order; the
 * compiler copies each value into any code that references it. The verbatim literals keep their
 * line breaks, spacing and indentation exactly as typed, so the layout of each block in the source
 * is the layout the user reads. Most pairs follow the pattern Name and NameUsage, though a few
 * summaries share a usage block or have none.
 */
using System;

namespace Client.Cli.TextHelpers
{
    /// <summary>
    /// Only holds constants, and const members are implicitly static, so callers read them as
    /// CommandLineHelp.Member without creating an instance. Because const values are inlined at
    /// compile time, code in another assembly that reads them keeps the old text until it is
    /// rebuilt.
    /// </summary>
    public class CommandLineHelp
    {
        #region Header and Footer

        /// <summary>
        /// The verbatim literal begins with a line break right after the opening quote, so the
        /// header starts on a fresh line. It ends with "Options:" and a trailing line break, which
        /// leaves the cursor at the start of a new line for whatever is printed next. Escape
        /// sequences are not processed in verbatim strings, so every backslash here appears in the
        /// output exactly as typed.
        /// </summary>
        public const string HelpHeaderText = @"
WCmd.exe
Executes remote commands against a wall
Target: WCmd.exe  [machine] [credentials] [options]

Machine:
   -machine=<MACHINE:PORT>
   If this is not supplied the default localhost:<blueprint port> is assumed.
   It is also possible to target a wall based on its name rather than its port number using the following convention

   -machine=<MACHINE> -wall=<WALLNAME>

Credentials:
   -username=<DOMAIN\\USERNAME> -password=<PASSWORD>

For specific command queries and example use -help=-<command>

Options:
";

        /// <summary>
        /// Starts with two line breaks, the one after the opening quote and an empty line, so the
        /// footer is set apart from the text printed before it. The closing quote sits on its own
        /// line, so the string also ends with a line break.
        /// </summary>
        public const string HelpFooterText = @"

An example for open window:
Wcmd.exe -machine=demo-machine:8081 -id=1 -provider=Capture -input=1 -window=0,0,1920,1080

For specific command queries and example use -help=-<command>
For general list of examples use -examples
";

        #endregion

        /// <summary>
        /// The short summaries are single-line plain sentences with no embedded line breaks, so
        /// each one fits on the same line as its switch name.
        /// </summary>
        public const string Help = @"Shows this list of available commands";
        /// <summary>
        /// The leading line break after the opening quote makes the usage text start on its own
        /// line; the two lines document -? and -help as equivalent forms and show the -?=-switch
        /// form for help on one switch.
        /// </summary>
        public const string HelpUsage = @"
-? or -help will show you a general list of commands
If you provide the specific command switch like this -?=-providers it will give you specific usage details";

        public const string Examples = @"Shows a list of example commands";
        /// <summary>
        /// Unlike the multi-line usage blocks, this one opens on the same line as its quote, so it
        /// carries no leading line break.
        /// </summary>
        public const string ExamplesUsage = @"-examples will show you a general list of example commands";

        public const string Log = @"Enable logging to file";
        /// <summary>
        /// Another single-line usage text with no leading line break; the help describes -log as
        /// something appended to any other command rather than a command by itself.
        /// </summary>
        public const string LogUsage = @"-log added to the end of any command line string will enable logging to file for this operation.";

        /// <summary>
        /// The text sets the rule that a window id is unique on the wall, which is why the other
        /// window switches in this class take -id to pick their target.
        /// </summary>
        public const string Id = @"Allows you to target a specific window using its unique ID.  Only one window can exist on the wall at any one time with this ID";
        /// <summary>
        /// Shows -id in two roles: together with -provider, -input and -window to open content, and
        /// alone to change properties of an existing window, with one example line each for rotate,
        /// audio, sendto, windowstyle and aspectratio.
        /// </summary>
        public const string IdUsage = @"
Wcmd.exe -machine=demo-machine:8081 -id=<window id>

You will use this with any command that interacts with a window.  An example of its usage could be

Wcmd.exe -id=1 -provider=Capture -input=1 -window=0,0,1920,1080

You can also set various window properties using only the Id, an example of these is shown below


Wcmd.exe -machine=demo-machine:8081 -id=1 -rotate=90
Wcmd.exe -machine=demo-machine:8081 -id=1 -audio=on
Wcmd.exe -machine=demo-machine:8081 -id=1 -sendto=back
Wcmd.exe -machine=demo-machine:8081 -id=1 -windowstyle=borderandtitlebar
Wcmd.exe -machine=demo-machine:8081 -id=1 -aspectratio=false
";

        /// <summary>
        /// StartWall and StopWall take the wall name as the switch value rather than reading it
        /// from -wall.
        /// </summary>
        public const string StartWall = @"Starts the specified wall";
        /// <summary>
        /// Each example keeps the word "Target:" on its own line before the command, a layout that
        /// recurs across many of the usage blocks below.
        /// </summary>
        public const string StartWallUsage = @"
Target:
Wcmd -machine=demo-machine -startwall=blueprint
";

        public const string StopWall = @"Stops the specified wall";
        public const string StopWallUsage = @"
Target:
Wcmd -machine=demo-machine -stopwall=blueprint
";

        /// <summary>
        /// WallState works with or without a value, and the usage block below gives one example of
        /// each.
        /// </summary>
        public const string WallState = @"Gets the current state of the walls";
        /// <summary>
        /// Without a value -wallstate reports every wall; with -wallstate=name it reports just that
        /// wall.
        /// </summary>
        public const string WallStateUsage = @"
If is possible to get the current state of all of the walls or an individual wall by specifying its name

An example of getting all the wall states

Target:
Wcmd -machine=demo-machine -wallstate

An example of getting a specific wall state

Target:
Wcmd -machine=demo-machine -wallstate=blueprint
";

        /// <summary>
        /// Starts every wall on the server, in contrast to StartWall, which targets one wall by
        /// name.
        /// </summary>
        public const string StartAllWall = @"Starts all the walls on the sepecified server";
        /// <summary>
        /// By default -startwalls starts only walls marked AutoStart, while -startwalls=yes starts
        /// all walls regardless of that setting, as the two examples show.
        /// </summary>
        public const string StartAllWallUsage = @"
To start all walls on the server you can use the syntax

Target:
Wcmd -machine=demo-machine -startwalls

By default, this will only start all walls set to AutoStart, if you require it to start all walls regardless of the AutoStart setting

Target:
Wcmd -machine=demo-machine -startwalls=yes
";

        /// <summary>
        /// The stop-all text has no variant with a value; the usage block shows the bare switch
        /// only.
        /// </summary>
        public const string StopAllWall = @"Stops all the walls on the specified server";
        public const string StopAllWallUsage = @"
To stop all walls on the server you can use the syntax

Target:
Wcmd -machine=demo-machine -stopwalls
";

        /// <summary>
        /// No usage constant sits directly beside this summary; PowerLevelUsage further down covers
        /// both the get and the set switch.
        /// </summary>
        public const string GetPowerLevel = @"Gets the power level for the specified wall";

        /// <summary>
        /// Pairs with GetPowerLevel above; both are described by the single usage block that
        /// follows.
        /// </summary>
        public const string SetPowerLevel = @"Sets the power level for the specified wall";
        /// <summary>
        /// Lists four accepted levels, one per line, and notes that the displays and their drivers
        /// must support the setting; the example passes the lower-case value eco.
        /// </summary>
        public const string PowerLevelUsage = @"
Requires that your displays are capable of this configuration setting and the relevant drivers are installed

Target:
Wcmd -machine=demo-machine -wall=blueprint -setpowerlevel=eco

Valid settings are:-
Normal
Eco
Bright
AdvancedEco
";

        /// <summary>
        /// As with the power level, the getter has no usage text of its own and relies on
        /// PowerStateUsage below.
        /// </summary>
        public const string GetPowerState = @"Gets the power state for the specified wall";

        public const string SetPowerState = @"Sets the power state for the specified wall";
        /// <summary>
        /// Documents both directions: -setpowerstate=value to change the state and a bare
        /// -getpowerstate to read it. Besides the three valid settings listed, the text warns that
        /// a read during a change can return 'Transitioning'.
        /// </summary>
        public const string PowerStateUsage = @"
Requires that your displays are capable of this configuration setting and the relevant drivers are installed

Target:
Wcmd -machine=demo-machine -wall=blueprint -setpowerstate=eco

to retrieve the current power state

Wcmd -machine=demo-machine -wall=blueprint -getpowerstate

if the screens are in a transitional state the value returned by the -getpowerstate query can be 'Transitioning'

Valid settings are:-
Mixed
Off
On
";

        /// <summary>
        /// Needs -id to name the window, as the usage line shows.
        /// </summary>
        public const string CloseWindow = @"Closes the specified window";
        /// <summary>
        /// Gives -c as the short form of -closewindow, still combined with -id.
        /// </summary>
        public const string CloseWindowUsage = @"
Target:
Wcmd.exe -machine=demo-machine:8081 -id=1 -closewindow

It is also possible to use the short version of this which is -id=1 -c";

        /// <summary>
        /// Acts on all windows, so unlike CloseWindow its example has no -id.
        /// </summary>
        public const string CloseAllWindows = @"Indicates if all the windows should be closed";
        /// <summary>
        /// The constant name uses the singular Window while its summary is CloseAllWindows; the
        /// text gives -cw as the short form of -closewindows.
        /// </summary>
        public const string CloseAllWindowUsage = @"
Target:
Wcmd.exe -machine=demo-machine:8081 -closewindows

It is also possible to use the short version of this which is -cw";

        /// <summary>
        /// Returns the list of layouts; LayoutsUsage is a single line with no leading line break.
        /// </summary>
        public const string Layouts = @"Gets a list of all layouts available on the server";
        public const string LayoutsUsage = @"Wcmd.exe -machine=demo-machine:8081 -layouts";

        /// <summary>
        /// One switch with two behaviours: with a value it opens that layout, without one it
        /// reports the open layout.
        /// </summary>
        public const string Layout = @"Allows you to open a specified layout file, or returns the currently open layout";
        /// <summary>
        /// In a verbatim string a doubled quote yields one quote character, so the example prints
        /// as -layout="Layout 1" with the quotes that keep the space inside the name.
        /// </summary>
        public const string LayoutUsage = @"
To open a specified layout
Wcmd.exe -machine=demo-machine:8081 -layout=""Layout 1""

or

To return the currently open layout
Wcmd.exe -machine=demo-machine:8081 -layout";

        /// <summary>
        /// Sets the default layout per wall; the usage text says the wall defaults to the local one
        /// when -wall is omitted.
        /// </summary>
        public const string SetDefaultLayout = @"Allows you to set a default layout for a wall";
        /// <summary>
        /// Both the layout name and the wall name use doubled quotes, which print as single quotes
        /// around each value.
        /// </summary>
        public const string SetDefaultLayoutUsage = @"
Sets a default layout on a specific wall - if you don't specify the wall it will default to your Blueprint wall
Wcmd.exe -machine=demo-machine:8081 -setdefaultlayout=""Layout 1"" -wall=""TestWall""";

        /// <summary>
        /// Schedule wraps another command in a one-off task rather than doing anything by itself.
        /// </summary>
        public const string Schedule = @"Creates a scheduled task to execute a specific command, this creates a 'run once' task";
        /// <summary>
        /// The example pairs -schedule with -layout, so the scheduled action is opening that layout
        /// at the given date and time.
        /// </summary>
        public const string ScheduleUsage = @"wcmd –machine=demo-machine:8081 –layout=""my layout"" –schedule=""15/05/2017 09:00:00""";

        /// <summary>
        /// The value is four comma-separated numbers in the order x, y, width, height; for example
        /// -window=100,239,450,500 puts the top-left corner at 100,239 and makes the window 450
        /// wide and 500 high.
        /// </summary>
        public const string Window = @"Sets the size and position of a window the format x, y, width, height should be used (for example: -Window=100,239,450,500). Used with the -ID command switch";
        /// <summary>
        /// The second example, -window=500,500,500,500, moves and resizes an existing window to a
        /// 500 by 500 area with its corner at 500,500.
        /// </summary>
        public const string WindowUsage = @"
Target:
Wcmd.exe -machine=demo-machine:8081 -id=1 -provider=Capture -input=1 -window=0,0,1920,1080

To move or resize a window the following example can be used Wcmd.exe -id=1 -window=500,500,500,500";

        /// <summary>
        /// Provider names the source type; ProviderUsage sends the user to the -providers switch to
        /// list the installed ones.
        /// </summary>
        public const string Provider = @"The name of the provider to target on the server";
        public const string ProviderUsage = @"
Target:
Wcmd.exe -machine=demo-machine:8081 -id=1 -provider=Capture -input=1 -window=0,0,1920,1080

To retrieve a list of all providers please see the -providers command switch for more information";

        /// <summary>
        /// What -input means depends on the provider, as the usage block below explains case by
        /// case.
        /// </summary>
        public const string Input = @"The name of the input to target on the server";
        /// <summary>
        /// Three cases are shown: for Capture the input is a number, for stream or web sources a
        /// friendly name or a URL, and for file-backed sources a friendly name or a file name with
        /// its extension.
        /// </summary>
        public const string InputUsage = @"
To open a Capture source, input is the Capture input number.
Wcmd.exe -machine=demo-machine:8081 -id=1 -provider=Capture -input=1 -window=0,0,1920,1080

or

To open a stream or a web source, input is either the friendly name or the URL of the source.
Wcmd.exe -machine=demo-machine:8081 -id=1 -provider=Web -input=google -window=0,0,1920,1080
Wcmd.exe -machine=demo-machine:8081 -id=1 -provider=Web -input=http://www.goggle.com -window=0,0,1920,1080

or

To open sources backed by real files, input is either the friendly name or the filename of the real file.
Wcmd.exe -machine=demo-machine:8081 -id=1 -provider=Image -input=TestImage -window=0,0,1920,1080
Wcmd.exe -machine=demo-machine:8081 -id=1 -provider=Image -input=TestImage.png -window=0,0,1920,1080";

        /// <summary>
        /// Alias only has meaning together with -addinput, where it gives the new source its
        /// display name.
        /// </summary>
        public const string Alias = @"Alias for a source being added using the -addinput switch";
        public const string AliasUsage = @"Wcmd.exe -machine=demo-machine:8081 -provider=IpDecode -alias=""MyNewCamera"" -addinput=""rtsp://10.0.0.5:553/Camera1?type=h264"" -shared=false -readonly=true";

        /// <summary>
        /// Shared applies to both new sources and banners, deciding between the global content list
        /// and the one wall.
        /// </summary>
        public const string Shared = @"Used in conjunction with the -addinput or -banneradd switch. Used to specify a global or local wall content repository";
        /// <summary>
        /// Per the text, -shared=false keeps the new item on the specified wall and -shared=true
        /// makes it available across walls.
        /// </summary>
        public const string SharedUsage = @"
The following example adds a new source, favourite or banner and sets the shared switch to false which constrains the element to the specified wall
Setting the -shared switch to true would mean that the element is a shared resource across walls

Target:
Wcmd.exe -machine=demo-machine:8081 -provider=IpDecode -alias=""MyNewCamera"" -addinput=""rtsp://10.0.0.5:553/Camera1?type=h264"" -shared=false -readonly=true

or

Wcmd.exe -machine=demo-machine:8081 -banneradd=<banner name> -bannertext=<text> -shared=false";

        /// <summary>
        /// Read-only controls whether the source alias can be edited later, per the summary.
        /// </summary>
        public const string ReadOnly = @"Used in conjunction with the -addinput switch. Used to specify if the source alias is editable";
        /// <summary>
        /// With -readonly=true the text says the alias cannot be edited in the client user
        /// interface.
        /// </summary>
        public const string ReadOnlyUsage = @"
The following example adds a new source and sets the read-only switch to true, this means that the source alias will not be editable in the client UI

Target:
Wcmd.exe -machine=demo-machine:8081 -provider=IpDecode -alias=""MyNewCamera"" -addinput=""rtsp://10.0.0.5:553/Camera1?type=h264"" -shared=false -readonly=true";

        /// <summary>
        /// StreamPassword and StreamUsername both apply only to -addinput and supply stream
        /// credentials.
        /// </summary>
        public const string StreamPassword = @"Used in conjunction with the -addinput switch. Used to specify if the stream source has a password";
        public const string StreamPasswordUsage = @"
The following example adds a new source and sets the password.

Target:
Wcmd.exe -machine=demo-machine:8081 -provider=IpDecode -alias=""MyNewCamera"" -addinput=""rtsp://10.0.0.5:553/Camera1?type=h264"" -shared=false -streampassword=password - streamusername=username";

        /// <summary>
        /// Uses the same example command line as StreamPasswordUsage, which sets both credentials
        /// together.
        /// </summary>
        public const string StreamUsername = @"Used in conjunction with the -addinput switch. Used to specify if the stream source has a username";
        public const string StreamUsernameUsage = @"
The following example adds a new source and sets the username

Target:
Wcmd.exe -machine=demo-machine:8081 -provider=IpDecode -alias=""MyNewCamera"" -addinput=""rtsp://10.0.0.5:553/Camera1?type=h264"" -shared=false -streampassword=password - streamusername=username";

        /// <summary>
        /// Several tags go in one comma-separated value, so -tags="HomeCameras,FrontCameras" adds
        /// two tags.
        /// </summary>
        public const string Tags = @"Used in conjunction with the -addinput switch. Used to add one or multiple tags to the source. To add multiple tags use a comma separated list";
        public const string TagsUsage = @"
The following example adds a new source and sets the list of tags

Target:
Wcmd.exe -machine=demo-machine:8081 -provider=IpDecode -alias=""MyNewCamera"" -addinput=""rtsp://10.0.0.5:553/Camera1?type=h264"" -tags=""HomeCameras,FrontCameras""";

        /// <summary>
        /// Location sets one location tag, in contrast to Tags, which accepts a list.
        /// </summary>
        public const string Location = @"Used in conjunction with the -addinput switch. Used to set the location tag for the source";
        public const string LocationUsage = @"
The following example adds a new source and sets the location tag

Target:
Wcmd.exe -machine=demo-machine:8081 -provider=IpDecode -alias=""MyNewCamera"" -addinput=""rtsp://10.0.0.5:553/Camera1?type=h264"" -location=""London""";

        /// <summary>
        /// Stream status covers only inputs that are currently enabled, according to the summary.
        /// </summary>
        public const string StreamStatus = @"Returns the stream information of an input source that is currently enabled";
        /// <summary>
        /// The separator lines inside this verbatim string keep the eight spaces of source
        /// indentation, so those blank lines carry trailing spaces in the output. A bare -sstat
        /// reports every enabled input, while -input narrows it to one.
        /// </summary>
        public const string StreamStatusUsage = @"The following example returns the stream information of an input source that is currently enabled
        
Wcmd.exe -machine=demo-machine:8081 -input=""2"" -sstat
        
Not specifying the input parameter returns the stream information of all input sources that are currently enabled
        
Wcmd.exe -machine=demo-machine:8081 -sstat";

        /// <summary>
        /// The value picks the direction: true starts streaming and false stops it.
        /// </summary>
        public const string Streaming = @"Either starts or stops streaming an eligible source depending on whether the -streaming switch is set to true/false";
        /// <summary>
        /// Opens on the same line as its quote, so like the other single-line-start blocks it has
        /// no leading line break.
        /// </summary>
        public const string StreamingUsage = @"The following example sets an eligible source to start streaming

Target:
Wcmd.exe -machine=demo-machine:8081 -input=""2"" -streaming=true";

        /// <summary>
        /// The summary limits adding sources to the Web and IpDecode providers.
        /// </summary>
        public const string AddInput = @"Adds a new source. Currently only available for Web and IpDecode sources.";
        /// <summary>
        /// States the defaults when -shared and -readonly are omitted: the source goes to the
        /// global list and stays editable.
        /// </summary>
        public const string AddInputUsage = @"
The following example adds a new source to the target wall

The default operation for this command (if the -shared and -readonly switches are not used) is to add the source to the global list of sources (-shared=true) and set the editability of the source to true (-readonly=false)

Target:
Wcmd.exe -machine=demo-machine:8081 -provider=IpDecode -alias=""MyNewCamera"" -addinput=""rtsp://10.0.0.5:553/Camera1?type=h264"" -shared=false -readonly=true";

        /// <summary>
        /// Deletion is also limited to Web and IpDecode, and the value is the source name to
        /// remove.
        /// </summary>
        public const string DeleteInput = @"Deletes an existing source. Currently only available for Web and IpDecode sources.";
        public const string DeleteInputUsage = @"
Target:
Wcmd.exe -machine=demo-machine:8081 -provider=IpDecode -deleteinput=""Camera1""";

        /// <summary>
        /// Machine is the server address switch; HelpHeaderText gives the default used when it is
        /// absent.
        /// </summary>
        public const string Machine = @"Specifies the machine to connect to that will process the command line";
        /// <summary>
        /// The value is a DNS name or an IP address followed by a colon and a port number.
        /// </summary>
        public const string MachineUsage = @"
To allow you to target different machines or walls the -machine switch allows you to specify a machine by its DNS or ip-address and port number
For example:

Wcmd.exe -machine=demo-machine:8081

or

Wcmd.exe -machine=10.20.0.165:58821";

        /// <summary>
        /// A flag with no value; the usage text gives plain http as the default when it is absent.
        /// </summary>
        public const string UseHttps = @"Indicates the request should use the https protocol";
        public const string UseHttpsUsage = @"
Setting the -https flag indicates that the connection should be made using the https protocol. If not supplied the default is http";

        /// <summary>
        /// The user name is expected in DOMAIN\USERNAME form, as the header text also shows.
        /// </summary>
        public const string UserName = @"Specifies the fully qualified username for authentication to the server";
        /// <summary>
        /// A single backslash inside a verbatim string is printed as one character, so the example
        /// shows MyDomain\MyUserName.
        /// </summary>
        public const string UserNameUsage = @"
Only used when attempting to authenticate to the server

Target:
Wcmd.exe -machine=demo-machine:8081 -username=""MyDomain\MyUserName"" -password=""MyPassword1234""";

        public const string Password = @"Specifies password to use when logging on to the server";
        /// <summary>
        /// The usage text warns that the password is typed in clear on the command line.
        /// </summary>
        public const string PasswordUsage = @"
Only used when attempting to authenticate to the server. Please note that the password will not be masked at the point of entry.

Target:
Wcmd.exe -machine=demo-machine:8081 -username=""MyDomain\MyUserName"" -password=""MyPassword1234""";

        /// <summary>
        /// License output is described as XML containing the serial number and licence type.
        /// </summary>
        public const string License = @"Returns the license serial number and type in xml format";
        public const string LicenseUsage = @"
Returns an XML string which represents the licence type that is implemented on the server

Target:
Wcmd.exe -machine=demo-machine:8081 -license";

        /// <summary>
        /// Plain, non-verbatim literal; it holds no escapes, so it prints the same either way.
        /// </summary>
        public const string SaveLayout = "Allows you to save the current wall view as a layout";
        /// <summary>
        /// The layout name given to -savelayout is the name later used with -layout to open it.
        /// </summary>
        public const string SaveLayoutUsage = @"
Saves the current wall view as a layout which can be recalled at a later date

Target:
Wcmd.exe -machine=demo-machine:8081 -savelayout=""MyNewLayout""";

        public const string DeleteLayout = "Allows you to delete a specified layout file";
        /// <summary>
        /// The text stresses that deleting a layout asks for no confirmation.
        /// </summary>
        public const string DeleteLayoutUsage = @"
Deletes unwanted layouts from the server, you are not prompted for confirmation for this operation

Target:
Wcmd.exe -machine=demo-machine:8081 -deletelayout=""MyNewLayout""";

        /// <summary>
        /// OpenWindows lists the windows currently shown, which gives the ids used by the -id
        /// switch.
        /// </summary>
        public const string OpenWindows = @"Displays a list of all open windows";
        public const string OpenWindowsUsage = @"
Displays a list of all the windows that are currently open on the wall

Target:
Wcmd.exe -machine=demo-machine:8081 -openwindows";

        /// <summary>
        /// Providers lists the installed providers, the valid values for -provider.
        /// </summary>
        public const string Providers = @"Displays a list of the installed providers";
        public const string ProvidersUsage = @"
Displays a list of all the installed providers

Target:
Wcmd.exe -machine=demo-machine:8081 -providers";

        /// <summary>
        /// Inputs lists what the connected wall can show, the candidate values for -input.
        /// </summary>
        public const string Inputs = @"Returns a list of all available inputs";
        public const string InputsUsage = @"
Displays a list of the inputs which are currently available for the wall that you are connecting to

Target:
Wcmd.exe -machine=demo-machine:8081 -inputs";

        /// <summary>
        /// ExitCodes lists the codes the client returns; Echo below prints the code for one run.
        /// </summary>
        public const string ExitCodes = @"Displays a list of all known exit codes";
        /// <summary>
        /// The %errorlevel% and IF %ERRORLEVEL% EQU 0 lines are Windows command shell syntax;
        /// percent signs mean nothing in a C# string, so they print as written.
        /// </summary>
        public const string ExitCodesUsage = @"
Displays a list of exit codes which indicate the success or error state of the operation being executed

Wcmd.exe -machine=demo-machine:8081 -exitcodes

To test for the exit code you can use

echo %errorlevel%

on the command line

To use this in a batch statement you can use

IF %ERRORLEVEL% EQU 0 GOTO NextLabel";

        /// <summary>
        /// Two named values switch the title bar on or off; when the switch is omitted the summary
        /// says the bar is hidden.
        /// </summary>
        public const string WindowStyle = @"Sets the window title bar style. Use BorderAndTitleBar to show the title bar and NoBorderAndTitleBar to hide it, the default hides the title bar";
        /// <summary>
        /// Shows the style applied both while creating a window and on an existing window through
        /// -id alone.
        /// </summary>
        public const string WindowStyleUsage = @"
Displays the window title bar, this can be used when the window is created for example:

Wcmd.exe -machine=demo-machine:8081 -id=1 -provider=Capture -input=1 -window=0,0,1920,1080 -windowstyle=BorderAndTitleBar

or it can be used with windows already displayed on the wall for example:

Wcmd.exe -machine=demo-machine:8081 -id=1 -windowstyle=BorderAndTitleBar

or

Wcmd.exe -machine=demo-machine:8081 -id=1 -windowstyle=NoBorderAndTitleBar
";

        /// <summary>
        /// Only the four right angles are accepted, as the summary states.
        /// </summary>
        public const string Rotation = @"Sets the rotation of a Capture source. Valid values are 0, 90, 180, 270";
        /// <summary>
        /// Lists two limits, no free rotation and no rotation inside template cells, before the
        /// examples.
        /// </summary>
        public const string RotationUsage = @"
Sets the angle of rotation for the source in the window. Angles that are valid are: 0, 90, 180, 270.
- Free rotation is not currently supported.
- Rotation of sources inside template cells is not currently supported.

Example Usage:

Wcmd.exe -machine=demo-machine:8081 -id=1 -provider=Capture -input=1 -window=0,0,1920,1080 -rotate=90

or it can be used with windows already displayed on the wall for example:

Wcmd.exe -machine=demo-machine:8081 -id=1 -rotate=90
";

        /// <summary>
        /// Audio takes paired synonyms, so true and on mean the same, as do false and off.
        /// </summary>
        public const string Audio = @"Enables or Disables audio for selected input";
        /// <summary>
        /// The vertical bar in "true|on" is literal text separating synonyms and is not part of any
        /// value.
        /// </summary>
        public const string AudioUsage = @"
Switches on/off the audio of the source currently shown in the window. Setting the audio state of a source in a template cell is not currently supported.

Valid values are true|on or false|off

Example Usage:

Wcmd.exe -machine=demo-machine:8081 -id=1 -provider=Capture -input=1 -window=0,0,1920,1080 -audio=true
Wcmd.exe -machine=demo-machine:8081 -id=1 -provider=Capture -input=1 -window=0,0,1920,1080 -audio=on

or it can be used with windows already displayed on the wall for example:

Wcmd.exe -machine=demo-machine:8081 -id=1 -audio=false
Wcmd.exe -machine=demo-machine:8081 -id=1 -audio=off
";

        /// <summary>
        /// Front and back set the z-order; SendToUsage adds true and false as synonyms.
        /// </summary>
        public const string SendTo = @"Sends the specified window to the back or to the front, valid values are front | back";
        /// <summary>
        /// Per the text, true equals front and false equals back, and each form is shown for new
        /// and existing windows.
        /// </summary>
        public const string SendToUsage = @"
Allows the user to alter the z-index of the window on the wall
Valid values are true|front or false|back

Example Usage:

Wcmd.exe -machine=demo-machine:8081 -id=1 -provider=Capture -input=1 -window=0,0,1920,1080 -sendto=true
Wcmd.exe -machine=demo-machine:8081 -id=1 -provider=Capture -input=1 -window=0,0,1920,1080 -sendto=front

or it can be used with windows already displayed on the wall for example:

Wcmd.exe -machine=demo-machine:8081 -id=1 -sendto=false
Wcmd.exe -machine=demo-machine:8081 -id=1 -sendto=back
";

        /// <summary>
        /// Applies to IpDecode, Capture and Video sources, with a plain true or false value.
        /// </summary>
        public const string AspectRatio = @"Sets the aspect ration of IpDecode, Capture and Video Sources. Valid values are true | false";
        /// <summary>
        /// Adds that sources inside window templates are not supported, then shows both values on
        /// new and existing windows.
        /// </summary>
        public const string AspectRatioUsage = @"
Allows the user to set the aspect ratio of the source in the window.
This is not currently supported for sources inside of window templates
Valid values are true|false

Example Usage:

Wcmd.exe -machine=demo-machine:8081 -id=1 -provider=Capture -input=1 -window=0,0,1920,1080 -aspectratio=true
Wcmd.exe -machine=demo-machine:8081 -id=1 -provider=Capture -input=1 -window=0,0,1920,1080 -aspectratio=false

or it can be used with windows already displayed on the wall for example:

Wcmd.exe -machine=demo-machine:8081 -id=1 -aspectratio=true
Wcmd.exe -machine=demo-machine:8081 -id=1 -aspectratio=false
";

        /// <summary>
        /// Echo is appended as a flag to another command, as the example with -aspectratio shows.
        /// </summary>
        public const string Echo = @"Returns the exit code to the console window for the command line request that was executed";
        public const string EchoUsage = @"
Target:
Wcmd.exe -machine=demo-machine:8081 -id=1 -aspectratio=true -echo
";

        /// <summary>
        /// ServerPort overrides the port used to reach the desktop server; the example number is
        /// just a sample port.
        /// </summary>
        public const string ServerPort = @"User to specify a custom port number which should be used to communicate with the desktop server";
        public const string ServerPortUsage = @"
Target:
Wcmd.exe -machine=demo-machine:8081 -serverport=22991 -id=1 -aspectratio=true
";

        /// <summary>
        /// Wall selects a wall by name, which spares the user from knowing its port.
        /// </summary>
        public const string Wall = @"Used to target a wall by name instead of using the wall port number";
        /// <summary>
        /// Per the text, when -wall is given the port found for that wall name replaces any port
        /// written in -machine.
        /// </summary>
        public const string WallUsage = @"
This has been added so that users are not required to know about the random port numbers for direct connection to a wall, they can still be specified if required but not used in conjunction with the
-wall=<wallname> switch as the value returned by the wall name will override anything provided by the user as part of the -machine=<server>:<port> command.

Target:
Wcmd.exe -machine=demo-machine -wall=blueprint -layouts
";
        
        /// <summary>
        /// CreateCrop needs a source size as well, which SourceSize below supplies.
        /// </summary>
        public const string CreateCrop = @"Creates a crop of the specified input ";
        /// <summary>
        /// The crop is x,y,width,height inside a source of width,height;
        /// -createcrop=100,100,300,300 with -sourcesize=1920,1080 describes a 300 by 300 area whose
        /// corner is 100,100 in a 1920 by 1080 source.
        /// </summary>
        public const string CreateCropUsage = @"
Create a crop using an existing source


Target:
-createcrop=x,y,width,height
-sourcesize=width,height

wcmd.exe -machine=demo-machine:8081 -provider=Capture -input=1 -alias=""MyNewCrop_1"" -createcrop=100,100,300,300 -sourcesize=1920,1080";

        /// <summary>
        /// Has no usage constant of its own; CreateCropUsage shows how it is written.
        /// </summary>
        public const string SourceSize = @"Sets the source size, used in conjunction with -createCrop";

        /// <summary>
        /// Refresh is a whole number of seconds, so -refresh=5 reloads the page every five seconds.
        /// </summary>
        public const string Refresh = @"Can be used in conjunction with the web provider. Will refresh the web page at the specified interval in seconds ";
        public const string RefreshUsage = @"
Target:
-refresh=<seconds>

wcmd.exe -machine=demo-machine:8081 -id=1 -provider=Web -input=""Google"" -window=0,0,1920,1080 -refresh=5

or it can be used with windows already displayed on the wall for example:

Wcmd.exe -machine=demo-machine:8081 -id=1 -refresh=5
";

        /// <summary>
        /// Vertical scroll is measured in pixels; -vscroll=2000 starts the view 2000 pixels down
        /// the page.
        /// </summary>
        public const string VScroll = @"Can be used in conjunction with the web and Pdf providers. Specifies a vertical scroll offset within the web page or Pdf specified in pixels";
        public const string VScrollUsage = @"
Target:
-vscroll=<pixels>

Wcmd.exe -machine=demo-machine:8081 -id=1 -provider=Web -input=""Google"" -window=0,0,1920,1080 -vscroll=2000

or it can be used with windows already displayed on the wall for example:

Wcmd.exe -machine=demo-machine:8081 -id=1 -vscroll=2000
";

        /// <summary>
        /// Horizontal scroll mirrors VScroll, measured in pixels across the page.
        /// </summary>
        public const string HScroll = @"Can be used in conjunction with the web and Pdf providers. Specifies a horizontal scroll offset within the web page or Pdf specified in pixels";
        public const string HScrollUsage = @"
Target:
-hscroll=<pixels>

Wcmd.exe -machine=demo-machine:8081 -id=1 -provider=Web -input=""Google"" -window=0,0,1920,1080 -hscroll=1000

or it can be used with windows already displayed on the wall for example:

Wcmd.exe -machine=demo-machine:8081 -id=1 -hscroll=1000
";

        /// <summary>
        /// Zoom is a percentage, and the usage text bounds it to between 25 and 500.
        /// </summary>
        public const string Zoom = @"Can be used in conjunction with the web and Pdf providers. Specifies a zoom as a percentage";
        /// <summary>
        /// With those bounds, -zoom=150 shows the page at one and a half times its normal size.
        /// </summary>
        public const string ZoomUsage = @"
Target:
-zoom=<percentage>

Minimum zoom is 25%
Maximum zoom is 500%

Wcmd.exe -machine=demo-machine:8081 -id=1 -provider=Web -input=""Google"" -window=0,0,1920,1080 -zoom=150

or it can be used with windows already displayed on the wall for example:

Wcmd.exe -machine=demo-machine:8081 -id=1 -zoom=150
";

        /// <summary>
        /// Jitter is in milliseconds, so -jitter=1000 asks for a one-second buffer on an IpDecode
        /// source.
        /// </summary>
        public const string Jitter = @"Can be used in conjunction with the IpDecode. Specifies a RTSP jitter buffer duration in milliseconds";
        public const string JitterUsage = @"
Target:
-jitter=<milliseconds>

Wcmd.exe -machine=demo-machine:8081 -id=1 -jitter=1000";

        /// <summary>
        /// The cache value is also milliseconds and works on decoded video rather than on the
        /// incoming stream.
        /// </summary>
        public const string Cache = @"Can be used in conjunction with the IpDecode. Specifies a decoded video cache duration in milliseconds";
        public const string CacheUsage = @"
Target:
-cache=<milliseconds>

Wcmd.exe -machine=demo-machine:8081 -id=1 -cache=1000";

        /// <summary>
        /// Lists four pixel formats, with Auto as one of them.
        /// </summary>
        public const string PixelFormat = @"Can be used in conjunction with the Capture decode. Specifies a pixel format for the Capture source : Auto, RGB565, RGB888 or YUY2"; 
        public const string PixelFormatUsage = @"
Target:
-pixelformat=<foramt>

Auto, RGB565, RGB888 or YUY2

Wcmd.exe -machine=demo-machine:8081 -id=1 -pixelformat=yuy2";

        /// <summary>
        /// Four view modes apply to the Pdf provider, and -viewmode=zoom is the example.
        /// </summary>
        public const string ViewMode = @"Can be used in conjunction with the Pdf provider. Specifies a view mode for the Pdf source : fit, fitV, fitH or zoom"; 
        public const string ViewModeUsage = @"
Target:
-viewmode=<mode>

fit, fitV, fitH or zoom

Wcmd.exe -machine=demo-machine:8081 -id=1 -viewmode=zoom";

        /// <summary>
        /// PageNumber picks the page shown; the example shows page 10.
        /// </summary>
        public const string PageNumber = @"Can be used in conjunction with the Pdf provider. Specifies which page to display.";
        public const string PageNumberUsage = @"
Target:
Wcmd.exe -machine=demo-machine:8081 -id=1 -pagenumber=10";
        
        /// <summary>
        /// Toolbar accepts the same on/off synonyms as Audio.
        /// </summary>
        public const string Toolbar = @"Can be used in conjunction with the Pdf provider. Specifies whether the toolbar is enabled, valid values are true|on, false|off";
        public const string ToolbarUsage = @"
Target:
Wcmd.exe -machine=demo-machine:8081 -id=1 -toolbar=on";

        /// <summary>
        /// Interlacing for Rgb sources accepts two values, bob and weave.
        /// </summary>
        public const string Interlacing = "Can be used in conjunction with the Rgb provider. Specifies the interlacing status for the Rgb source, valid values are bob|weave";
		public const string InterlacingUsage = @"
Target:
Wcmd.exe -machine=demo-machine:8081 -id=1 -interlacing=weave";

		/// <summary>
		/// The long summary lists every colour domain value and notes that the change also reaches
		/// every instance of the same Rgb source on the wall.
		/// </summary>
		public const string ColourDomain = "Can be used in conjunction with the Rgb provider. Specifies the colour domain for the Rgb source. Setting this property will update it for the original Rgb Source and any instances of it on your wall. Valid values are rgb709full, yuv709full, yuv601full, yuv709studio, yuv601studio, rgb709studio, yuv2020full, yuv2020studio, rgb601full, rgb601studio, rgb2020full, rgb2020studio or auto";
		public const string ColourDomainUsage = @"
Target:
Wcmd.exe -machine=demo-machine:8081 -id=1 -colourdomain=rgb709studio";

		/// <summary>
		/// Link rate takes one of three named rates and, like the other Rgb settings, updates the
		/// original source and its instances.
		/// </summary>
		public const string LinkRate = "Can be used in conjunction with the Rgb provider. Specifies the link rate for the Rgb source. Setting this property will update it for the original Rgb Source and any instances of it on your wall. Valid values are rgbLinkrateRbr, rgbLinkrateHbr or rgbLinkrateHbr2";
		public const string LinkRateUsage = @"
Target:
Wcmd.exe -machine=demo-machine:8081 -id=1 -linkrate=rgbLinkrateRbr";

		/// <summary>
		/// Equalisation, brightness, contrast, hue and saturation summaries give no range, so the
		/// examples are the only hint at their values.
		/// </summary>
		public const string Equalisation = "Can be used in conjunction with the Rgb provider. Specifies the equalisation for the Rgb source. Setting this property will update it for the original Rgb Source and any instances of it on your wall.";
		public const string EqualisationUsage = @"
Target:
Wcmd.exe -machine=demo-machine:8081 -id=1 -equalisation=100";

		public const string Brightness = "Can be used in conjunction with the Rgb provider. Specifies the brightness for the Rgb source. Setting this property will update it for the original Rgb Source and any instances of it on your wall.";
		public const string BrightnessUsage = @"
Target:
Wcmd.exe -machine=demo-machine:8081 -id=1 -brightness=30";

		public const string Contrast = "Can be used in conjunction with the Rgb provider. Specifies the contrast for the Rgb source. Setting this property will update it for the original Rgb Source and any instances of it on your wall.";
		public const string ContrastUsage = @"
Target:
Wcmd.exe -machine=demo-machine:8081 -id=1 -contrast=128";

		public const string Hue = "Can be used in conjunction with the Rgb provider. Specifies the hue for the Rgb source. Setting this property will update it for the original Rgb Source and any instances of it on your wall.";
		public const string HueUsage = @"
Target:
Wcmd.exe -machine=demo-machine:8081 -id=1 -hue=128";

		public const string Saturation = "Can be used in conjunction with the Rgb provider. Specifies the saturation for the Rgb source. Setting this property will update it for the original Rgb Source and any instances of it on your wall.";
		public const string SaturationUsage = @"
Target:
Wcmd.exe -machine=demo-machine:8081 -id=1 -saturation=128";

		/// <summary>
		/// A regular literal, so the backslash-quote sequences become plain quote characters, and
		/// the default reads "0,0,0,0" with its quotes. The order is left, top, right, bottom, so
		/// 10,10,20,20 gives 10 on the left and top and 20 on the right and bottom.
		/// </summary>
		public const string OsdMargins = "Sets the margins around the OSD draw area, in the format left, top, right, bottom side.  Used as part of the definition of an OSD, default \"0,0,0,0\".";
		public const string OsdMarginsUsage = @"
Target:
Wcmd -machine=demo-machine -id=1 -osdtext=<text> -osdmargins=10,10,20,20";

		/// <summary>
		/// Horizontal alignment accepts left, center or right and defaults to left.
		/// </summary>
		public const string OsdHAlignment = "Sets the OSD content Horizontal alignment, in the format left, center or right.  Used as part of the definition of an OSD, default \"left\".";
		public const string OsdHAlignmentUsage = @"
Target:
Wcmd -machine=demo-machine -id=1 -osdtext=<text> -osdhalignment=left";

		/// <summary>
		/// Vertical alignment accepts top, center or bottom and defaults to top.
		/// </summary>
		public const string OsdVAlignment = "Sets the OSD content Vertical alignment, in the format top, center or bottom.  Used as part of the definition of an OSD, default \"top\".";
		public const string OsdVAlignmentUsage = @"
Target:
Wcmd -machine=demo-machine -id=1 -osdtext=<text> -osdvalignment=top";

		/// <summary>
		/// Scaled makes OSD content grow with the window; fixed, the default, keeps one size.
		/// </summary>
		public const string OsdScaled = "Sets the OSD content to scale with window size or be fixed sized using \"scaled\" or \"fixed\".  Used as part of the definition of an OSD, default \"fixed\".";
		public const string OsdScaledUsage = @"
Target:
Wcmd -machine=demo-machine -id=1 -osdtext=<text> -osdscaled=fixed";

		/// <summary>
		/// A transparent background stops the background colour below from showing.
		/// </summary>
		public const string OsdBackgroundTrans = "Sets the OSD content's background to be transparent, \"true\" or \"false\".  Used as part of the definition of an OSD, default \"false\".";
		public const string OsdBackgroundTransUsage = @"
Target:
Wcmd -machine=demo-machine -id=1 -osdtext=<text> -osdbtransparent=true";

		/// <summary>
		/// The colour is alpha,red,green,blue in 0-255, so the default 255,0,0,0 is fully opaque
		/// black.
		/// </summary>
		public const string OsdBackgroundColour = "Sets the OSD content's background colour, in the format \"alpha,red,green,blue\" in the range 0-255.  Used as part of the definition of an OSD, default \"255,0,0,0\".";
		public const string OsdBackgroundColourUsage = @"
Target:
Wcmd -machine=demo-machine -id=1 -osdtext=<text> - osdbcolour=255,0,0,0";

		/// <summary>
		/// Text wrapping is on by default, unlike the bold, italic and underline styles that
		/// follow.
		/// </summary>
		public const string OsdTextWrap = "Sets the OSD text wrapping, \"true\" or \"false\".  Used as part of the definition of an OSD, default \"true\".";
		public const string OsdTextWrapUsage = @"
Target:
Wcmd -machine=demo-machine -id=1 -osdtext=<text> -osdtextwrapping=true";

		/// <summary>
		/// Bold, italic and underlined each take true or false and default to false.
		/// </summary>
		public const string OsdBold = "Sets the OSD text to be Bold, \"true\" or \"false\".  Used as part of the definition of an OSD, default \"false\".";
		public const string OsdBoldUsage = @"
Target:
Wcmd -machine=demo-machine -id=1 -osdtext=<text> -osdtextbold=true";

		public const string OsdItalic = "Sets the OSD text to be Italic, \"true\" or \"false\".  Used as part of the definition of an OSD, default \"false\".";
		public const string OsdItalicUsage = @"
Target:
Wcmd -machine=demo-machine -id=1 -osdtext=<text> -osdtextitalic=true";

		public const string OsdUnderlined = "Sets the OSD text to be Underlined, \"true\" or \"false\".  Used as part of the definition of an OSD, default \"false\".";
		public const string OsdUnderlinedUsage = @"
Target:
Wcmd -machine=demo-machine -id=1 -osdtext=<text> -osdtextunderlined=true";

		/// <summary>
		/// Font colour has three parts, red,green,blue, with no alpha, unlike the four-part
		/// background colour; 255,255,255 in the example is white.
		/// </summary>
		public const string OsdFontColour = "Sets the OSD content's Font colour, in the format \"red,green,blue\" in the range 0-255.  Used as part of the definition of an OSD, default \"255,79,79\".";
		public const string OsdFontColourUsage = @"
Target:
Wcmd -machine=demo-machine -id=1 -osdtext=<text> -osdfontcolour=255,255,255";

		/// <summary>
		/// Font size must be between 1 and 1000 and defaults to 36.
		/// </summary>
		public const string OsdFontSize = "Sets the OSD's Font size, in the range 1-1000.  Used as part of the definition of an OSD, default \"36\".";
		public const string OsdFontSizeUsage = @"
Target:
Wcmd -machine=demo-machine -id=1 -osdtext=<text> -osdfontsize=48";

		/// <summary>
		/// The font must be installed; the summary names a default and a fallback to the first font
		/// found alphabetically.
		/// </summary>
		public const string OsdFont = "Sets the OSD's Font using the name of an installed font.  Used as part of the definition of an OSD, default \"Consolas\" or \"<first alphabetical found font>\".";
		public const string OsdFontUsage = @"
Target:
Wcmd -machine=demo-machine -id=1 -osdtext=<text> -osdfont=arial";

		/// <summary>
		/// RemoveOsd needs only -id, with none of the OSD definition switches.
		/// </summary>
		public const string OsdRemove = "Removes OSD for the given window.";
		public const string OsdRemoveUsage = @"
Target:
Wcmd -machine=demo-machine -id=1 -removeosd";

		/// <summary>
		/// The matching usage constant is OsdFontUsages in the plural, which is separate from
		/// OsdFontUsage for the -osdfont switch above.
		/// </summary>
		public const string OsdFonts = "Get a list of the fonts supported by the wall.";
		public const string OsdFontUsages = @"
Target:
Wcmd -machine=demo-machine -osdfonts";

		/// <summary>
		/// Its usage block is likewise named OsdVariablesUsages in the plural.
		/// </summary>
		public const string OsdVariables = "Get a list of the OSD variable placeholders.";
		public const string OsdVariablesUsages = @"
Target:
Wcmd -machine=demo-machine -osdvariables";

		/// <summary>
		/// The matching usage block is OsdTextUsage, not OsdBTextUsage; the summary makes -osdtext
		/// required on every OSD call.
		/// </summary>
		public const string OsdBText = "Sets the OSD text content, required for all OSD calls.";
		/// <summary>
		/// The second example combines every OSD definition switch in one command, which shows how
		/// they fit together with -osdtext.
		/// </summary>
		public const string OsdTextUsage = @"
Target:
Wcmd -machine=demo-machine -id=1 -osdtext=<text>

or

Wcmd -machine=demo-machine -id=1 -osdtext=<text> -osdtextwrapping=true -osdtextbold=true -osdtextitalic=true -osdtextunderlined=true -osdfontcolour=255,0,0 -osdfontsize=48 -osdfont=arial -osdbtransparent=false -osdbcolour=255,0,0,0 -osdscaled=fixed -osdvalignment=top -osdhalignment=left -osdmargins=10,10,20,20";

		/// <summary>
		/// RemoveBorder, like RemoveOsd, needs only the window id.
		/// </summary>
		public const string BorderRemove = "Removes Coloured Border for the given window.";
		public const string BorderRemoveUsage = @"
Target:
Wcmd -machine=demo-machine -id=1 -removeborder";

		public const string BorderStatus = "Display the Coloured Border information for the given window.";
		public const string BorderStatusUsage = @"
Target:
Wcmd -machine=demo-machine -id=1 -borderstatus";

		/// <summary>
		/// -border applies default or previously applied settings, and any border switches given
		/// with it override those.
		/// </summary>
		public const string Border = "Apply the Coloured Border for the given window, using the default or already apply information and any overrides.";
		public const string BorderUsage = @"
Target, apply default options:
Wcmd -machine=demo-machine -id=1 -border

or  with overrides

Wcmd -machine=demo-machine -id=1 -border -bordercolour=128,255,79,79 -bordercolouralt=0,0,0,0 -borderthickness=10,10,20,20 -borderflash=Fast -bordereasing=Off -borderscaling=Scaled";

		/// <summary>
		/// The default 128,255,79,79 uses alpha 128 out of 255, which gives a border at about half
		/// opacity.
		/// </summary>
		public const string BorderColour = "Sets the Coloured Border colour, in the format \"alpha,red,green,blue\" in the range 0-255. Used as part of the definition of a Coloured Border, default \"128,255,79,79\".";
		public const string BorderColourUsage = @"
Target:
Wcmd -machine=demo-machine -id=1 -border -bordercolour=255,0,0,0";

		/// <summary>
		/// The alternative colour appears only while the border is flashing, alternating with the
		/// main colour.
		/// </summary>
		public const string BorderAltColour = "Sets the Coloured Border alternative colour used whilst flashing enabled, in the format \"alpha,red,green,blue\" in the range 0-255. Used as part of the definition of a Coloured Border, default \"0,255,255,255\".";
		public const string BorderAltColourUsage = @"
Target:
Wcmd -machine=demo-machine -id=1 -border -bordercolouralt=255,0,0,0";

		/// <summary>
		/// Thickness uses the same left, top, right, bottom order as OsdMargins, with 30 on every
		/// side by default.
		/// </summary>
		public const string BorderThickness = "Sets the border thickness for the Coloured Border, in the format left, top, right, bottom side. Used as part of the definition of a Coloured Border, default \"30,30,30,30\".";
		public const string BorderThicknessUsage = @"
Target:
Wcmd -machine=demo-machine -id=1 -border -borderthickness=10,10,20,20";

		/// <summary>
		/// Flash speed has four steps, with Off as the default, so the alternative colour is not
		/// used unless this is changed.
		/// </summary>
		public const string BorderFlashSpeed = "Sets the flashing speed for the Coloured Border, using \"Off\", \"Slow\", \"Medium\" or \"Fast\". Used as part of the definition of a Coloured Border, default \"Off\".";
		public const string BorderFlashSpeedUsage = @"
Target:
Wcmd -machine=demo-machine -id=1 -border -borderflash=Slow";

		/// <summary>
		/// Easing accepts Off or False and On or True as synonyms, and it only matters while
		/// flashing.
		/// </summary>
		public const string BorderEasing = "Sets the Easing for the Coloured Border whilst flashing, using \"Off\"|\"False\" or \"On\"|\"True\". Used as part of the definition of a Coloured Border, default \"Off\".";
		public const string BorderEasingUsage = @"
Target:
Wcmd -machine=demo-machine -id=1 -border -bordereasing=On";

		/// <summary>
		/// Scaling uses the same scaled and fixed values as OsdScaled, with fixed as the default.
		/// </summary>
		public const string BorderScaling = "Sets the Coloured Border thickness to scale with window size or be fixed sized using \"scaled\" or \"fixed\". Used as part of the definition of a Coloured Border, default \"fixed\".";
		public const string BorderScalingUsage = @"
Target:
Wcmd -machine=demo-machine -id=1 -border -borderscaling=Fixed";

		public const string WindowFrameStatus = "Display the Window Frame information for the given window.";
		public const string WindowFrameStatusUsage = @"
Target:
Wcmd -machine=demo-machine -id=1 -windowframestatus";

		/// <summary>
		/// Three colour modes are offered; only the window mode makes use of WindowFrameColour.
		/// </summary>
		public const string WindowFrameMode = "Set the Window Frame Colour Mode using the format value, \"default\", \"source\" or \"window\".";
		public const string WindowFrameModeUsage = @"
Target:
Wcmd -machine=demo-machine -id=1 -windowframemode=default";

		/// <summary>
		/// The example sets -windowframemode=window together with the colour, since the summary
		/// ties the colour to that mode.
		/// </summary>
		public const string WindowFrameColour = "Set the Window Frame Colour using format \"red,green,blue\", when selecting the Window Frame Colour Mode to \"window\".";
		public const string WindowFrameColourUsage = @"
Target:
Wcmd -machine=demo-machine -id=1 -windowframemode=window -windowframecolour=255,0,0";

		public const string FrameStatus = "Display the Frame information.";
		public const string FrameStatusUsage = @"
Target:
Wcmd -machine=demo-machine -framestatus";

		/// <summary>
		/// Frames are switched on or off for the whole wall, with no -id in the examples.
		/// </summary>
		public const string Frame = "Display Frames \"true\" or \"false\"";
		public const string FrameUsage = @"
Target:
Wcmd -machine=demo-machine -frames=true -framesthickness=15 -framescolour=255,0,0";

		/// <summary>
		/// Per the summary, thickness must be given when frames are turned on and is ignored when
		/// they are turned off.
		/// </summary>
		public const string FrameThickness = "Set the Frame Thickness, required if turning frame on and ignored if turning off.";
		public const string FrameThicknessUsage = @"
Target:
Wcmd -machine=demo-machine -frames=true -framesthickness=15 -framescolour=255,0,0";

		/// <summary>
		/// Frame colour has the same rule as thickness and uses red,green,blue with no alpha.
		/// </summary>
		public const string FrameColour = "Set the Default Frame Colour using format \"red,green,blue\", required if turning frame on and ignored if turning off.";
		public const string FrameColourUsage = @"
Target:
Wcmd -machine=demo-machine -frames=true -framesthickness=15 -framescolour=255,0,0";

		/// <summary>
		/// Deletes a banner definition by name, not an open banner on the wall.
		/// </summary>
		public const string BannerDelete = "Delete Banner with given name.";
		public const string BannerDeleteUsage = @"
Target:
Wcmd.exe -machine=demo-machine:8081 -bannerdelete=<banner name>";

		/// <summary>
		/// Both -banneradd and -bannertext are required to define a banner.
		/// </summary>
		public const string BannerAdd = "The friendly name for a Banner being added, required for adding a Banner.";
		public const string BannerAddUsage = @"
Target:
Wcmd.exe -machine=demo-machine:8081 -banneradd=<banner name> -bannertext=<text>";

		public const string BannerText = "The Text or RSS URL given to a Banner as adding to the wall, required for adding a Banner.";
		public const string BannerTextUsage = @"
Target:
Wcmd.exe -machine=demo-machine:8081 -banneradd=<banner name> -bannertext=<text>";

		/// <summary>
		/// With -bannerisrss=true the -bannertext value is taken as an RSS address instead of
		/// literal text.
		/// </summary>
		public const string BannerIsRss = "Set banner is RSS or text, \"true\" or \"false\". Used as part of the definition of a Banner, default is false.";
		public const string BannerIsRssUsage = @"
Target:
Wcmd.exe -machine=demo-machine:8081 -banneradd=<banner name> -bannertext=<text> -bannerisrss=true";

		/// <summary>
		/// The banner font falls back the same way as the OSD font when the named one is missing.
		/// </summary>
		public const string Font = "Sets the Font using the name of an installed font. Used as part of the definition of a banner, default \"Consolas\" or \"<first alphabetical found font>\"";
		public const string FontUsage = @"
Target:
Wcmd.exe -machine=demo-machine:8081 -banneradd=<banner name> -bannertext=<text> -font=arial";

		/// <summary>
		/// Banner font size is limited to 6-450 and defaults to 72; the example 350 falls inside
		/// that range.
		/// </summary>
		public const string FontSize = "Sets the Font size.  Used as part of the definition of a banner (6-450), default \"72\"";
		public const string FontSizeUsage = @"
Target:
Wcmd.exe -machine=demo-machine:8081 -banneradd=<banner name> -bannertext=<text> -fontsize=350";

		/// <summary>
		/// Font colour is alpha,red,green,blue; 255,100,0,255 is fully opaque with red 100, green 0
		/// and blue 255.
		/// </summary>
		public const string FontColour = "Sets the Banner's font colour, in the format \"alpha,red,green,blue\" in the range 0-255. Used as part of the definition of a banner, default \"255,255,255,255\"";
		public const string FontColourUsage = @"
Target:
Wcmd.exe -machine=demo-machine:8081 -banneradd=<banner name> -bannertext=<text> -bannerfontcolour=255,100,0,255";

		public const string BackgroundColour = "Sets the Banner's background colour, in the format \"alpha,red,green,blue\" in the range 0-255. Used as part of the definition of a banner, default \"255,0,0,255\"";
		public const string BackgroundColourUsage = @"
Target:
Wcmd.exe -machine=demo-machine:8081 -banneradd=<banner name> -bannertext=<text> -bannerfontcolour=255,0,0,100";

		/// <summary>
		/// The margin is vertical only and defaults to 0.
		/// </summary>
		public const string Margin = "Sets the Banner's vertical margin. Used as part of the definition of a banner, default \"0\"";
		public const string MarginUsage = @"
Target:
Wcmd.exe -machine=demo-machine:8081 -banneradd=<banner name> -bannertext=<text> -bannermargin=100";

		/// <summary>
		/// Scroll speed defaults to Medium; Off gives a static banner, which is what the alignment
		/// example at the end uses.
		/// </summary>
		public const string ScrollSpeed = "Sets the scrolling speed for the Banner, using \"Off\", \"Slow\", \"Medium\" or \"Fast\". Used as part of the definition of a banner, default \"Medium\".";
		public const string ScrollSpeedUsage = @"
Target:
Wcmd.exe -machine=demo-machine:8081 -banneradd=<banner name> -bannertext=<text> -bannerspeed=off";

		/// <summary>
		/// Blink speed uses the same four steps as scroll speed but defaults to Off.
		/// </summary>
		public const string BlinkSpeed = "Sets the blink speed for the Banner, using \"Off\", \"Slow\", \"Medium\" or \"Fast\". Used as part of the definition of a banner, default \"Off\".";
		public const string BlinkSpeedUsage = @"
Target:
Wcmd.exe -machine=demo-machine:8081 -banneradd=<banner name> -bannertext=<text> -bannerblink=off";

		public const string ScrollDirection = "Sets the scrolling direction for the Banner, using \"Left\", or \"Right\". Used as part of the definition of a banner, default \"Left\".";
		public const string ScrollDirectionUsage = @"
Target:
Wcmd.exe -machine=demo-machine:8081 -banneradd=<banner name> -bannertext=<text> -bannerdirection=right";

		/// <summary>
		/// The refresh time is HH:MM, so the default 00:10 means ten minutes and the example 1:20
		/// means one hour twenty minutes.
		/// </summary>
		public const string RssTime = "Sets the refresh time for the RSS feed used by the Banner, using format \"HH:MM\". Used as part of the definition of a banner, default \"00:10\".";
		public const string RssTimeUsage = @"
Target:
Wcmd.exe -machine=demo-machine:8081 -banneradd=<banner name> -bannertext=<text> -bannerrsstime=1:20";

		public const string RssFeedType = "Sets the Feed Type for the RSS used by the Banner, using format \"brief\" or \"full\". Used as part of the definition of a banner, default \"full\".";
		public const string RssFeedTypeUsage = @"
Target:
Wcmd.exe -machine=demo-machine:8081 -banneradd=<banner name> -bannertext=<text> -bannerrssfeedtype=full";

		/// <summary>
		/// The separator may be up to 10 characters; the example &lt;=&gt; uses three.
		/// </summary>
		public const string RssSeparator = "Sets the separator for the RSS used by the Banner, limited to 10 character. Used as part of the definition of a banner, default \"-\".";
		public const string RssSeparatorUsage = @"
Target:
Wcmd.exe -machine=demo-machine:8081 -banneradd=<banner name> -bannertext=<text> -bannerrssseparator=<=>";

		/// <summary>
		/// The delimiter has the same 10-character limit, and its default is given as a named
		/// character.
		/// </summary>
		public const string RssDelimiter = "Sets the delimiter for the RSS used by the Banner, limited to 10 character. Used as part of the definition of a banner, default \"Black Circle Character\".";
		public const string RssDelimiterUsage = @"
Target:
Wcmd.exe -machine=demo-machine:8081 -banneradd=<banner name> -bannertext=<text> -bannerrssdelimiter=<=>";

		/// <summary>
		/// Lists the open banners and their ids, which -bannerid then targets.
		/// </summary>
		public const string OpenBanners = "Displays a list of all open Banners";
		public const string OpenBannersUsage = @"
Target:
Wcmd.exe -machine=demo-machine:8081 -openbanners";

		/// <summary>
		/// With -area a named banner is opened in that rectangle; without it the banner with that
		/// id switches to the named content, as the two examples show.
		/// </summary>
		public const string BannerName = "The name of the Banner being targeted, used as part of open/switch Banner.";
		public const string BannerNameUsage = @"
Target:
Wcmd.exe -machine=demo-machine:8081 -bannerid=1 -bannername=<banner name> -area=0,0,1920,1080

or

Wcmd.exe -machine=demo-machine:8081 -bannerid=1 -bannername=<banner name>";

		/// <summary>
		/// Area uses x,y,width,height like -window, so 0,0,1920,1080 covers a 1920 by 1080 region
		/// from the origin.
		/// </summary>
		public const string Area = "Sets a rectangle in the format x, y, width, height, used as part of open/move Banner";
		public const string AreaUsage = @"
Target:
Wcmd.exe -machine=demo-machine:8081 -bannerid=1 -bannername=<banner name> -area=0,0,1920,1080

or

Wcmd.exe -machine=demo-machine:8081 -bannerid=1 -area=0,0,1920,1080";

		/// <summary>
		/// A banner id is unique on the wall, the same rule that -id follows for windows.
		/// </summary>
		public const string BannerId = "Allows you to target a specific Banner using its unique Id.  Only one banner can exist on the wall at any one time with this Id.  Used with all open Banner commands";
		public const string BannerIdUsage = @"
Target:
Wcmd.exe -machine=demo-machine:8081 -bannerid=1 -bannername=<banner name> -area=0,0,1920,1080";

		/// <summary>
		/// Closing takes only -bannerid, and the usage block has no "Target:" line.
		/// </summary>
		public const string CloseBanner = "Closes the specified Banner";
		public const string CloseBannerUsage = @"
Wcmd.exe -machine=demo-machine:8081 -bannerid=1 -bannerclose";

		/// <summary>
		/// Carousel accepts start or stop and acts on the window chosen with -id.
		/// </summary>
		public const string Carousel = "Start or stop a carousel window from running, using format \"start\" or \"stop\".";
		public const string CarouselUsage = @"
Target:
Wcmd.exe -machine=demo-machine:8081 -id=1 -carousel=start";

		/// <summary>
		/// Saves the window chosen by -id as a favourite under the given name.
		/// </summary>
		public const string FavouriteSave = "Save selected window as a favourite, specifying the name of the favourite.";
		public const string FavouriteSaveUsage = @"
Target:
Wcmd.exe -machine=demo-machine:8081 -id=1 -favouritesave=<favourite name>";

		/// <summary>
		/// Deletion goes by favourite name and needs no window id.
		/// </summary>
		public const string FavouriteDelete = "Delete Favourite with given name.";
		public const string FavouriteDeleteUsage = @"
Target:
Wcmd.exe -machine=demo-machine:8081 -favouritedelete=<favourite name>";

		public const string Favourites = "Displays a list of Favourites";
		public const string FavouritesUsage = @"
Target:
Wcmd.exe -machine=demo-machine:8081 -favourites";

		/// <summary>
		/// With -window the favourite is placed at that rectangle; without it, per the text, the
		/// window with that id switches to the favourite's content.
		/// </summary>
		public const string FavouriteOpen = "Open Favourite with given name or switch window content.";
		public const string FavouriteOpenUsage = @"
Target:
Wcmd.exe -machine=demo-machine:8081 -favouriteopen=<favourite name> -id=1
or
Wcmd.exe -machine=demo-machine:8081 -favouriteopen=<favourite name> -id=1 -window=0,0,1920,1080";

		/// <summary>
		/// Alignment is meant for static banners, which is why the example also sets
		/// -bannerspeed=off; it defaults to Center.
		/// </summary>
		public const string Alignment = "Sets the content alignment for a static banners, in the format left, center or right. Used as part of the definition of a banner, default \"Center\".";
		public const string AlignmentUsage = @"
Target:
Wcmd.exe -machine=demo-machine:8081 -banneradd=<banner name> -bannertext=<text> -alignment=left -bannerspeed=off";

	}
}
