/*
 * Serializable name, value and type triple, each kept as a string.
 */
namespace Server.Domain.Models.Layouts
{
    using System;

    [Serializable]
    public class LayoutProperty
    {
        public string Name;
        
        public string Value;
        
        public string Type;
    }
}
