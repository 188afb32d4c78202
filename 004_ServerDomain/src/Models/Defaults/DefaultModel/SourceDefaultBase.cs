/*
 * Starts every source defaults table with a FrameColour entry holding null. Derived constructors
 * add their own keys after this constructor runs.
 */
using System.Collections.Generic;

namespace Server.Domain.Models.Defaults.DefaultModel
{
    using Server.Domain.Models.Defaults.Interface;

    using ISourceDefaults = Server.Domain.Models.Defaults.Interface.ISourceDefaults;

    public class SourceDefaultBase : ISourceDefaults
    {
        public SourceDefaultBase()
        {
            this.Defaults = new Dictionary<Enum.DefaultTypes, IPropertyDefault>
            {
                { Enum.DefaultTypes.FrameColour, null }
            };
        }

        public Dictionary<Enum.DefaultTypes, IPropertyDefault> Defaults { get; set; }
    }
}
