using System;
using System.Windows;
using SelnoTix.Domain.BorderIntersection.Entity;
using SelnoTix.Utility.ASGeometry.Algorithms.Geodesy;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace SelnoTix.FlightPlanning.BorderIntersection
{
   public class PdfPageEvents : PdfPageEventHelper
   {
      private BaseFont _bf;
      private PdfContentByte _cb;
      private int _page;

      public override void OnOpenDocument(PdfWriter writer, Document document)
      {
         base.OnOpenDocument(writer, document);
         _cb = writer.DirectContent;
         _bf = BaseFont.CreateFont("Helvetica", BaseFont.CP1252, false);
         _page = 0;
      }

      public override void OnEndPage(PdfWriter writer, Document document)
      {
         base.OnEndPage(writer, document);
         _cb.BeginText();
         _cb.SetFontAndSize(_bf, 8);
         _cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "Copyright " + DateTime.Now.Year + " © – CONTOSO LTD, all rights reserved", 50, document.PageSize.GetBottom(30), 0);
         // The pre-increment makes the first page show 1.
         _cb.ShowTextAligned(PdfContentByte.ALIGN_RIGHT, (++_page).ToString(), document.PageSize.GetRight(50), document.PageSize.GetBottom(30), 0);
         _cb.EndText();
      }
   }
}
