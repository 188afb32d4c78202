/*
 * Builds WPF pack URIs for component resources and compares objects by their serialized text.
 */
using System;
using System.IO;
using System.Runtime.Serialization;

namespace Core.Utility
{
    public class GenericUtility
    {
        /// <summary>
        /// Each access returns a new instance, since the class holds no state.
        /// </summary>
        public static GenericUtility Instance { get { return new GenericUtility(); } }

        public Uri GetPackAddress(string assembly, string folder, string file)
        {
            var strPath = Path.Combine(folder, file);
            if (!strPath.StartsWith("/"))
            {
                strPath = "/" + Path.Combine(folder, file);
            }

            return new Uri($"pack://application:,,,/{assembly};component{strPath}", UriKind.RelativeOrAbsolute);
        }

        public bool DeepCompare<T>(T first, T second) where T : class, new()
        {
            // Two objects are equal when XmlSerialization.Methods.TrySerialize produces identical
            // strings for both. A failed serialization throws and names which argument failed,
            // while text that differs returns false.
            if (XmlSerialization.Methods.TrySerialize(first, out string firstValue))
            {
                if (XmlSerialization.Methods.TrySerialize(second, out string secondValue))
                {
                    if (firstValue == secondValue)
                    {
                        return true;
                    }
                }
                else
                {
                    throw new SerializationException("Unable to serialize second object");
                }
            }
            else
            {
                throw new SerializationException("Unable to serialize first object");
            }

            return false;
        }
    }
}
