// Stand-in for the Xceed.Wpf.Toolkit package (not served here): the toolkit's XAML namespace, over
// the CLR namespaces of the controls that the project names.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit")]
[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit.Zoombox")]
