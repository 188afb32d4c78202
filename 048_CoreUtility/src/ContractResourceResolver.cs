/*
 * Maps .NET types to and from the type name and namespace written into data contract XML, so
 * serialized objects can carry types the serializer was not told about. When the built-in resolver
 * cannot name a type, TryResolveType writes the type's full name and its assembly's full name.
 * ResolveName later searches the loaded assemblies for a type with that name, preferring one whose
 * assembly or namespace matches. Found types go into a static cache that all instances and threads
 * share, keyed by namespace and name.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml;

namespace Core.Utility
{
    public class ContractResourceResolver : DataContractResolver
    {
        /// <summary>
        /// Keyed as namespace, a colon, then name; for example namespace "MyAssembly" and name
        /// "Order" give the key "MyAssembly:Order".
        /// </summary>
        private static readonly ConcurrentDictionary<string, Type> TypeDictionary = new ConcurrentDictionary<string, Type>();

        public override bool TryResolveType(Type dataContractType, Type declaredType, DataContractResolver knownTypeResolver, out XmlDictionaryString typeName, out XmlDictionaryString typeNamespace)
        {
            // The built-in resolver is tried first, and only types it cannot name get the
            // full-name and assembly-name pair that ResolveName matches on the way back. The
            // method returns true in every case, so a type is never refused here.
            if (!knownTypeResolver.TryResolveType(dataContractType, declaredType, null, out typeName, out typeNamespace))
            {
                var dictionary = new XmlDictionary();
                typeName = dictionary.Add(dataContractType.FullName);
                typeNamespace = dictionary.Add(dataContractType.Assembly.FullName);
            }

            return true;
        }

        public override Type ResolveName(string typeName, string typeNamespace, Type declaredType, DataContractResolver knownTypeResolver)
        {
            Type type;
            var key = typeNamespace + ":" + typeName;
            if (TypeDictionary.ContainsKey(key))
            {
                // A cached type that the declared type can't hold is skipped. Because its key
                // already exists, the search below runs again on each such call without replacing
                // the entry.
                if (TypeDictionary.TryGetValue(key, out type) && (declaredType == null || declaredType.IsAssignableFrom(type)))
                {
                    return type;
                }
            }
            /// Find all available assemblies
            var query = from a in AppDomain.CurrentDomain.GetAssemblies()
                        from t in GetLoadableTypes(a)
                        select new { a, t };
            /// Apply filters to remove unwanted namespaces and types that the declared type cannot hold
            var typeEnumeration = (from a in query
                                   where (declaredType == null || declaredType.IsAssignableFrom(a.t)) &&
                                   !a.t.FullName.Contains("System.") &&
                                   !a.t.FullName.Contains("Microsoft.") &&
                                   !a.t.FullName.StartsWith("Windows.Foundation") &&
                                   !LegacyContractResourceResolver.LegacyNamespaces.Any(x => a.t.Namespace?.StartsWith(x) ?? false) &&
                                   (a.t.Name.Equals(typeName) || a.t.FullName == typeName)
                                   select a.t);
            // The filter uses Contains rather than StartsWith, so any type whose full name has
            // "System." or "Microsoft." anywhere in it is left out. A type matches on either its
            // short name or the full name that TryResolveType writes.
            var types = typeEnumeration as IList<Type> ?? typeEnumeration.ToList();
            if (types.ToList().Count == 0)
            {
                // When no loaded type matches, the name goes back to the built-in resolver.
                return knownTypeResolver.ResolveName(typeName, typeNamespace, declaredType, knownTypeResolver);
            }
            /// Get the result of the requested namespace, else the first, and resolve the type
            type = types.FirstOrDefault(t => t.Assembly.FullName == typeNamespace || (typeNamespace?.EndsWith("/" + t.Namespace) ?? false))
                   ?? types.First();
            if (!TypeDictionary.ContainsKey(key))
            {
                TypeDictionary.TryAdd(key, type);
            }

            return type;
        }

        internal static IEnumerable<Type> GetLoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                // A partly loadable assembly still yields the types that did load, because the
                // null entries in the exception's array are dropped; other exceptions propagate.
                return e.Types.Where(t => t != null);
            }
        }
    }
}
