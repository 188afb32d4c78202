/*
 * Supplies the text for the -examples switch. Validation always succeeds, and execution builds one
 * fixed block of sample command lines on a thread-pool task and returns it as the result string.
 * The same definition also declares the -log switch. Nothing here contacts the server or depends
 * on any property value, so the output is identical on every call.
 */
using System.Threading.Tasks;
using Client.Cli.Attributes;
using Client.Cli.Factory;
using Client.Cli.Services;

namespace Client.Cli.Definitions.Get
{
    public class GetExampleDefinition : RequestDefinition
    {
        public GetExampleDefinition(IDtoRequestFactory requestFactory, ISourceDefinitionService sourceDefinitionService)
            : base(requestFactory, sourceDefinitionService)
        {
        }

        /// <summary>
        /// Declares the -examples switch; its value plays no part in validation or in the text
        /// returned.
        /// </summary>
        [CliOption("-examples",
                   "-examples",
                   "Shows a list of example commands",
                   "-examples will show you a general list of example commands")]
        public string Examples { get; set; }

        /// <summary>
        /// Declares the -log switch, whose attribute passes an extra fifth argument of true; this
        /// class does not read the property's value.
        /// </summary>
        [CliOption("-log",
                   "-log",
                   "Enable logging to file",
                   "-log added to the end of any command line string will enable logging to file for this operation.",
                   true)]
        public string Log { get; set; }

        /// <summary>
        /// This definition sets AllCriteriaSatisfied to true unconditionally, regardless of what
        /// Examples or Log hold.
        /// </summary>
        public override void ValidateContent()
        {
            AllCriteriaSatisfied = true;
        }

        public override Task<string> ExecuteAsync()
        {
            // The text is assembled inside Task.Run and handed back as the task's result, so the
            // caller gets it by awaiting the returned task; the method itself is not async.
            return Task.Run(
                () =>
                    {
                        // The block starts with two CRLF pairs, which put two blank lines before
                        // the first heading. Each section is a title, a rule of dashes and one or
                        // more indented command lines, with a blank line between sections. The
                        // sections cover opening windows from capture, decoded stream, video,
                        // image and layout sources, adding and deleting stream and web sources,
                        // creating and deleting crops, testing the exit code in a batch file, and
                        // toggling capture audio. The capture example appears once with full
                        // switch names and once with short forms such as -m, -pr, -in and -w. Line
                        // breaks are written as literal CRLF rather than Environment.NewLine, and
                        // the final command line has no trailing CRLF.
                        var exampleString = "\r\n\r\n" +

                                            "Opening a capture Window\r\n" +
                                            "-----------------------------------------------------------------\r\n" +
                                            "   wcmd.exe -machine=demo-machine:8081 -id=1 -provider=Capture -input=1 -window=100,100,500,500\r\n\r\n" +

                                            "Opening a capture Window using short switches\r\n" +
                                            "-----------------------------------------------------------------\r\n" +
                                            "   wcmd.exe -m=demo-machine:8081 -id=1 -pr=Capture -in=1 -w=100,100,500,500\r\n\r\n" +

                                            "Opening an Ip Decode\r\n" +
                                            "---------------------------------------------------------------- -\r\n" +
                                            "     wcmd.exe -machine=demo-machine:8081 -id=1 -provider=IpDecode -input=Camera1 -window=100,100,500,500\r\n\r\n" +
                                            "     or\r\n\r\n" +
                                            "     wcmd.exe -machine=demo-machine:8081 -id=1 -provider=IpDecode -input=\"rtsp://10.10.10.34:8557/IpCamera1\" -window=100,100,500,500\r\n\r\n" +

                                            "Opening a video file\r\n" +
                                            "---------------------------------------------------------------- -\r\n" +
                                            "     wcmd.exe -machine=demo-machine:8081 -id=1 -provider=Video -input=\"Movie\" -window=100,100,500,500\r\n\r\n" +
                                            "     or\r\n\r\n" +
                                            "     wcmd.exe -machine=demo-machine:8081 -id=1 -provider=Video -input=\"Movie.mp4\" -window=100,100,500,500\r\n\r\n" +

                                            "Opening a image file\r\n" +
                                            "---------------------------------------------------------------- -\r\n" +
                                            "     wcmd.exe -machine=demo-machine:8081 -id=1 -provider=Image -input=\"Flowers\" -window=100,100,500,500\r\n\r\n" +
                                            "     or\r\n\r\n" +
                                            "     wcmd.exe -machine=demo-machine:8081 -id=1 -provider=Image -input=\"Flowers.jpg\" -window=100,100,500,500\r\n\r\n" +

                                            "Opening a layout\r\n" +
                                            "-----------------------------------------------------------------\r\n" +
                                            "   wcmd.exe -m=demo-machine:8081 -ol=\"Simple Layout\"\r\n\r\n" +

                                            "Adding a new IpDecode & Web source\r\n" +
                                            "-----------------------------------------------------------------\r\n" +
                                            "     wcmd.exe -machine=demo-machine:8081 -provider=IpDecode -alias=\"Camera1\" -addinput=\"rtsp://192.168.10.1/Ch0\"\r\n\r\n" +
                                            "     wcmd.exe -machine=demo-machine:8081 -provider=IpDecode -alias=\"Camera1\" -addinput=\"rtsp://192.168.10.1/Ch0\" -shared=true -readonly=false\r\n\r\n" +
                                            "     or\r\n\r\n" +
                                            "     wcmd.exe -machine=demo-machine:8081 -provider=Web -alias=\"Google\" -addinput=\"http://www.google.com\"\r\n\r\n" +

                                            "Delete an existing IpDecode & Web source\r\n" +
                                            "-----------------------------------------------------------------\r\n" +
                                            "     wcmd.exe -machine=demo-machine:8081 -provider=IpDecode -deleteinput=\"Camera1\"\r\n\r\n" +
                                            "     or\r\n\r\n" +
                                            "     wcmd.exe -machine=demo-machine:8081 -provider=Web -deleteinput=\"Google\"\r\n\r\n" +

                                            "Create a crop using an existing source\r\n" +
                                            "-----------------------------------------------------------------\r\n" +
                                            "   wcmd.exe -machine=demo-machine:8081 -provider=Capture -input=1 -alias=\"MyNewCrop_1\" -createcrop=100,100,300,300 -sourcesize=1920,1080\r\n\r\n" +

                                            "Delete a crop\r\n" +
                                            "-----------------------------------------------------------------\r\n" +
                                            "   wcmd.exe -machine=demo-machine:8081 -provider=Capture -deleteInput=\"MyNewCrop_1\"\r\n\r\n" +

                                            "Testing for exit codes\r\n" +
                                            "-----------------------------------------------------------------\r\n" +
                                            "  wcmd.exe -machine=demo-machine:8081 -id=1 -provider=Capture -input=1 -window=100,100,500,500\r\n\r\n" +

                                            "  IF % errorlevel % neq 0 GOTO ErrorHandler\r\n" +
                                            "  :ErrorHandler\r\n" +
                                            "     echo An unknown Error Occured\r\n\r\n" +

                                            "Toggle Audio on / off for a Capture\r\n" +
                                            "-----------------------------------------------------------------\r\n" +
                                            "  wcmd.exe -machine=demo-machine:8081 -id=1 -audio=on";
                        // The string is the task's only output; nothing on this path touches the
                        // network or the file system.
                        return exampleString;
                    });
        }
    }
}
