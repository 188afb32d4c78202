namespace WallControl.Telnet.Server.Commands
{
    public class Wcmd : TelnetBase, ITelnetCommand
    {
        private string descriptionText;
        private readonly string cmdAlias;

        public Wcmd(string cmdAlias = "WCmd.exe")
        {
            this.cmdAlias = cmdAlias;
            descriptionText = "Executes a remote command against WallControl 10 [" + cmdAlias + " [<arg=setting> <arg=setting> <arg=setting>]]";
        }

        public string Description()
        {
            return descriptionText;
        }

        public string Run(string args)
        {
            return ExecuteAndClose(cmdAlias, args);
        }
    }
}
