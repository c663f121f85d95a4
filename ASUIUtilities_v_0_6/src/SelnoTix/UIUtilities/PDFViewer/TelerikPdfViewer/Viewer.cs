/*
 * A user control that shows a PDF from a file path and lets the user save a copy. Each new value
 * of the PDFFilePath dependency property is pushed into the viewer through the property's change
 * callback. The Save button checks that the file still exists, asks for a target in a save dialog,
 * and copies the file there.
 */
using System.IO;
using System.Windows;
using System.Windows.Controls;
using ASInterfaces.UserInterfaces;
using Microsoft.Win32;
using Telerik.Windows.Controls;

namespace SelnoTix.UIUtilities.PDFViewer.TelerikPdfViewer
{
    /// <summary>
    /// Shows the PDF file at PDFFilePath under a bar with the header and a Save button that copies
    /// the file to a place the user picks, proposing PDFSaveFileName.
    /// </summary>
    public class Viewer : UserControl
    {
        public static readonly DependencyProperty PDFFilePathProperty = DependencyProperty.Register(
            "PDFFilePath", typeof(string), typeof(Viewer),
            new PropertyMetadata(null, (d, e) => ((Viewer)d).m_PdfViewer.DocumentSource = e.NewValue as string));

        private readonly RadPdfViewer m_PdfViewer = new RadPdfViewer();
        private readonly TextBlock m_Header = new TextBlock { VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(4, 0, 4, 0) };

        public Viewer()
        {
            var save = new Button { Content = "Save", Margin = new Thickness(2) };
            save.Click += (s, e) => SavePdf();
            var bar = new DockPanel();
            DockPanel.SetDock(save, Dock.Right);
            bar.Children.Add(save);
            // In a DockPanel the last child fills the remaining space. So the header goes in after
            // the right-docked button, and the viewer after the top bar; adding them in another
            // order changes the layout.
            bar.Children.Add(m_Header);
            var root = new DockPanel();
            DockPanel.SetDock(bar, Dock.Top);
            root.Children.Add(bar);
            root.Children.Add(m_PdfViewer);
            Content = root;
        }

        /// <summary>
        /// Runs the parameterless constructor first so the layout exists before the header text is
        /// set.
        /// </summary>
        public Viewer(IUser user, string header) : this()
        {
            m_Header.Text = header;
        }

        public string PDFFilePath
        {
            get { return (string)GetValue(PDFFilePathProperty); }
            set { SetValue(PDFFilePathProperty, value); }
        }

        public string PDFSaveFileName { get; set; }

        private void SavePdf()
        {
            // When no path is set or the file no longer exists, the method returns without any
            // message.
            if (string.IsNullOrEmpty(PDFFilePath) || !File.Exists(PDFFilePath))
                return;
            var dialog = new SaveFileDialog { FileName = PDFSaveFileName, DefaultExt = ".pdf", Filter = "PDF (*.pdf)|*.pdf" };
            if (dialog.ShowDialog() == true)
                File.Copy(PDFFilePath, dialog.FileName, true);
        }
    }
}
