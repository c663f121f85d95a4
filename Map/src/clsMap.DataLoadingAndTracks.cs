/*
 * Loads navigation data into the shared FastroutingData lists and flags, and keeps the map bitmap:
 * airports, airways, NAT, AUSOTS and PACOTS oceanic tracks, user defined waypoints, grid MORA and
 * the startup airports. It also draws rotated airway labels and saves, restores, exports or prints
 * the map image. LoadStartup fills StartData.ADEP and DEST, and the AUSOTS, PACOTS and NAT loaders
 * read those values, so it has to run before them. The track loaders append to SRSList, and
 * ClearNATSRS is what empties the track lists and strips entries flagged IsMNPSTrack from it
 * again. SaveBit and LoadBit share the _bit snapshot, and LoadBit replaces both Image and its
 * Graphics g.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;
using ASInterfaces.UserInterfaces;
using SelnoTix.Legacy;
using SelnoTix.Legacy.MapItems;
using SelnoTix.Legacy.NavItems;
using SelnoTix.Domain.OceanicTrackParser.Entities;
using PPSData;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Domain.ASNAV;
using SelnoTix.NavigationDataManager;

using FastroutingData = PPSData.FastroutingData;

namespace Map
{
  public partial class clsMap : IDisposable
  {
    /// <summary>
    /// Wraps the name in slashes because FindAPTs takes a slash-delimited id list (the same "/A/B/"
    /// form LoadPriceCalcAPTs builds) and returns the first match as a clsAPT. Returns null when
    /// nothing matches; a found item whose Item is not a clsAPT throws an InvalidCastException,
    /// which is wrapped like every other failure here.
    /// </summary>
    public SelnoTix.Legacy.NavItems.clsAPT FindAPT(string APTName)
    {
      List<SelnoTix.Legacy.MapItems.clsMapItem> FoundAirports;
      SelnoTix.Legacy.MapItems.clsMapItem FoundAirport;
      SelnoTix.Legacy.NavItems.clsAPT FindAPTRet = null;

      try
      {
        FoundAirports = FindAPTs("/" + APTName + "/");
        if ((FoundAirports != null) && (FoundAirports.Count > 0))
        {
          FoundAirport = FoundAirports[0];
          if (FoundAirport != null)
            FindAPTRet = (SelnoTix.Legacy.NavItems.clsAPT)FoundAirport.Item;
        }
        return FindAPTRet;

      }
      catch (Exception ex)
      {
        throw new Exception("Map - clsMap", ex);
      }
    }

    /// <summary>
    /// Looks the airway up at the current StartData.FlightLevel, so the same identifier can yield a
    /// different result after the planned level changes.
    /// </summary>
    public SelnoTix.Legacy.NavItems.clsAirWay LoadAWYFromSQL(string airwayIdentifier, bool loadTacanRoutes)
    {
      try
      {
        return FindAirway(airwayIdentifier, FastroutingData.StartData.FlightLevel, loadTacanRoutes);
      }
      catch (Exception ex)
      {
        throw new Exception("Map - clsMAP", ex);
      }
    }

    public SelnoTix.Legacy.NavItems.clsAirWay LoadAirwayByIdFromSQL(int id)
    {
      try
      {
        return NavigationDataHelperInstance.FindAirwayById(id);
      }
      catch (Exception ex)
      {
        throw new Exception("Map - clsMAP", ex);
      }
    }
    /// <summary>
    /// Draws a black box with white airway text centred on the segment's midpoint and rotated to
    /// the segment's angle. For one-way airways ("F" or "B") it adds a triangle at one end of the
    /// box. Draws into ConnAg for connecting airways and into ag otherwise.
    /// </summary>
    private void DrawAwyLabel(Point LineStart, Point LineEnd, string LabelText, string OneWay, bool ConnectingAirway, Color Color)
    {
      Point MidPoint = new Point();
      Graphics Bmp;
      int XCoordMidPoint, YCoordMidPoint;
      Point[] LowerArrow = new Point[3];

      try
      {
        if (ConnectingAirway)
          Bmp = ConnAg;
        else
          Bmp = ag;

        // (= the middle) is the middle of  LineStart and LineEnd
        if (LineStart.X < LineEnd.X)
          XCoordMidPoint = (int)Math.Round(LineStart.X + Math.Abs(LineEnd.X - LineStart.X) / 2.0);
        else
          XCoordMidPoint = (int)Math.Round(LineEnd.X + Math.Abs(LineEnd.X - LineStart.X) / 2.0);
        // Both branches take the smaller coordinate plus half the distance, i.e. the midpoint. For
        // example, start (10,20) and end (30,5) give X = 10 + 10 = 20 and Y = 5 + 7.5 = 12.5,
        // which Math.Round takes to 12 (ties round to even).
        if (LineStart.Y < LineEnd.Y)
          YCoordMidPoint = (int)Math.Round(LineStart.Y + Math.Abs(LineEnd.Y - LineStart.Y) / 2.0);
        else
          YCoordMidPoint = (int)Math.Round(LineEnd.Y + Math.Abs(LineEnd.Y - LineStart.Y) / 2.0);
        MidPoint = new Point(XCoordMidPoint, YCoordMidPoint);

        using (Matrix MyMatrix = new Matrix())
        {
          // Because Matrix operations prepend by default, points are rotated first and then moved
          // to the midpoint. Everything below can therefore be drawn around the origin as if the
          // line were horizontal. Matrix.Rotate expects degrees.
          MyMatrix.Translate(MidPoint.X, MidPoint.Y); // first move all
          MyMatrix.Rotate((float)GetAngle(LineStart, LineEnd)); // second rotate
          Bmp.Transform = MyMatrix;

          using (StringFormat SF = new StringFormat())
          {
            SizeF MStrSize = ag.MeasureString(LabelText, FastroutingData.MapData.AwyLabelFont, Size, SF);
            SF.LineAlignment = StringAlignment.Center;
            SF.Alignment = StringAlignment.Center;
            // The box is measured at the origin and then shifted by half its size, plus one extra
            // pixel upward, so it centres on the midpoint. A 40x14 label ends up covering x
            // -20..20 and y -8..6.
            Rectangle Rect = new Rectangle(0, 0, (int)Math.Round((Double)MStrSize.Width), (int)Math.Round((Double)MStrSize.Height));
            Point MovePt = new Point((int)Math.Round((Double)(-MStrSize.Width / 2)), (int)Math.Round((Double)(-(MStrSize.Height / 2 + 1))));
            Rect.Offset(MovePt);


            if (OneWay != null)
            {
              if ((OneWay == "F") || (OneWay == "B"))
              {
                // "F" with the end right of the start, or "B" with the start at or right of the
                // end, gives a triangle as tall as the box with its apex pointing in +x. MovePt is
                // moved to the box's right edge so the triangle sits there.
                if (((OneWay == "B") && (LineStart.X >= LineEnd.X)) || ((OneWay == "F") && (LineEnd.X > LineStart.X)))
                {
                  LowerArrow[0] = new Point(0, 0);
                  LowerArrow[1] = new Point(0, Rect.Height);
                  LowerArrow[2] = new Point((int)Math.Round(Rect.Height / 2.0), (int)Math.Round(Rect.Height / 2.0));
                  MovePt = new Point((int)Math.Round((Double)(MStrSize.Width / 2)), (int)Math.Round((Double)(-(MStrSize.Height / 2 + 1))));
                }
                else if (((OneWay == "F") && (LineStart.X >= LineEnd.X)) || ((OneWay == "B") && (LineEnd.X > LineStart.X)))
                {
                  // In the opposite cases the apex points in -x, and MovePt keeps its earlier
                  // value, so the triangle sits on the box's left edge. Any other OneWay value
                  // draws no triangle.
                  LowerArrow[0] = new Point(0, 0);
                  LowerArrow[1] = new Point(0, Rect.Height);
                  LowerArrow[2] = new Point((int)Math.Round(-Rect.Height / 2.0), (int)Math.Round(Rect.Height / 2.0));
                }
                LowerArrow[0].Offset(MovePt);
                LowerArrow[1].Offset(MovePt);
                LowerArrow[2].Offset(MovePt);
              }
            }

            using (SolidBrush B = new SolidBrush(Color.Black))
            {
              Bmp.FillRectangle(B, Rect);
              if (OneWay != null)
              {
                if ((OneWay == "F") || (OneWay == "B"))
                  Bmp.FillPolygon(Brushes.Black, LowerArrow);
              }
            }

            using (SolidBrush B = new SolidBrush(Color.White))
            {
              try
              {
                // A failure while drawing the text is swallowed, so such a label shows only as its
                // black box (and arrow) instead of aborting the map drawing.
                Bmp.DrawString(LabelText, FastroutingData.MapData.AwyLabelFont, B, 0, 0, SF);
              }
              catch
              { }
            }
          }
          // Resets the transform to identity so later drawing on the same Graphics is not rotated
          // or shifted.
          MyMatrix.Reset();
          Bmp.Transform = MyMatrix;
        }
      }
      catch (Exception ex)
      {
        throw new Exception("Map - clsMap", ex);
      }
    }

    /// <summary>
    /// Same as the full overload, passing Color.Black as the colour.
    /// </summary>
    private void DrawAwyLabel(Point LineStart, Point LineEnd, string LabelText, string OneWay, bool ConnectingAirway)
    {
      try
      {
        DrawAwyLabel(LineStart, LineEnd, LabelText, OneWay, ConnectingAirway, Color.Black);
      }
      catch (Exception ex)
      {
        throw new Exception("Map - clsMap", ex);
      }
    }

    /// <summary>
    /// Copies both label layers onto the map's Graphics at the origin. The connecting-airway layer
    /// goes second, so it lies on top of the ordinary labels.
    /// </summary>
    public void UpdateAwyLabels()
    {
      try
      {
        g.DrawImage(_airwayLabelsBmp, new Point(0, 0));
        g.DrawImage(_ConnAirwayLabelsBmp, new Point(0, 0));
      }
      catch (Exception ex)
      {
        throw new Exception("Map - clsMap", ex);
      }
    }

    /// <summary>
    /// Stores a clone of the current map image as the snapshot that LoadBit restores.
    /// </summary>
    public void SaveBit()
    {
      try
      {
        _bit = (Bitmap)Image.Clone();
      }
      catch (Exception ex)
      {
        throw new Exception("Map - clsMap", ex);
      }
    }

    /// <summary>
    /// Restores the map to the SaveBit snapshot, or to a blank MapWidth x MapHeight bitmap if none
    /// exists. The snapshot is cloned again, so it survives for later restores. The old Graphics is
    /// disposed before the new image is made, and the old image only after the new Graphics exists.
    /// </summary>
    public void LoadBit()
    {
      try
      {
        var OldImage = Image;
        g?.Dispose();
        if (_bit == null)
          Image = new Bitmap(MapWidth, MapHeight);
        else
          Image = (Bitmap)_bit.Clone();

        g = Graphics.FromImage(Image);
        OldImage?.Dispose();
      }
      catch (Exception ex)
      {
        throw new Exception("Map - clsMap", ex);
      }
    }

    public void SaveToFile(string Filename)
    {
      try
      {
        // A 0x0 size tells the other overload to keep the image's own dimensions.
        SaveToFile(Filename, new System.Drawing.Size(0, 0));
      }
      catch (Exception ex)
      {
        throw new Exception("Map - clsMap", ex);
      }
    }

    /// <summary>
    /// Writes the image unchanged when both dimensions are zero; otherwise it stretches it onto a
    /// new bitmap of the requested size. Only one dimension being zero makes the Bitmap constructor
    /// throw, which arrives wrapped.
    /// </summary>
    public void SaveToFile(string Filename, Size PictureSize)
    {
      try
      {
        if (PictureSize.Height == 0 && PictureSize.Width == 0)
          Image.Save(Filename);
        else
        {
          var SavePic = new Bitmap(PictureSize.Width, PictureSize.Height);
          var gr = Graphics.FromImage(SavePic);
          gr.DrawImage(Image, 0, 0, SavePic.Width, SavePic.Height);
          SavePic.Save(Filename);
        }
      }
      catch (Exception ex)
      {
        throw new Exception("Map - clsMap", ex);
      }
    }
    public void Print()
    {
      try
      {
        // The map image goes to the default printer, scaled to fit inside the page margins.
        using (var Doc = new System.Drawing.Printing.PrintDocument())
        {
          Doc.PrintPage += (sender, e) =>
          {
            // Uses the smaller of the two ratios so the whole image fits while keeping its
            // proportions. For a 1300x900 image and 650x900 margins, the ratios are 0.5 and 1.0,
            // so it prints at 650x450 in the top-left of the margins.
            float Scale = Math.Min((float)e.MarginBounds.Width / Image.Width, (float)e.MarginBounds.Height / Image.Height);
            e.Graphics.DrawImage(Image, e.MarginBounds.Left, e.MarginBounds.Top, Image.Width * Scale, Image.Height * Scale);
          };
          Doc.Print();
        }
      }
      catch (Exception ex)
      {
        throw new Exception("Map - clsMap", ex);
      }
    }

    /// <summary>
    /// No data is read here; the method only sets the shared flag.
    /// </summary>
    public void LoadAllData()
    {
      try
      {
        //Load all Data (load All is needed for Complete info)
        FastroutingData.Common.LoadAll = true;
      }
      catch (Exception ex)
      {
        throw new Exception("Map - clsMap", ex);
      }

    }

    /// <summary>
    /// Each entry in AptDataList is a comma-separated line whose last field, with quotes removed,
    /// is the airport id. The ids are collected into one "/A/B/" lookup, and each id is then
    /// resolved from the database result or, failing that, from the line itself. PriceCalcAptList
    /// ends up in input order, with one entry per id, including duplicates.
    /// </summary>
    public void LoadPriceCalcAPTs(List<string> AptDataList)
    {
      MapProcess Process = new MapProcess();
      List<SelnoTix.Legacy.MapItems.clsMapItem> AptList;
      SelnoTix.Legacy.MapItems.clsMapItem AptItem;
      string TayLookUp = "/";
      bool SaveLoadAllApts = false;

      try
      {
        Process.Start("Loading APTs");
        Map_Action?.Invoke(Process.ToString());

        // Angepasst, da sonst die AZBs in den Pricecalc APTs enthalten sind.
        SaveLoadAllApts = LoadAllApts;
        FastroutingData.DataLists.PriceCalcAptList.Clear();
        // LoadAllApts is forced on only for this lookup; the finally block puts back the saved
        // value even when loading fails.
        LoadAllApts = true;

        SelnoTix.Legacy.NavItems.clsAPT aTemp;

        string Apt;
        foreach (string tStr in AptDataList)
        {
          Apt = tStr.Substring(tStr.LastIndexOf(",") + 1);
          Apt = Apt.Replace("\"", "");
          TayLookUp = TayLookUp + Apt + "/";
        }
        AptList = FindAPTs(TayLookUp);
        // Splitting "/A/B/" on '/' yields empty strings at both ends, which the IsNullOrEmpty test
        // skips.
        foreach (string Str in TayLookUp.Split('/'))
        {
          Apt = Str;
          if (!string.IsNullOrEmpty(Apt))
          {
            AptItem = null;
            foreach (SelnoTix.Legacy.MapItems.clsMapItem Item in AptList)
            {
              // Ids are compared exactly, with no trimming or case folding.
              if ((Item.Id ?? "") == (Apt ?? ""))
              {
                AptItem = Item;
                break;
              }
            }
            // If neither the database nor the price-calc data knows the id, aTemp is null and a
            // null entry is added, keeping positions in step with the input.
            if (AptItem == null)
              aTemp = GetAptFromPriceCalcAPTList(Apt, AptDataList);
            else
              aTemp = (SelnoTix.Legacy.NavItems.clsAPT)AptItem.Item;
            FastroutingData.DataLists.PriceCalcAptList.Add(aTemp);
          }
        }
        Process.Stop("APTs loaded.");
        Map_Action?.Invoke(Process.ToString());
      }
      catch (Exception ex)
      {
        throw new Exception("Map - clsMap", ex);
      }
      finally
      {
        LoadAllApts = SaveLoadAllApts;
      }
    }

    /// <summary>
    /// Builds an airport from the first line whose last field matches AptId; returns null when no
    /// line matches. Fields are read in order: latitude, longitude, then a third quoted text field.
    /// For example, 12.5,-3.25,"Foo","AAAA" gives lat 12.5, long -3.25 and text Foo. A line with
    /// fewer than three commas makes Substring get a negative length and throw.
    /// </summary>
    private SelnoTix.Legacy.NavItems.clsAPT GetAptFromPriceCalcAPTList(string AptId, List<string> AptDataList)
    {
      SelnoTix.Legacy.NavItems.clsAPT Ret = null;

      try
      {
        int Pos = 0;
        string CurrentId, SubStr;
        float Lat, Long;

        foreach (string PriceCalcApt in AptDataList)
        {
          CurrentId = PriceCalcApt.Substring(PriceCalcApt.LastIndexOf(",") + 1);
          CurrentId = CurrentId.Replace("\"", "");
          if ((AptId ?? "") == (CurrentId ?? ""))
          {
            Pos = 0;
            SubStr = PriceCalcApt.Substring(Pos, PriceCalcApt.IndexOf(",", Pos) - Pos);
            // The '.' is swapped for the current culture's decimal separator because
            // Conversions.ToSingle parses with the current culture.
            Lat = Conversions.ToSingle(SubStr.Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator));
            // Moves Pos to just past the comma that ended the field read above.
            Pos = Pos + (PriceCalcApt.IndexOf(",", Pos) - Pos) + 1;
            SubStr = PriceCalcApt.Substring(Pos, PriceCalcApt.IndexOf(",", Pos) - Pos);
            Long = Conversions.ToSingle(SubStr.Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator));
            Pos = Pos + (PriceCalcApt.IndexOf(",", Pos) - Pos) + 1;
            SubStr = PriceCalcApt.Substring(Pos, PriceCalcApt.IndexOf(",", Pos) - Pos);
            SubStr = SubStr.Replace("\"", "");

            Ret = new SelnoTix.Legacy.NavItems.clsAPT(AptId, Lat, Long, 0, SubStr, 0, 0, "", "", false, false);
            break;
          }
        }
        return Ret;
      }
      catch (Exception ex)
      {
        throw new Exception("Map - clsMap", ex);
      }
    }

    /// <summary>
    /// The lists are handed to NatTrackLoader by ref, so its constructor may replace any of them.
    /// The locals are written back to FastroutingData straight after construction, before
    /// NATLoader.LoadNAT runs, so only replacements made in the constructor reach the shared lists
    /// this way. Unlike most methods here, exceptions are not wrapped.
    /// </summary>
    public void LoadNAT()
    {
      var NATTrackList = FastroutingData.DataLists.NATList;
      var NATOppositeDataList = FastroutingData.DataLists.NATOppositeList;
      var NATSRSList = FastroutingData.DataLists.NATSRSList;
      var NATOppositeSRSList = FastroutingData.DataLists.NATOppositeSRSList;
      var _SRSList = FastroutingData.DataLists.SRSList;
      NATLoader = new NatTrackLoader(FastroutingData.StartData.ADEP, FastroutingData.StartData.DEST, FastroutingData.StartData.NAVDataSet,
                                     ref NATTrackList,
                                    ref NATOppositeDataList,
                                    ref NATSRSList,
                                    ref NATOppositeSRSList,
                                    ref _SRSList
                                    );

      FastroutingData.DataLists.NATList = NATTrackList;
      FastroutingData.DataLists.NATOppositeList = NATOppositeDataList;
      FastroutingData.DataLists.NATSRSList = NATSRSList;
      FastroutingData.DataLists.NATOppositeSRSList = NATOppositeSRSList;
      FastroutingData.DataLists.SRSList = _SRSList;

      NATLoader.LoadNAT();
    }

    /// <summary>
    /// Holds the loader created by the most recent LoadNAT call.
    /// </summary>
    public NatTrackLoader NATLoader { get; set; }

    /// <summary>
    /// Empties the NAT, AUSOTS and PACOTS track lists. It then rebuilds SRSList as a new list that
    /// keeps only non-null entries not flagged IsMNPSTrack. PACOTS main tracks are flagged, so they
    /// are dropped, while AUSOTS items and PACOTS additional routes, flagged false, stay.
    /// </summary>
    private void ClearNATSRS()
    {
      var TmpSRSList = new List<clsSRSData>();

      try
      {
        FastroutingData.DataLists.NATSRSList.Clear();
        FastroutingData.DataLists.AUSOTSSRSList.Clear();
        FastroutingData.DataLists.AUSOTSOppositeSRSList.Clear();
        FastroutingData.DataLists.PACOTSSRSList.Clear();
        FastroutingData.DataLists.PACOTSOppositeSRSList.Clear();
        foreach (clsSRSData SRSData in FastroutingData.DataLists.SRSList)
        {
          if (SRSData != null && !SRSData.IsMNPSTrack)
            TmpSRSList.Add(SRSData);
        }
        FastroutingData.DataLists.SRSList = TmpSRSList;
      }
      catch (Exception ex)
      {
        throw new Exception("Map - clsMap", ex);
      }
    }

    /// <summary>
    /// SetUseAUSOTS decides whether anything loads at all. When the AUSOTS.PPS file yields data,
    /// both directions are processed and the same-direction SRS entries are appended to SRSList.
    /// ProcessAUSOTS has already added its per-routing SRS items there, so SRSList receives both
    /// sets. Only the outer process messages are reported through Map_Action.
    /// </summary>
    public void LoadAUSOTS()
    {
      try
      {
        SetUseAUSOTS();
        if (FastroutingData.StartData.LoadAUSOTS)
        {
          var Process = new MapProcess();
          Process.Start("Loading AUSOTS data");
          Map_Action?.Invoke(Process.ToString());
          var P2 = new MapProcess();
          P2.Start("Loading AUSOTS file");
          FastroutingData.DataLists.AUSOTSList = new clsAUSOTSFile().Load("AUSOTS.PPS");
          P2.Stop("AUSOTS file loaded.");
          if (FastroutingData.DataLists.AUSOTSList != null)
          {
            var P4 = new MapProcess();
            P4.Start("Processing AUSOTS data");
            ProcessAUSOTS();
            P4.Start("AUSOTS data processed");
            var P3 = new MapProcess();
            P3.Start("Processing AUSOTS Opposite data");
            ProcessOppositeAUSOTS();
            P3.Start("AUSOTS Opposite data processed");
            foreach (var SRS in FastroutingData.DataLists.AUSOTSSRSList)
            {
              FastroutingData.DataLists.SRSList.Add(SRS);
            }
          }
          Process.Stop("AUSOTS data loaded.");
          Map_Action?.Invoke(Process.ToString());
        }
      }
      catch (Exception ex)
      {
        throw new Exception("Map - clsMap", ex);
      }
    }

    /// <summary>
    /// Sets LoadAUSOTS when either the departure (westbound check) or the destination (eastbound
    /// check) id starts with "Y" or "NZ". If ADEP, DEST or either position is null, the flag keeps
    /// whatever value it had before. Any failure is rethrown as a new exception that carries only
    /// the original's text.
    /// </summary>
    private void SetUseAUSOTS()
    {
      try
      {
        if ((FastroutingData.StartData.ADEP != null && FastroutingData.StartData.DEST != null) &&
            (FastroutingData.StartData.ADEP.Position != null && FastroutingData.StartData.DEST.Position != null))
        {
          if (CheckAUSOTSWestbound())
          {
            FastroutingData.StartData.LoadAUSOTS = true;
          }
          else if (CheckAUSOTSEastbound())
          {
            FastroutingData.StartData.LoadAUSOTS = true;
          }
          else
          {
            FastroutingData.StartData.LoadAUSOTS = false;
          }
        }
      }
      catch (Exception e)
      {
        throw new Exception(e.ToString());
      }
    }

    /// <summary>
    /// True when the departure id begins with "Y" or "NZ"; a null Id throws and is wrapped.
    /// </summary>
    private bool CheckAUSOTSWestbound()
    {
      var Ret = false;
      try
      {
        if (FastroutingData.StartData.ADEP != null)
        {
          if (FastroutingData.StartData.ADEP.Id.StartsWith("Y") || FastroutingData.StartData.ADEP.Id.StartsWith("NZ"))
          {
            Ret = true;
          }
        }
      }
      catch (Exception ex)
      {
        throw new Exception("clsAutoRoute - CheckAUSOTS", ex);
      }

      return Ret;
    }

    /// <summary>
    /// True when the destination id begins with "Y" or "NZ"; a null Id throws and is wrapped.
    /// </summary>
    private bool CheckAUSOTSEastbound()
    {
      var Ret = false;
      try
      {
        if (FastroutingData.StartData.DEST != null)
        {
          if (FastroutingData.StartData.DEST.Id.StartsWith("Y") || FastroutingData.StartData.DEST.Id.StartsWith("NZ"))
          {
            Ret = true;
          }
        }
      }
      catch (Exception ex)
      {
        throw new Exception("clsAutoRoute - CheckAUSOTS", ex);
      }

      return Ret;
    }

    private List<clsSRSData> ProcessAUSOTS()      // Erfassung aktuelles AUSOTS mit getrennten Ost/West-Verläufen
    {
      // The helper turns the parsed AUSOTS data into SRS entries for this departure, destination,
      // flight level and TACAN setting, bounded by the original BL/TR positions. The result
      // replaces AUSOTSSRSList.
      FastroutingData.DataLists.AUSOTSSRSList = NAVDataHelperInstance.ProcessAUSOTS(
                                                                      FastroutingData.StartData.ADEP,
                                                                      FastroutingData.StartData.DEST,
                                                                      FastroutingData.DataLists.AUSOTSList,
                                                                      FastroutingData.StartData.FlightLevel,
                                                                      FastroutingData.StartData.LoadTacanRoutes,
                                                                      FastroutingData.StartData.OrigBLPos,
                                                                      FastroutingData.StartData.OrigTRPos);

      // Each routing item under each data item's Rts becomes its own SRS entry, added directly to
      // SRSList. These entries are flagged IsMNPSTrack false, so ClearNATSRS leaves them in place.
      foreach (clsAUSOTSData dataItem in FastroutingData.DataLists.AUSOTSList)
      {
        foreach (clsAUSOTSData RoutingItem in dataItem.Rts)
        {
          var SRSItem = NAVDataHelperInstance.GetSRSFromAUSOTS(RoutingItem);
          if (SRSItem != null)
          {
            SRSItem.IsMNPSTrack = false;
            FastroutingData.DataLists.SRSList.Add(SRSItem);
          }
        }
      }

      return FastroutingData.DataLists.AUSOTSSRSList;
    }

    private List<clsSRSData> ProcessOppositeAUSOTS()   // Erfassung AUSOTS Opposite-Directions
    {
      // Stores the opposite-direction entries separately; LoadAUSOTS does not merge this list into
      // SRSList.
      FastroutingData.DataLists.AUSOTSOppositeSRSList = NAVDataHelperInstance.ProcessOppositeAUSOTS(
                                                                      FastroutingData.StartData.ADEP,
                                                                      FastroutingData.StartData.DEST,
                                                                      FastroutingData.DataLists.AUSOTSList,
                                                                      FastroutingData.StartData.FlightLevel,
                                                                      FastroutingData.StartData.LoadTacanRoutes,
                                                                      FastroutingData.StartData.OrigBLPos,
                                                                      FastroutingData.StartData.OrigTRPos);


      return FastroutingData.DataLists.AUSOTSOppositeSRSList;
    }

    /// <summary>
    /// Unlike the AUSOTS path, PACOTSSRSList is not cleared here. Calling this twice without
    /// ClearNATSRS in between adds the tracks to both lists a second time.
    /// </summary>
    public void LoadPACOTS()
    {
      try
      {
        SetUsePACOTS();
        if (FastroutingData.StartData.LoadPACOTS)
        {
          ProcessPACOTS();
          ProcessOppositePACOTS();
          foreach (clsSRSData SRS in FastroutingData.DataLists.PACOTSSRSList)
          {
            FastroutingData.DataLists.SRSList.Add(SRS);
          }
        }

      }
      catch (Exception ex)
      {
        throw new Exception("Map - clsMap", ex);
      }
    }

    /// <summary>
    /// Always assigns the flag, so a missing airport or position turns PACOTS off rather than
    /// keeping the previous value.
    /// </summary>
    public void SetUsePACOTS()
    {
      try
      {
        FastroutingData.StartData.LoadPACOTS = ShouldUsePACOTS(FastroutingData.StartData.ADEP, FastroutingData.StartData.DEST);
      }
      catch (Exception e)
      {
        throw new Exception(e.ToString());
      }
    }
    
    /// <summary>
    /// Returns false when either airport or its position is missing; otherwise the decision rests
    /// purely on the two longitudes.
    /// </summary>
    public static bool ShouldUsePACOTS(SelnoTix.Legacy.NavItems.clsAPT departureAirport, SelnoTix.Legacy.NavItems.clsAPT destinationAirport)
    {
      try
      {
        if (departureAirport == null || destinationAirport == null || departureAirport.Position == null || destinationAirport.Position == null)
        {
          return false;
        }

        return ShouldUsePACOTS(departureAirport.Position, destinationAirport.Position);
      }
      catch (Exception e)
      {        
        throw new Exception(e.ToString());
      }
    }

    /// <summary>
    /// True only when both longitudes are beyond ±90 degrees, in any combination of signs. For
    /// example, 140 and -120 match the fourth branch and give true; 140 and 10 give false; exactly
    /// 90 or -90 counts as not beyond.
    /// </summary>
    public static bool ShouldUsePACOTS(SelnoTix.Legacy.Navigation.clsPosition departureAirportPosition, SelnoTix.Legacy.Navigation.clsPosition destinationAirportPosition)
    {
      try
      {
        if (departureAirportPosition == null || destinationAirportPosition == null)
        {
          return false;
        }

        //evaluation if one or both are west of the dateline        
        if (departureAirportPosition.Longitude > 90 && destinationAirportPosition.Longitude > 90)
        {
          //both west of dateline
          return true;
        }
        else if (departureAirportPosition.Longitude < -90 && destinationAirportPosition.Longitude < -90)
        {
          //both east of dateline
          return true;
        }
        else if (departureAirportPosition.Longitude < -90 && destinationAirportPosition.Longitude > 90)
        {
          //trans pac east to west
          return true;
        }
        else if (departureAirportPosition.Longitude > 90 && destinationAirportPosition.Longitude < -90)
        {
          //trans pac west to east
          return true;
        }

        return false;
      }
      catch (Exception e)
      {
        throw new Exception(e.ToString());
      }
    }

    /// <summary>
    /// Each non-null track in PACOTSList gives a main SRS entry flagged IsMNPSTrack, followed by
    /// its additional routes. Additional routes are added only when the main entry could be built.
    /// A null PACOTSList throws here and is wrapped by LoadPACOTS.
    /// </summary>
    private List<clsSRSData> ProcessPACOTS()
    {
      foreach(PacotsTrack pacotsTrack in FastroutingData.DataLists.PACOTSList)
      {
        if (pacotsTrack != null)
        {
          var SRSItem = GetSRSFromPACOTS(pacotsTrack);

          if (SRSItem != null)
          {
            SRSItem.IsMNPSTrack = true;
            FastroutingData.DataLists.PACOTSSRSList.Add(SRSItem);

            // Additional Routes
            var additionalSRSItems = GetAdditionalRoutesFromPACOTS(pacotsTrack);
            if (additionalSRSItems != null)
            {
              foreach (var addSRSItem in additionalSRSItems)
              {
                if (addSRSItem != null)
                {
                  FastroutingData.DataLists.PACOTSSRSList.Add(addSRSItem);
                }
              }
            }
          }
        }
      }

      return FastroutingData.DataLists.PACOTSSRSList;
    }


    /// <summary>
    /// Get a SRS from a Pacots Track
    /// </summary>
    /// <param name="pacotsTrack"></param>
    /// <returns></returns>
    private clsSRSData GetSRSFromPACOTS(PacotsTrack pacotsTrack)
    {
      // Returns null when the track has no route items. A null Identifier is not checked and would
      // throw below.
      if (pacotsTrack == null || pacotsTrack.Route == null || pacotsTrack.Route.RouteItems == null)
      {
        return null;
      }

      clsSRSData Item = new clsSRSData();
      Item.Identifier = pacotsTrack.Identifier.Name;

      List<clsSRSData.clsSRSPoint> SRSPoints = new List<clsSRSData.clsSRSPoint>();
      foreach (var routeItem in pacotsTrack.Route.RouteItems)
      {
        // Items without a position are skipped, but the point copied is routeItem.Point. A track
        // whose items all lack positions yields an entry with an empty point list.
        if (routeItem != null && routeItem.Position != null)
        {
          var PT = new clsSRSData.clsSRSPoint() { Point = routeItem.Point };
          SRSPoints.Add(PT);
        }
      }

      Item.SRSPoints = SRSPoints;

      return Item;
    }

    /// <summary>
    /// Get additional routes from a Pacots Track's Post Route Info
    /// </summary>
    /// <param name="pacotsTrack"></param>
    /// <returns></returns>
    private List<clsSRSData> GetAdditionalRoutesFromPACOTS(PacotsTrack pacotsTrack)
    {
      // Never returns null; a track without post-route info yields an empty list.
      List<clsSRSData> retList = new List<clsSRSData>();

      if (pacotsTrack == null || pacotsTrack.PostRouteInfo == null || pacotsTrack.PostRouteInfo.Routes == null)
      {
        return retList;
      }

      foreach (var route in pacotsTrack.PostRouteInfo.Routes)
      {
        if (route != null && route.RouteItems != null && route.RouteItems.Any())
        {
          var first = route.RouteItems.First();
          var last = route.RouteItems.Last();

          // A route is used only if its first and last items both carry an identifier, because
          // these form the name. A route from AAA to BBB becomes "AAA-BBB", flagged IsMNPSTrack
          // false.
          if (first != null && !string.IsNullOrEmpty(first.Identifier) && last != null && !string.IsNullOrEmpty(last.Identifier))
          {
            clsSRSData srsData = new clsSRSData() { Identifier = first.Identifier + "-" + last.Identifier, IsMNPSTrack = false };

            List<clsSRSData.clsSRSPoint> SRSPoints = new List<clsSRSData.clsSRSPoint>();
            foreach (var routeItem in route.RouteItems)
            {
              if (routeItem != null && routeItem.Position != null)
              {
                var PT = new clsSRSData.clsSRSPoint() { Point = routeItem.Point };
                SRSPoints.Add(PT);
              }
            }

            srsData.SRSPoints = SRSPoints;

            retList.Add(srsData);
          }
        }
      }

      return retList;
    }

    /// <summary>
    /// Returns the shared list untouched; nothing is computed for the opposite direction.
    /// </summary>
    private List<clsSRSData> ProcessOppositePACOTS()   // Erfassung PACOTS Opposite-Directions not applicable 
    {
      return FastroutingData.DataLists.PACOTSOppositeSRSList;
    }

    public void DrawUDWPFromFile()
    {
      try
      {
        // Draws the waypoints of the user set in m_CurrentUser.
        DoDrawUDWPFromFile(m_CurrentUser);
      }
      catch (Exception ex)
      {
        throw new Exception("Map - clsMap", ex);
      }
    }

    public void DoDrawUDWPFromFile(IUser User)
    {
      try
      {
        // The list is loaded from file only while it is empty, so later calls reuse it. An empty
        // file result means the file is read again on every call.
        if (FastroutingData.DataLists.UDWPList.Count == 0)
          FastroutingData.DataLists.UDWPList = LoadUDWP(User);
        foreach (clsMapItem MI in FastroutingData.DataLists.UDWPList)
        {
          DrawUDWP(MI);
        }

      }
      catch (Exception ex)
      {
        throw new Exception("UDWPDataLoader - DoDrawUDWPFromFile", ex);
      }
    }

    /// <summary>
    /// Replaces the shared UDWPList with the user's file data and returns that same list.
    /// </summary>
    public List<clsMapItem> LoadUDWP(IUser User)
    {
      try
      {
        Map_Action?.Invoke("Loading User defined waypoints");
        FastroutingData.DataLists.UDWPList = FastroutingData.FileData.LoadUDWP(User);
        Map_Action?.Invoke("User defined waypoints loaded.");
        return FastroutingData.DataLists.UDWPList;
      }
      catch (Exception ex)
      {
        throw new Exception("UDWPDataLoader - DoLoadUDWP", ex);
      }
    }

    public void LoadGridMoraFromSQL()
    {
      MapProcess Process = new MapProcess();

      try
      {

        // Loads only when the view asks for grid MORA and nothing is loaded yet. An empty result
        // leaves the list empty, so the next call queries again.
        if (ViewHandler.LoadGRIDMora && FastroutingData.DataLists.GridMoraList.Count == 0)
        {
          Process.Start("Loading GridMora");
          Map_Action?.Invoke(Process.ToString());

          FastroutingData.DataLists.GridMoraList = NAVDataHelperInstance.LoadGridMoraFromSQL();
          Process.Stop("GridMora loaded.");
          Map_Action?.Invoke(Process.ToString());
        }
      }
      catch (Exception ex)
      {
        throw new Exception("Map - clsMap", ex);
      }
    }

    public void LoadStartup()
    {
      MapProcess Process = new MapProcess();

      try
      {
        // Startup airports load only in FastRoute and AR_Flex modes; any other mode leaves
        // StartData untouched.
        if ((FastroutingData.StartData.StartUpMode == FastroutingMode.FastRoute) || (FastroutingData.StartData.StartUpMode == FastroutingMode.AR_Flex))
        {
          Process.Start("Loading Startup info");
          Map_Action?.Invoke(Process.ToString());


          LoadAPTs(m_CurrentUser, FastroutingData.StartData.StrAdep, FastroutingData.StartData.StrDest, FastroutingData.StartData.StrAlt1, FastroutingData.StartData.StrAlt2);
          Process.Stop("Startup info loaded.");
          Map_Action?.Invoke(Process.ToString());

          if (FastroutingData.StartData.StartUpMode == FastroutingMode.AR_Flex)
          {
            Process.Start("Loading PriceCalc info");
            Map_Action?.Invoke(Process.ToString());

            // A null result means no price-calc data, which switches PriceCalcMode off; otherwise
            // the mode is switched on even if no airports resolve.
            List<string> PriceCalcData = new clsPriceCalcFile().Load();
            if (PriceCalcData == null)
              FastroutingData.StartData.PriceCalcMode = false;
            else
            {
              LoadPriceCalcAPTs(PriceCalcData);
              FastroutingData.StartData.PriceCalcMode = true;
              // The first two price-calc airports override the ADEP and DEST set by LoadAPTs just
              // above. Either can be null if its id was not found anywhere.
              if (FastroutingData.DataLists.PriceCalcAptList.Count > 0)
                FastroutingData.StartData.ADEP = FastroutingData.DataLists.PriceCalcAptList[0];
              if (FastroutingData.DataLists.PriceCalcAptList.Count > 1)
                FastroutingData.StartData.DEST = FastroutingData.DataLists.PriceCalcAptList[1];
            }
            Process.Stop("PriceCalc info loaded.");
            Map_Action?.Invoke(Process.ToString());
          }

        }
      }
      catch (Exception ex)
      {
        throw new Exception("Map - clsMap", ex);
      }
    }

    /// <summary>
    /// ADEP and DEST are assigned on every call. ALT1 and ALT2 are set only for non-empty ids, so
    /// earlier alternates otherwise stay in place.
    /// </summary>
    private void LoadAPTs(IUser user, string strAdep, string strDest, string strAlt1, string strAlt2)
    {
      FastroutingData.StartData.ADEP = LoadSingleAPT(user, strAdep);
      FastroutingData.StartData.DEST = LoadSingleAPT(user, strDest);
      if (!string.IsNullOrEmpty(strAlt1))
        FastroutingData.StartData.ALT1 = LoadSingleAPT(user, strAlt1);
      if (!string.IsNullOrEmpty(strAlt2))
        FastroutingData.StartData.ALT2 = LoadSingleAPT(user, strAlt2);
    }
  }
}
