/*
 * Writes a single-page-flow A4 load sheet PDF from the lists handed to the constructor.
 * ProcessDocumentCreation lays the content out in a fixed order: title, general text items, mass
 * table, distribution tables sorted by DisplayOrder, chart image, crew items, authorization items,
 * then the layout footer. AddTextItems filters the one text list by location, so the same list
 * feeds three sections. OutputFilePath must be set before the call, and the file there is replaced
 * on every run.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace SelnoTix.Foundation.ASPDFCreator
{
    /// <summary>
    /// The load sheet as an A4 PDF written to OutputFilePath: the general, crew and authorization
    /// text items, the mass table, the load distribution tables in their display order and the
    /// envelope chart image.
    /// </summary>
    public class LoadSheetPage
    {
        /// <summary>
        /// The image stream is only read here and never disposed, so the caller keeps ownership of
        /// it.
        /// </summary>
        private readonly Stream m_ImageStream;
        private readonly List<LoadSheetBasicItem> m_TextItems;
        private readonly List<LoadSheetMassItem> m_MassItems;
        private readonly List<LoadDistributionItemCollection> m_Distributions;

        public LoadSheetPage(Stream imageStream, List<LoadSheetBasicItem> textItems, List<LoadSheetMassItem> massItems, List<LoadDistributionItemCollection> distributions)
        {
            m_ImageStream = imageStream;
            // Null lists become empty lists, so the loops simply run zero times. The mass table
            // then still shows its header row.
            m_TextItems = textItems ?? new List<LoadSheetBasicItem>();
            m_MassItems = massItems ?? new List<LoadSheetMassItem>();
            m_Distributions = distributions ?? new List<LoadDistributionItemCollection>();
        }

        /// <summary>The PDF library's licence key; this writer needs none.</summary>
        public string LisenceKey { get; set; }

        /// <summary>
        /// A null path makes the FileStream constructor throw before any PDF content is produced.
        /// </summary>
        public string OutputFilePath { get; set; }

        /// <summary>The account's load sheet layout version, printed in the footer.</summary>
        public string LayoutVersion { get; set; }

        public void ProcessDocumentCreation()
        {
            // 36 points is half an inch of margin on every side.
            var doc = new Document(PageSize.A4, 36f, 36f, 36f, 36f);
            using (var stream = new FileStream(OutputFilePath, FileMode.Create, FileAccess.Write))
            {
                // The writer must be attached before Open so that everything added afterwards goes
                // into the file stream.
                PdfWriter.GetInstance(doc, stream);
                doc.Open();
                Font title = FontFactory.GetFont(FontFactory.HELVETICA_BOLD, 14f), bold = FontFactory.GetFont(FontFactory.HELVETICA_BOLD, 9f), normal = FontFactory.GetFont(FontFactory.HELVETICA, 9f);
                doc.Add(new Paragraph("LOAD SHEET", title));
                AddTextItems(doc, MBDocumentPart.BODY_GENERAL_INFORM, bold, normal);

                // The table has four columns: label, actual, limit and CG. The four headers fill
                // the first row, and each mass item adds exactly four cells, so the rows stay
                // aligned.
                var massTable = new PdfPTable(4) { WidthPercentage = 100, SpacingBefore = 8f };
                foreach (string header in new[] { "", "Actual", "Limit", "CG" })
                {
                    massTable.AddCell(new Phrase(header, bold));
                }
                foreach (LoadSheetMassItem item in m_MassItems)
                {
                    massTable.AddCell(new Phrase(item.UserFriendlyText, bold));
                    massTable.AddCell(new Phrase(item.ActualValue, normal));
                    massTable.AddCell(new Phrase(item.LimitValue, normal));
                    massTable.AddCell(new Phrase(item.CgValue, normal));
                }
                doc.Add(massTable);

                // OrderBy is a stable sort, so collections with equal DisplayOrder keep their
                // order from the list.
                foreach (LoadDistributionItemCollection collection in m_Distributions.OrderBy(c => c.DisplayOrder))
                {
                    var table = new PdfPTable(3) { WidthPercentage = 60, HorizontalAlignment = Element.ALIGN_LEFT, SpacingBefore = 8f };
                    // The collection title spans all three columns as the table's header row.
                    table.AddCell(new PdfPCell(new Phrase(collection.CollectionID, bold)) { Colspan = 3 });
                    // A collection with null AllItems gets just its title row and its Total row.
                    foreach (LoadDistributionItem item in collection.AllItems ?? new List<LoadDistributionItem>())
                    {
                        table.AddCell(new Phrase(item.ItemID, normal));
                        table.AddCell(new Phrase(item.MassValue, normal));
                        table.AddCell(new Phrase(item.Amount, normal));
                    }
                    table.AddCell(new Phrase("Total", bold));
                    table.AddCell(new Phrase(collection.TotalMass, bold));
                    table.AddCell(new Phrase(collection.TotalAmount, bold));
                    doc.Add(table);
                }

                // A zero-length stream is skipped, so no image is parsed from empty data.
                if (m_ImageStream != null && m_ImageStream.Length > 0)
                {
                    // The stream is rewound because the caller may have left it positioned at the
                    // end after writing the chart.
                    m_ImageStream.Position = 0;
                    Image chart = Image.GetInstance(m_ImageStream);
                    // ScaleToFit keeps the aspect ratio while shrinking or growing the image to
                    // fit within 300 by 345 points.
                    chart.ScaleToFit(300f, 345f);
                    doc.Add(chart);
                }
                AddTextItems(doc, MBDocumentPart.BODY_CREW, bold, normal);
                AddTextItems(doc, MBDocumentPart.BODY_AUTHORIZATION, bold, normal);
                if (!string.IsNullOrEmpty(LayoutVersion))
                {
                    doc.Add(new Paragraph("Layout " + LayoutVersion, normal));
                }
                // Close writes out the PDF structure. It has to run inside the using block, while
                // the file stream is still open.
                doc.Close();
            }
        }

        /// <summary>
        /// Each matching item becomes one paragraph: its label in bold followed by ": ", then its
        /// value in the normal font. A null value prints as nothing after the colon.
        /// </summary>
        private void AddTextItems(Document doc, MBDocumentPart part, Font bold, Font normal)
        {
            // Items come out in list order. An item whose Location matches none of the three parts
            // is never printed.
            foreach (LoadSheetBasicItem item in m_TextItems.Where(i => i.Location == part))
            {
                var line = new Paragraph();
                line.Add(new Chunk(item.UserFriendlyText + ": ", bold));
                line.Add(new Chunk(item.ItemValue ?? string.Empty, normal));
                doc.Add(line);
            }
        }
    }
}
