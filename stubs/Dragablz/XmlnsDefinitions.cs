// Stand-in for the Dragablz package (not served here): the package's XAML namespace, over the CLR
// namespace of the control that the project names.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://dragablz.net/winfx/xaml/dragablz", "Dragablz")]
