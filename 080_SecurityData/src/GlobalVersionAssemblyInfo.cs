using System.Reflection;

[assembly: AssemblyVersionAttribute("1.15.2.553")]
