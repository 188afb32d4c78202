using System.Text;

namespace WallControl.Telnet.Server.Commands
{
    public class Help : TelnetBase, ITelnetCommand
    {
        private static readonly string TableRow = "{0, -20} - {1, -50}";
        private static readonly string DescriptionText = "Shows this help text";
        private static readonly string CommandsFound = "({0}) Commands found";
        private static readonly char Hyphen = '-';

        public string Description()
        {
            return DescriptionText;
        }

        public string Run(string args)
        {


            var builder = new StringBuilder();
            var commandsFound = 0;
            foreach (var command in Server.CommandStore)
            {
                builder.AppendLine(string.Format(TableRow, command.Key, command.Value.Description()));
                commandsFound++;
            }

            builder.AppendLine(new string(Hyphen, 50));
            builder.AppendLine(string.Format(CommandsFound, commandsFound));

            return builder.ToString();
        }
    }
}
