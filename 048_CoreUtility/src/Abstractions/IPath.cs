/*
 * Gives path operations behind an interface: taking the directory name or file name from a path,
 * and joining segments.
 */
namespace Core.Utility.Abstractions
{
    public interface IPath
    {
        string GetDirectoryNameFromPath(string path);
        string GetFileName(string path);
        /// <summary>
        /// Joins three segments; the overload below joins two.
        /// </summary>
        string Combine(string string1, string string2, string string3);
        string Combine(string string1, string string2);
    }
}
