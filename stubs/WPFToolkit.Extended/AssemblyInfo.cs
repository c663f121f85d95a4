// Stands in for the Extended WPF Toolkit (WPFToolkit.Extended): where the default styles live.
using System.Windows;

[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
