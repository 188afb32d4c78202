/*
 * Lists the variable keys and the font names available for OSD configuration.
 */
using System.Collections.Generic;

namespace Server.WebAPI.Interface.Models.Osd
{
    public class OsdAvailableSettingsDto
    {
        public List<string> VariableKeys { get; set; }
        public List<string> Fonts { get; set; }
    }
}
