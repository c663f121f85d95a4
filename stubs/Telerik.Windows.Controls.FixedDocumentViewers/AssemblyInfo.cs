// Stands in for Telerik UI for WPF: the XAML namespace mapping of the Telerik.Windows.Controls.FixedDocumentViewers assembly.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls")]
