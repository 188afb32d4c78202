using System;

namespace Core.Utility.CompilationTimeAttributes.Configuration
{
    /// <summary>
    /// Names the configuration group that the values of a settings enum belong to.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class SourceGroup : Attribute
    {
        public SourceGroup(string groupName)
        {
            GroupName = groupName;
        }

        public string GroupName { get; }
    }
}
