/*
 * Holds a provider's property groups and can lock all of their properties at once.
 */
using System.Collections.Generic;
using System.Linq;

namespace Server.WebAPI.Interface.Models.SourceProperties
{
    public class SourcePropertyModel
    {
        public SourcePropertyModel()
        {
            Groups = new List<SourceGroupInfo>();
        }

        public List<SourceGroupInfo> Groups { get; set; }

        public string ProviderName { get; set; }

        /// <summary>
        /// Flattens the Properties of every group with SelectMany and sets IsReadOnly on each. An
        /// empty Groups list does nothing, and a group whose Properties was set to null makes it
        /// throw.
        /// </summary>
        public void MakeReadOnly()
        {
            foreach (var sourcePropertyInfo in Groups.SelectMany(group => group.Properties))
            {
                sourcePropertyInfo.IsReadOnly = true;
            }

        }
    }
}
