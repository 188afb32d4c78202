// Replacement for the RavenDB 4 client, which isn't served: the documents are kept on local disk as JSON, with no server.
using System;
using Newtonsoft.Json;

namespace Raven.Client.Documents.Conventions
{
    public class DocumentConventions
    {
        public Func<Type, string> FindCollectionName { get; set; } = DefaultGetCollectionName;

        public Action<JsonSerializer> CustomizeJsonSerializer { get; set; }

        /// <summary>The plural of the type's name: WallConfig is kept in WallConfigs.</summary>
        public static string DefaultGetCollectionName(Type type)
        {
            var name = type.Name;
            if (name.EndsWith("y") && name.Length > 1 && "aeiou".IndexOf(name[name.Length - 2]) < 0)
            {
                return name.Substring(0, name.Length - 1) + "ies";
            }

            return name.EndsWith("s") || name.EndsWith("x") || name.EndsWith("ch") || name.EndsWith("sh") ? name + "es" : name + "s";
        }

        internal JsonSerializer CreateSerializer()
        {
            var serializer = new JsonSerializer { TypeNameHandling = TypeNameHandling.Auto };
            this.CustomizeJsonSerializer?.Invoke(serializer);
            return serializer;
        }
    }
}
