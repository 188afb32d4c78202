using System.Diagnostics;

namespace WallControl.Telnet.Server.Commands
{
    public class TelnetBase
    {
        public string ExecuteAndClose(string command, string args)
        {
            var result = string.Empty;
            using (var process = new Process())
            {
                process.StartInfo.FileName = command ?? "";
                process.StartInfo.Arguments = args;
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.RedirectStandardOutput = true;
                process.StartInfo.RedirectStandardError = true;
                process.StartInfo.WorkingDirectory = "..\\wcmd";
                process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                process.StartInfo.CreateNoWindow = true;
                process.Start();

                var lines = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                process.Close();
                result = lines;
            }

            return result;
        }
    }
}
