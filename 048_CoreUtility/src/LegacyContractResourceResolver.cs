using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml;

namespace Core.Utility
{
    /// <summary>
    /// Resolves the types named in layouts written by earlier versions to the legacy model classes, which carry the
    /// old data contract names. <see cref="ContractResourceResolver"/> leaves the legacy namespaces out, so that
    /// current layouts never resolve to a legacy class.
    /// </summary>
    public class LegacyContractResourceResolver : DataContractResolver
    {
        public static readonly IReadOnlyList<string> LegacyNamespaces = new[] { "Server.Domain.Models.Layouts.Legacy" };

        private static readonly ConcurrentDictionary<string, Type> TypeDictionary = new ConcurrentDictionary<string, Type>();

        public override bool TryResolveType(Type dataContractType, Type declaredType, DataContractResolver knownTypeResolver, out XmlDictionaryString typeName, out XmlDictionaryString typeNamespace)
        {
            if (!knownTypeResolver.TryResolveType(dataContractType, declaredType, null, out typeName, out typeNamespace))
            {
                var dataContract = dataContractType.GetCustomAttribute<DataContractAttribute>();
                var dictionary = new XmlDictionary();
                typeName = dictionary.Add(dataContract?.Name ?? dataContractType.Name);
                typeNamespace = dictionary.Add(dataContract?.Namespace ?? dataContractType.Namespace);
            }

            return true;
        }

        public override Type ResolveName(string typeName, string typeNamespace, Type declaredType, DataContractResolver knownTypeResolver)
        {
            if (TypeDictionary.TryGetValue(typeName, out Type type))
            {
                return type;
            }

            // Earlier versions wrote the full type name; the legacy classes keep its last part as their contract name.
            string contractName = typeName.Substring(typeName.LastIndexOf('.') + 1);
            type = (from assembly in AppDomain.CurrentDomain.GetAssemblies()
                    from candidate in ContractResourceResolver.GetLoadableTypes(assembly)
                    where LegacyNamespaces.Any(x => candidate.Namespace?.StartsWith(x) ?? false)
                          && (candidate.GetCustomAttribute<DataContractAttribute>()?.Name ?? candidate.Name) == contractName
                    select candidate).FirstOrDefault();

            if (type == null)
            {
                return knownTypeResolver.ResolveName(typeName, typeNamespace, declaredType, knownTypeResolver);
            }

            TypeDictionary.TryAdd(typeName, type);
            return type;
        }
    }
}
