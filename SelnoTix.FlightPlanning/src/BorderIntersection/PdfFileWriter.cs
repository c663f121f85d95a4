/*
 * Writes border intersection items to a landscape A4 PDF as a single table: an optional logo row,
 * a bold header row, a rule, then one row per item. WritePdfFile owns the file stream and the
 * document's lifetime and attaches PdfPageEvents, which stamps a footer on each page. WritePages
 * builds the table through the CreateCell helpers, which remove cell borders.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using SelnoTix.Domain.BorderIntersection.Entity;
using SelnoTix.Utility.ASGeometry.Algorithms.Geodesy;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Image = iTextSharp.text.Image;

namespace SelnoTix.FlightPlanning.BorderIntersection
{
   public static class PdfFileWriter
   {
      private const string ImagePath = "pack://application:,,,/ASUICommonResources_v_0_2;Component/Images/";

      public static void WritePdfFile(string pdfFileName, IEnumerable<BorderIntersectionItem> items)
      {
         // FileMode.Create replaces any existing file, and the finally block closes the stream
         // even if building the document throws.
         FileStream fos = new FileStream(pdfFileName, FileMode.Create, FileAccess.ReadWrite);
         try
         {
            // Choose some options
            Document doc = new Document(PageSize.A4.Rotate(), 50.0F, 50.0F, 50.0F, 50.0F);

            //create PdfWriter for Document to be written into
            PdfWriter writer = PdfWriter.GetInstance(doc, fos);

            // add your events to the writer
            PdfPageEvents events = new PdfPageEvents();
            // Events are attached before doc.Open so OnOpenDocument can prepare the footer font
            // and content before any page ends.
            writer.PageEvent = events;

            doc.Open();
            WritePages(doc, items);
            // Closing the document writes out the remaining content before the stream is closed in
            // finally.
            doc.Close();

         }
         finally
         {
            fos.Close();
         }
      }

      private static void WritePages(Document doc, IEnumerable<BorderIntersectionItem> items)
      {
         // columnCount must match the ten widths and the ten cells added per row.
         int columnCount = 10;
         PdfPTable table = new PdfPTable(columnCount);

         // These are relative widths summing to 30.5; for example, the position column gets 5.4 /
         // 30.5, about 18% of the table width.
         table.SetWidths(new float[] {1.4f, 1.4f, 2.4f, 1.4f, 5.4f, 3.4f, 4.9f, 4.9f, 2.4f, 2.9f});
         table.WidthPercentage = 100F;

         // The logo is read from an application resource, and the logo row is added only when a
         // stream info comes back.
         var sri = System.Windows.Application.GetResourceStream(new Uri(ImagePath + "selnotixlogo.png"));
         if (sri != null)
         {

            Image image = Image.GetInstance(sri.Stream);
            // The logo cell spans all columns and is right-aligned at a fixed 30-point height.
            PdfPCell headerCell = CreateCell(image, columnCount);
            headerCell.FixedHeight = 30;
            headerCell.HorizontalAlignment = Element.ALIGN_RIGHT;
            table.AddCell(headerCell);

            table.CompleteRow();
         }

         // Font size 9 is used for header and data cells alike.
         int mincolHeadersSize = 9;
         table.AddCell(CreateCell("EET", mincolHeadersSize, 1, Font.BOLD));
         table.AddCell(CreateCell("ETA", mincolHeadersSize, 1, Font.BOLD));
         table.AddCell(CreateCell("Way point", mincolHeadersSize, 1, Font.BOLD));
         table.AddCell(CreateCell("Airway", mincolHeadersSize, 1, Font.BOLD));
         table.AddCell(CreateCell("Position", mincolHeadersSize, 1, Font.BOLD));
         table.AddCell(CreateCell("ISO", mincolHeadersSize, 1, Font.BOLD));
         table.AddCell(CreateCell("Country name", mincolHeadersSize, 1, Font.BOLD));
         table.AddCell(CreateCell("FIR ICAO", mincolHeadersSize, 1, Font.BOLD));
         table.AddCell(CreateCell("Distance", mincolHeadersSize, 1, Font.BOLD));
         table.AddCell(CreateCell("Permit", mincolHeadersSize, 1, Font.BOLD));
         table.CompleteRow();

         // A one-point-high black cell spanning all columns draws a rule under the headers.
         table.AddCell(CreateHorizontalLine(columnCount));
         table.CompleteRow();

         foreach (BorderIntersectionItem item in items)
         {
            // Only way point items without a name fall back to the ICAO position string; other
            // types show item.WayPoint unchanged.
            string wayPoint = item.BorderIntersectionItemType == BorderIntersectionItemType.WayPoint && string.IsNullOrEmpty(item.WayPoint) ? item.Position.ToIcaoString() : item.WayPoint;

            // The escaped colon follows TimeSpan custom format rules, while ETA uses 24-hour hours
            // and minutes.
            table.AddCell(CreateCell(item.EET.ToString(@"hh\:mm"), mincolHeadersSize, 1, Font.NORMAL));
            table.AddCell(CreateCell(item.ETA.ToString(@"HH:mm"), mincolHeadersSize, 1, Font.NORMAL));
            table.AddCell(CreateCell(wayPoint, mincolHeadersSize, 1, Font.NORMAL));
            table.AddCell(CreateCell(item.ConnectionToNextItem, mincolHeadersSize, 1, Font.NORMAL));
            table.AddCell(CreateCell(item.Position.ToGradString(), mincolHeadersSize, 1, Font.NORMAL));
            table.AddCell(CreateCell(item.CountryISO, mincolHeadersSize, 1, Font.NORMAL));
            table.AddCell(CreateCell(item.CountryName, mincolHeadersSize, 1, Font.NORMAL));
            table.AddCell(CreateCell(item.FIRICAOCode, mincolHeadersSize, 1, Font.NORMAL));
            table.AddCell(CreateCell(item.DistanceFromStart.ToString("F2"), mincolHeadersSize, 1, Font.NORMAL));
            table.AddCell(CreateCell(item.Permit, mincolHeadersSize, 1, Font.NORMAL));

            table.CompleteRow();
         }

         doc.Add(table);
      }

      private static PdfPCell CreateCell(Image image, int colSpan)
      {
         PdfPCell cell = new PdfPCell(image);
         cell.Colspan = colSpan;
         FormatCell(cell);
         return cell;
      }

      private static PdfPCell CreateCell(string paragraph, int fontSize, int colSpan, int fontStyle)
      {
         // Font size and style are set on the paragraph's font after it is created.
         Paragraph parag = new Paragraph(paragraph);
         parag.Font.Size = fontSize;
         parag.Font.SetStyle(fontStyle);
         PdfPCell cell = new PdfPCell(parag);
         cell.Colspan = colSpan;
         cell.PaddingBottom = 3;
         FormatCell(cell);
         return cell;
      }

      private static PdfPCell CreateHorizontalLine(int colSpan)
      {
         PdfPCell cell = new PdfPCell();
         cell.BackgroundColor = BaseColor.Black;
         cell.Colspan = colSpan;
         cell.FixedHeight = 1;
         return cell;
      }

      /// <summary>
      /// Setting the border width to zero leaves the table without a grid.
      /// </summary>
      private static void FormatCell(PdfPCell cell)
      {
         cell.BorderWidth = 0f;
      }
   }
}
