/*
 * Attaches a settable display text string to a field; the attribute can't be placed on any other
 * member.
 */
using System;

namespace Core.Utility
{
    [AttributeUsage(AttributeTargets.Field)]
    public class DisplayTextAttribute : Attribute
    {
        public DisplayTextAttribute(string text)
        {
            Text = text;
        }

        public string Text { get; set; }
    }
}
