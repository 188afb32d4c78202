/*
 * Holds a block of sample command lines as one constant string. Each example pairs a task, such as
 * opening a window or layout, adding or deleting a source, or creating a crop, with the switches
 * that perform it.
 */
namespace Client.Cli.TextHelpers
{
    /// <summary>
    /// Has no state or behaviour; it exists only to hold the constant below.
    /// </summary>
    public class CommandLineExamples
    {
        /// <summary>
        /// The @ verbatim literal keeps line breaks and indentation exactly as typed. Each doubled
        /// quote inside it yields one quote character, so values with spaces appear quoted. Several
        /// switches are shown in long and short form, such as -machine and -m or -provider and -pr.
        /// Window and crop values use four comma-separated numbers and -sourcesize uses two, the
        /// same forms ToRectangleDto and ToSizeDto parse. One section shows a batch script checking
        /// the process exit code after a command.
        /// </summary>
        public const string LegacyExamples = @"

Opening a capture Window
-----------------------------------------------------------------
   wcmd.exe -machine=demo-machine:8081 -id=1 -provider=Capture -input=1 -window=100,100,500,500

Opening a capture Window using short switches
-----------------------------------------------------------------
   wcmd.exe -m=demo-machine:8081 -id=1 -pr=Capture -in=1 -w=100,100,500,500

Opening an Ip Decode
---------------------------------------------------------------- -
     wcmd.exe -machine=demo-machine:8081 -id=1 -provider=IpDecode -input=Camera1 -window=100,100,500,500

     or

     wcmd.exe -machine=demo-machine:8081 -id=1 -provider=IpDecode -input=""rtsp://10.10.10.34:8557/IpCamera1"" -window=100,100,500,500

Opening a video file
---------------------------------------------------------------- -
     wcmd.exe -machine=demo-machine:8081 -id=1 -provider=Video -input=""Movie"" -window=100,100,500,500

     or

     wcmd.exe -machine=demo-machine:8081 -id=1 -provider=Video -input=""Movie.mp4"" -window=100,100,500,500

Opening a image file
---------------------------------------------------------------- -
     wcmd.exe -machine=demo-machine:8081 -id=1 -provider=Image -input=""Flowers"" -window=100,100,500,500

     or

     wcmd.exe -machine=demo-machine:8081 -id=1 -provider=Image -input=""Flowers.jpg"" -window=100,100,500,500

Opening a layout
-----------------------------------------------------------------
   wcmd.exe -m=demo-machine:8081 -ol=""Simple Layout""

Adding a new IpDecode & Web source
-----------------------------------------------------------------
     wcmd.exe -machine=demo-machine:8081 -provider=IpDecode -alias=""Camera1"" -addinput=""rtsp://192.168.10.1/Ch0""

     wcmd.exe -machine=demo-machine:8081 -provider=IpDecode -alias=""Camera1"" -addinput=""rtsp://192.168.10.1/Ch0"" -shared=true -readonly=false

     or

     wcmd.exe -machine=demo-machine:8081 -provider=Web -alias=""Google"" -addinput=""http://www.google.com""

Delete an existing IpDecode & Web source
-----------------------------------------------------------------
     wcmd.exe -machine=demo-machine:8081 -provider=IpDecode -deleteinput=""Camera1""

     or

     wcmd.exe -machine=demo-machine:8081 -provider=Web -deleteinput=""Google""

Create a crop using an existing source
-----------------------------------------------------------------
   wcmd.exe -machine=demo-machine:8081 -provider=Capture -input=1 -alias=""MyNewCrop_1"" -createcrop=100,100,300,300 -sourcesize=1920,1080

Delete a crop
-----------------------------------------------------------------
   wcmd.exe -machine=demo-machine:8081 -provider=Capture -deleteInput=""MyNewCrop_1""

Testing for exit codes
-----------------------------------------------------------------
  wcmd.exe -machine=demo-machine:8081 -id=1 -provider=Capture -input=1 -window=100,100,500,500

  IF % errorlevel % neq 0 GOTO ErrorHandler
  :ErrorHandler
     echo An unknown Error Occured

Toggle Audio on / off for a Capture
-----------------------------------------------------------------
  wcmd.exe -machine=demo-machine:8081 -id=1 -audio=on";
    }
}
