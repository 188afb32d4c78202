namespace WallControl.Telnet.Server.Commands
{
    public class Exit : TelnetBase, ITelnetCommand
    {
        private static readonly string DescriptionText = "Ends the Telnet session";

        public string Description()
        {
            return DescriptionText;
        }

        public string Run(string args)
        {
            return string.Empty;
        }
    }
}
