using System.Collections.Generic;

namespace Server.WebAPI.Interface.Models.SourceProperties
{
    public class SourceGroupInfo
    {
        public SourceGroupInfo()
        {
            Properties = new List<SourcePropertyInfo>();
        }

        public GroupTypes Group { get; set; }

        public List<SourcePropertyInfo> Properties { get; set; }

        public void AddSourceProperty(SourcePropertyInfo sourcePropertyInfo)
        {
            Properties.Add(sourcePropertyInfo);
            return;
        }


        // Used a new enum here as if I extend the SourcePropertyGroup enum then it moves where the 
        // UI goes which it shouldn't

        public enum GroupTypes
        {
            Instance,
            Input,
            Source,
            Presets,
            Advanced,
            Placement,
            UserSetting,
            ProviderDefaults,
            General,
            Layout,
            View,
            FileBased,
            Definition = Source,
            Defaults = Presets
        }
    }
}
