/*
 * Shared base of the PDF preview panes. Derived classes supply CreatePdf. RefreshPdf runs it on a
 * thread pool task, writes the bytes to a per-type, per-flight file in a temp folder and sets
 * PDFPath, which the lazily created Viewer binds to. The preview item's refresh always calls
 * RefreshPdf, while flight log changes call it only with AutoRefreshPDF on. A null or empty
 * result, or any exception, marks the preview as having no data, and exceptions are logged.
 * OnClose unsubscribes and drops the controller, after which RefreshPdf does nothing.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Data;
using SelnoTix.Controller.FlightDataController;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.UIInfrastructure.ViewModels;
using SelnoTix.UIUtilities.PDFViewer.TelerikPdfViewer;
using SelnoTix.UIUtilities.Preview_Control;
using SelnoTix.Utilities.ASDesignPatterns.ASObserverPattern;
using SelnoTix.Utility.ASErrorHandling;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace SelnoTix.FlightPlanning.ViewModel
{
    /// <summary>
    /// Shared part of the flight's document previews (WX, NOTAMs, charts, ATC, risk assessment,
    /// single engine ops): a PDF viewer bound to PDFPath, refreshed through the preview item, and
    /// with AutoRefreshPDF on also when the flight log changes.
    /// </summary>
    public abstract class PdfPreviewViewModelBase : ASViewModelBase, IObserver, IPreviewEnabledViewModel
    {
        /// <summary>
        /// One logger is shared by every preview type.
        /// </summary>
        private static readonly ASLog s_Log = ASLogManager.Instance.GetLogger(typeof(PdfPreviewViewModelBase));
        private readonly string m_Header;
        private ASPreviewItem m_PreviewItem;
        private string m_PDFPath;

        protected PdfPreviewViewModelBase(CFlightDataController flightDataController, string header)
        {
            FlightDataController = flightDataController;
            m_Header = header;
            // Only the flight log event is observed, and Update acts on it only while
            // AutoRefreshPDF is on.
            FlightDataController?.Subscribe(this, CFlightDataController.FlightLogChangedEvent);
        }

        public CFlightDataController FlightDataController { get; private set; }

        public bool AutoRefreshPDF { get; set; }

        public string PDFPath
        {
            get { return m_PDFPath; }
            set { Set(() => PDFPath, ref m_PDFPath, value); }
        }

        public ASPreviewItem PreviewItem => m_PreviewItem ?? (m_PreviewItem = new ASPreviewItem
        {
            Header = m_Header,
            RefreshContent = RefreshPdf,
            GenerateUIElement = CreatePreviewContent
        });

        /// <summary>The document of the flight as PDF bytes; null when the flight has none yet.</summary>
        protected abstract byte[] CreatePdf(EFlightSpecification flightSpec);

        /// <summary>A plain A4 PDF of a title and a monospaced text, for documents the flight holds as text.</summary>
        protected static byte[] CreateTextPdf(string title, string text)
        {
            // Null, empty or whitespace-only text gives null, so the preview reports no data
            // instead of an empty page.
            if (string.IsNullOrWhiteSpace(text))
            {
                return null;
            }
            using (var stream = new MemoryStream())
            {
                // A4 page with 40-point margins on all four sides.
                var doc = new Document(PageSize.A4, 40f, 40f, 40f, 40f);
                // The writer attaches the document to the stream, and Close writes out the
                // finished PDF. ToArray is therefore called after Close, which works on a closed
                // MemoryStream.
                PdfWriter.GetInstance(doc, stream);
                doc.Open();
                doc.Add(new Paragraph(title, FontFactory.GetFont(FontFactory.HELVETICA_BOLD, 12f)));
                doc.Add(new Paragraph(text, FontFactory.GetFont(FontFactory.COURIER, 9f)));
                doc.Close();
                return stream.ToArray();
            }
        }

        private UIElement CreatePreviewContent()
        {
            // The viewer gets the controller's user, which is null after OnClose, and the header.
            var viewer = new Viewer(FlightDataController?.User, m_Header) { DataContext = this };
            viewer.SetBinding(Viewer.PDFFilePathProperty, new Binding(nameof(PDFPath)));
            return viewer;
        }

        public void RefreshPDFSaveFileName(string fileName)
        {
            // This only applies once the preview element exists and is a Viewer. Before that, the
            // name is not kept.
            if (PreviewItem.UIElement is Viewer viewer)
            {
                viewer.PDFSaveFileName = fileName;
            }
        }

        /// <summary>The document is made off the UI thread and written to a temporary file the viewer shows.</summary>
        public void RefreshPdf()
        {
            // The specification is captured on the calling thread, so the task works on this
            // instance even if the controller later holds another.
            var flightSpec = FlightDataController?.FlightSpec;
            if (flightSpec == null)
            {
                return;
            }
            // The task is not awaited: RefreshPdf returns before the document exists. CreatePdf
            // runs off the UI thread, so overrides must not touch UI elements.
            Task.Run(() =>
            {
                try
                {
                    byte[] pdf = CreatePdf(flightSpec);
                    if (pdf == null || pdf.Length == 0)
                    {
                        PreviewItem.SignalDataNotAvailable();
                        return;
                    }
                    string folder = Path.Combine(Path.GetTempPath(), "SelnoTix");
                    Directory.CreateDirectory(folder);
                    // One file per preview type and flight. For example, NOTAMSViewModel with
                    // UniqueId 42 writes NOTAMSViewModel_42.pdf under the temp SelnoTix folder,
                    // and each refresh overwrites it.
                    string path = Path.Combine(folder, GetType().Name + "_" + flightSpec.UniqueId + ".pdf");
                    File.WriteAllBytes(path, pdf);
                    // Cleared first so the setter raises PropertyChanged even when the path is
                    // unchanged. This makes the viewer reload the rewritten file.
                    PDFPath = null;
                    PDFPath = path;
                    PreviewItem.SignalNewDataAvailable();
                }
                catch (Exception ex)
                {
                    // The header in the log text tells which preview failed.
                    s_Log.CriticalError(m_Header + " document could not be made", ex);
                    PreviewItem.SignalDataNotAvailable();
                }
            });
        }

        public virtual bool Update(ISubject source, IEvent raisedEvent, EventArgs args = null)
        {
            // Manual refreshes through the preview item always run. Log changes only trigger a
            // refresh when AutoRefreshPDF is on.
            if (AutoRefreshPDF && raisedEvent == CFlightDataController.FlightLogChangedEvent)
            {
                RefreshPdf();
            }
            return true;
        }

        public override void OnClose()
        {
            FlightDataController?.Unsubscribe(this);
            FlightDataController = null;
            base.OnClose();
        }
    }
}
