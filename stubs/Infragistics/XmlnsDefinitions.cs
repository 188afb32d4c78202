// Stand-in for the Infragistics WPF controls (not served here): the package's XAML namespace, over
// the CLR namespace of the drag-and-drop types that the project names.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.infragistics.com/xaml", "Infragistics.DragDrop")]
