/*
 * Holds one flight's recalculation data in memory and moves it to and from two comma-delimited
 * text formats. The route format has one line per route point. The recalc format has a header
 * line, four airport lines and twenty ATC lines. The Write methods produce the VER003 layout; the
 * Read methods take a path and the Load methods take the same text as a string, and both parse it
 * with TextFieldParser into the public fields, RoutePoints, the airports and ATCValues. Decimal
 * text first goes through ReplaceDotWithComma to use a comma, then GetDoubleFromString converts it
 * with the current thread culture's separator, so each writer's field order must match the indexes
 * its reader uses.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic.FileIO;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace SelnoTix.Legacy
{
	/// <summary>
	/// All state is held in public fields. The readers fill the fields in place, overwriting
	/// scalars and appending to RoutePoints, so one instance can carry a loaded recalc file and a
	/// loaded route file together.
	/// </summary>
	[Serializable]
	public class RecalcRoute
	{
		public int FlightLogIDInt;

		/// <summary>
		/// Header field 1 of the recalc file; fields 1 to 4 are copied as text with no parsing.
		/// </summary>
		public string ATCIdent;

		public string PPSName;

		public string PPSNameIcaoId;

		public string Acft;

		public string Route;

		/// <summary>
		/// Header field 5. The readers store 0 when the text is not numeric instead of throwing.
		/// </summary>
		public short FL;

		public double Fuel;

		/// <summary>
		/// Header field 7, which falls back to 0 on non-numeric text.
		/// </summary>
		public short pax;

		/// <summary>
		/// Header field 8, kept as text without any parsing.
		/// </summary>
		public string STD;

		/// <summary>
		/// Header field 9, which falls back to 0 on non-numeric text like FL and pax.
		/// </summary>
		public short RouteDistNM;

		public string RouteName;

		public string RouteType;

		public string AcftTail;

		public string AcftTOA;

		/// <summary>
		/// Header field 14. From here through field 33 no numeric check is made, so an empty or
		/// non-numeric value makes the reader throw.
		/// </summary>
		public int TotalLoad;

		public int EmptyWeight;

		public int ClimbFuel;

		public short ClimbTime;

		public int DecentFuel;

		public short DecentTime;

		public short MinFL;

		public short MaxFL;

		public short TotalDistance;

		public short AltDist;

		public short DestTime;

		public short AltTime;

		public short HoldTime;

		public short ReserveTime;

		/// <summary>
		/// Written at header field 28 and again at field 47, after the crew block; the readers take
		/// it only from field 28.
		/// </summary>
		public double TripFuel;

		public double HoldFuel;

		/// <summary>
		/// Header field 30. VER003 reads it as a decimal and rounds, so "1234,6" becomes 1235,
		/// while VER002 expects plain integer text.
		/// </summary>
		public int AltFuel;

		public int ActCargo;

		public double ActTOW;

		public double Elw;

		/// <summary>
		/// Fields 34 to 36 exist only in VER003. A VER002 file leaves FuelPolicy, CruisePolicy and
		/// WeightBalancePolicy unchanged.
		/// </summary>
		public string FuelPolicy;

		public short CruisePolicy;

		public short WeightBalancePolicy;

		/// <summary>
		/// Each airport is one eight-field line in the order NM, FL, Ident, LAT, LON, VAR, ELEV,
		/// RWYLength. The airports are written and read in the sequence DEP, DEST, ALT1, ALT2, and
		/// the instances exist up front so the readers can assign into them.
		/// </summary>
		public RecalcInfoAirport DEP = new RecalcInfoAirport();

		public RecalcInfoAirport DEST = new RecalcInfoAirport();

		public RecalcInfoAirport ALT1 = new RecalcInfoAirport();

		public RecalcInfoAirport ALT2 = new RecalcInfoAirport();

		/// <summary>
		/// Holds ten entries, each stored as two lines: the field text, then the data text, each
		/// wrapped in double quotes.
		/// </summary>
		public ATC[] ATCValues = new ATC[10];

		/// <summary>
		/// Filled by ReadRouteFile and LoadRouteData, which append without clearing, so loading
		/// twice into one instance holds both sets of points.
		/// </summary>
		public List<RoutePoint> RoutePoints = new List<RoutePoint>();

		/// <summary>
		/// Maps to header fields 37 to 46, which are read only when the header has at least 47
		/// fields.
		/// </summary>
		public string[] Crew = new string[10];

		/// <summary>
		/// Header fields 48 to 63 map to indices 0 to 15. They are read only when the header has at
		/// least 64 fields, so field 47 (the repeated TripFuel) is stepped over.
		/// </summary>
		public string[] MiscVar = new string[17];

		/// <summary>
		/// Writes a bare VER003 line, then one 29-field line per route point in list order. The
		/// fields follow the indexes ReadRouteFile uses, so a written file reads back with the same
		/// point count.
		/// </summary>
		public void WriteRouteFile(string path)
		{
			// An existing file at the path is removed before the new one is created.
			if (File.Exists(path))
			{
				File.Delete(path);
			}
			using (StreamWriter writer = new StreamWriter(path))
			{
				writer.WriteLine("VER003");
				// One builder is reused for every point. Clear after each WriteLine keeps one
				// point's fields out of the next line.
				DosStringBuilder s = new DosStringBuilder();
				foreach (RoutePoint routePoint in RoutePoints)
				{
					s.AddNumeric(routePoint.ID);
					s.AddText(routePoint.Ident);
					s.AddNumeric(routePoint.FL);
					s.AddNumeric(routePoint.Wind);
					s.AddNumeric(routePoint.Vol);
					s.AddNumeric(routePoint.ISA);
					s.AddNumeric(routePoint.LegTime);
					s.AddNumeric(routePoint.FuelUsed);
					s.AddNumeric(routePoint.LegCourse);
					s.AddNumeric(routePoint.LegDistance);
					s.AddNumeric(routePoint.LegCAT);
					s.AddText(routePoint.LegNAME);
					s.AddNumeric(routePoint.LAT);
					s.AddNumeric(routePoint.LON);
					s.AddNumeric(routePoint.VARIATION);
					s.AddNumeric(routePoint.ACCDIST);
					s.AddNumeric(routePoint.ACCTIME);
					s.AddNumeric(routePoint.MagCOURSE);
					s.AddNumeric(routePoint.TrueAirSpeed);
					s.AddNumeric(routePoint.GroundSpeed);
					s.AddNumeric(routePoint.FuelFlow);
					s.AddNumeric(routePoint.MinReqFuel);
					s.AddNumeric(routePoint.FuelFlowPerEng);
					s.AddNumeric(routePoint.Temperature);
					s.AddNumeric(routePoint.RemainingFuel);
					s.AddNumeric(routePoint.DistRemaining);
					s.AddNumeric(routePoint.TimeRemaining);
					s.AddNumeric(routePoint.MORA);
					// Field 28 carries a single frequency: FrequencyDec when it is positive,
					// otherwise the integer Frequency. Reading sets both from that field, so 118.5
					// written here comes back as FrequencyDec 118.5 and Frequency 118, because
					// Math.Round rounds halves to even.
					if (routePoint.FrequencyDec > 0.0)
					{
						s.AddNumeric(routePoint.FrequencyDec);
					}
					else
					{
						s.AddNumeric(routePoint.Frequency);
					}
					writer.WriteLine(s.TextLine);
					s.Clear();
				}
			}
		}

		/// <summary>
		/// Produces the VER003 recalc layout: a 64-field header line, four airport lines and twenty
		/// quoted ATC lines. This is the order ReadRecalcFile and LoadRecalcData consume.
		/// </summary>
		public void WriteRecalcFile(string path)
		{
			if (File.Exists(path))
			{
				File.Delete(path);
			}
			using (StreamWriter writer = new StreamWriter(path))
			{
				DosStringBuilder s = new DosStringBuilder();
				// The version tag is field 0 of the header line itself, unlike the route file
				// where it stands alone on the first line.
				s.AddText("VER003");
				s.AddText(ATCIdent);
				s.AddText(PPSName);
				s.AddText(Acft);
				s.AddText(Route);
				s.AddNumeric(FL);
				s.AddNumeric(Fuel);
				s.AddNumeric(pax);
				s.AddText(STD);
				s.AddNumeric(RouteDistNM);
				s.AddText(RouteName);
				s.AddText(RouteType);
				s.AddText(AcftTail);
				s.AddText(AcftTOA);
				s.AddNumeric(TotalLoad);
				s.AddNumeric(EmptyWeight);
				s.AddNumeric(ClimbFuel);
				s.AddNumeric(ClimbTime);
				s.AddNumeric(DecentFuel);
				s.AddNumeric(DecentTime);
				s.AddNumeric(MinFL);
				s.AddNumeric(MaxFL);
				s.AddNumeric(TotalDistance);
				s.AddNumeric(AltDist);
				s.AddNumeric(DestTime);
				s.AddNumeric(AltTime);
				s.AddNumeric(HoldTime);
				s.AddNumeric(ReserveTime);
				s.AddNumeric(TripFuel);
				s.AddNumeric(HoldFuel);
				s.AddNumeric(AltFuel);
				s.AddNumeric(ActCargo);
				s.AddNumeric(ActTOW);
				s.AddNumeric(Elw);
				s.AddText(FuelPolicy);
				s.AddNumeric(CruisePolicy);
				s.AddNumeric(WeightBalancePolicy);
				// Crew[0] to Crew[9] become header fields 37 to 46.
				for (short i = 0; i <= 9; i = (short)(i + 1))
				{
					s.AddText(Crew[i]);
				}
				// TripFuel is repeated as field 47, which puts MiscVar at field 48. The readers
				// work by these fixed positions and pass over field 47.
				s.AddNumeric(TripFuel);
				// Only MiscVar[0] to MiscVar[15] are written, giving 64 header fields in all,
				// which is exactly the count the readers require before they take MiscVar.
				for (short j = 0; j <= 15; j = (short)(j + 1))
				{
					s.AddText(MiscVar[j]);
				}
				writer.WriteLine(s.TextLine);
				s.Clear();
				// All four airport lines are always written, even for unused alternates, so a
				// reader finds every airport before the ATC block.
				s.AddNumeric(DEP.NM);
				s.AddNumeric(DEP.FL);
				s.AddText(DEP.Ident);
				s.AddNumeric(DEP.LAT);
				s.AddNumeric(DEP.LON);
				s.AddNumeric(DEP.VAR);
				s.AddNumeric(DEP.ELEV);
				s.AddNumeric(DEP.RWYLength);
				writer.WriteLine(s.TextLine);
				s.Clear();
				s.AddNumeric(DEST.NM);
				s.AddNumeric(DEST.FL);
				s.AddText(DEST.Ident);
				s.AddNumeric(DEST.LAT);
				s.AddNumeric(DEST.LON);
				s.AddNumeric(DEST.VAR);
				s.AddNumeric(DEST.ELEV);
				s.AddNumeric(DEST.RWYLength);
				writer.WriteLine(s.TextLine);
				s.Clear();
				s.AddNumeric(ALT1.NM);
				s.AddNumeric(ALT1.FL);
				s.AddText(ALT1.Ident);
				s.AddNumeric(ALT1.LAT);
				s.AddNumeric(ALT1.LON);
				s.AddNumeric(ALT1.VAR);
				s.AddNumeric(ALT1.ELEV);
				s.AddNumeric(ALT1.RWYLength);
				writer.WriteLine(s.TextLine);
				s.Clear();
				s.AddNumeric(ALT2.NM);
				s.AddNumeric(ALT2.FL);
				s.AddText(ALT2.Ident);
				s.AddNumeric(ALT2.LAT);
				s.AddNumeric(ALT2.LON);
				s.AddNumeric(ALT2.VAR);
				s.AddNumeric(ALT2.ELEV);
				s.AddNumeric(ALT2.RWYLength);
				writer.WriteLine(s.TextLine);
				s.Clear();
				// Each ATC value is written with its own quotes rather than through the builder.
				// TextFieldParser strips enclosing quotes by default, so a comma inside the text
				// stays in the single field the reader takes.
				for (short i = 0; i <= 9; i = (short)(i + 1))
				{
					writer.WriteLine("\"" + ATCValues[i].ATCField + "\"");
					writer.WriteLine("\"" + ATCValues[i].ATCData + "\"");
				}
			}
		}

		/// <summary>
		/// Parses a route file from disk and appends its points to RoutePoints. Field 0 of the
		/// first line must be VER002 or VER003, otherwise it throws with that value in the message.
		/// An empty file adds nothing and raises no error, and both versions share one point
		/// layout.
		/// </summary>
		public void ReadRouteFile(string path)
		{
			TextFieldParser reader = new TextFieldParser(path);
			try
			{
				reader.TextFieldType = FieldType.Delimited;
				reader.Delimiters = new string[] { "," };
				if (!reader.EndOfData)
				{
					string[] Lines = reader.ReadFields();
					string version = Lines[0];
					if (version == "VER002" || version == "VER003")
					{
						while (!reader.EndOfData)
						{
							Lines = reader.ReadFields();
							// Only point lines pass through ReplaceDotWithComma, so their decimals
							// reach GetDoubleFromString with a comma, which it then swaps for the
							// culture's separator.
							Lines = ReplaceDotWithComma(Lines);
							RoutePoint point = new RoutePoint();
							// Fields 0 to 26 are required. A shorter line throws when indexed, and
							// integral fields converted with Conversions throw on non-numeric
							// text.
							point.ID = Conversions.ToShort(Lines[0]);
							point.Ident = Lines[1];
							point.FL = Conversions.ToShort(Lines[2]);
							point.Wind = Conversions.ToShort(Lines[3]);
							point.Vol = Conversions.ToShort(Lines[4]);
							point.ISA = Conversions.ToShort(Lines[5]);
							point.LegTime = Conversions.ToInteger(Lines[6]);
							point.FuelUsed = GetDoubleFromString(Lines[7]);
							point.LegCourse = GetDoubleFromString(Lines[8]);
							point.LegDistance = Conversions.ToShort(Lines[9]);
							point.LegCAT = Conversions.ToShort(Lines[10]);
							point.LegNAME = Lines[11];
							point.LAT = GetDoubleFromString(Lines[12]);
							point.LON = GetDoubleFromString(Lines[13]);
							point.VARIATION = Conversions.ToShort(Lines[14]);
							point.ACCDIST = Conversions.ToShort(Lines[15]);
							point.ACCTIME = Conversions.ToShort(Lines[16]);
							point.MagCOURSE = Conversions.ToShort(Lines[17]);
							// Values kept as integers but possibly written with decimals are read
							// as doubles and rounded; a true air speed of "245,5" becomes 246
							// under half-to-even rounding.
							point.TrueAirSpeed = (short)Math.Round(GetDoubleFromString(Lines[18]));
							point.GroundSpeed = Conversions.ToShort(Lines[19]);
							point.FuelFlow = (int)Math.Round(GetDoubleFromString(Lines[20]));
							point.MinReqFuel = GetDoubleFromString(Lines[21]);
							point.FuelFlowPerEng = (long)Math.Round(GetDoubleFromString(Lines[22]));
							point.Temperature = (short)Math.Round(GetDoubleFromString(Lines[23]));
							point.RemainingFuel = GetDoubleFromString(Lines[24]);
							point.DistRemaining = Conversions.ToShort(Lines[25]);
							point.TimeRemaining = (short)Math.Round(GetDoubleFromString(Lines[26]));
							// MORA and frequency are optional trailing fields, so 27- or 28-field
							// lines still load, with the missing values set to 0.
							if (Lines.Length > 27)
							{
								point.MORA = (int)Math.Round(GetDoubleFromString(Lines[27]));
							}
							else
							{
								point.MORA = 0;
							}
							if (Lines.Length > 28)
							{
								point.Frequency = (int)Math.Round(GetDoubleFromString(Lines[28]));
							}
							else
							{
								point.Frequency = 0;
							}
							// Frequency and FrequencyDec both come from field 28, one rounded and
							// one exact, so the writer can restore whichever form was present.
							if (Lines.Length > 28)
							{
								point.FrequencyDec = GetDoubleFromString(Lines[28]);
							}
							else
							{
								point.FrequencyDec = 0.0;
							}
							RoutePoints.Add(point);
						}
					}
					else
					{
						throw new Exception("Route data file " + Lines[0] + " not supported");
					}
				}
			}
			catch (Exception exc)
			{
				throw exc;
			}
			finally
			{
				// Closes the parser and its file whether parsing finished or threw.
				reader.Close();
			}
		}

		/// <summary>
		/// Does the same parsing as ReadRouteFile, but over an in-memory string through a
		/// StringReader, so callers that already hold the text need no file on disk. Version
		/// checks, length rules and failures on bad numbers all match.
		/// </summary>
		public void LoadRouteData(string RouteFileContent)
		{
            var reader = new TextFieldParser(new StringReader(RouteFileContent))
            {
				TextFieldType = FieldType.Delimited,
				Delimiters = new string[] { "," }
			};
			try
			{
				// Empty content adds no points and raises no error.
				if(!reader.EndOfData) {
					var Lines = reader.ReadFields();
					string version = Lines[0];
					if(version == "VER002" || version == "VER003") {
						while(!reader.EndOfData) {
							Lines = reader.ReadFields();
							Lines = ReplaceDotWithComma(Lines);
							var point = new RoutePoint();
							point.ID = Conversions.ToShort(Lines[0]);
							point.Ident = Lines[1];
							point.FL = Conversions.ToShort(Lines[2]);
							point.Wind = Conversions.ToShort(Lines[3]);
							point.Vol = Conversions.ToShort(Lines[4]);
							point.ISA = Conversions.ToShort(Lines[5]);
							point.LegTime = Conversions.ToInteger(Lines[6]);
							point.FuelUsed = GetDoubleFromString(Lines[7]);
							point.LegCourse = GetDoubleFromString(Lines[8]);
							point.LegDistance = Conversions.ToShort(Lines[9]);
							point.LegCAT = Conversions.ToShort(Lines[10]);
							point.LegNAME = Lines[11];
							point.LAT = GetDoubleFromString(Lines[12]);
							point.LON = GetDoubleFromString(Lines[13]);
							point.VARIATION = Conversions.ToShort(Lines[14]);
							point.ACCDIST = Conversions.ToShort(Lines[15]);
							point.ACCTIME = Conversions.ToShort(Lines[16]);
							point.MagCOURSE = Conversions.ToShort(Lines[17]);
							point.TrueAirSpeed = (short)Math.Round(GetDoubleFromString(Lines[18]));
							point.GroundSpeed = Conversions.ToShort(Lines[19]);
							point.FuelFlow = (int)Math.Round(GetDoubleFromString(Lines[20]));
							point.MinReqFuel = GetDoubleFromString(Lines[21]);
							point.FuelFlowPerEng = (long)Math.Round(GetDoubleFromString(Lines[22]));
							point.Temperature = (short)Math.Round(GetDoubleFromString(Lines[23]));
							point.RemainingFuel = GetDoubleFromString(Lines[24]);
							point.DistRemaining = Conversions.ToShort(Lines[25]);
							point.TimeRemaining = (short)Math.Round(GetDoubleFromString(Lines[26]));
							if(Lines.Length > 27) {
								point.MORA = (int)Math.Round(GetDoubleFromString(Lines[27]));
							} else {
								point.MORA = 0;
							}
							if(Lines.Length > 28) {
								point.Frequency = (int)Math.Round(GetDoubleFromString(Lines[28]));
							} else {
								point.Frequency = 0;
							}
							if(Lines.Length > 28) {
								point.FrequencyDec = GetDoubleFromString(Lines[28]);
							} else {
								point.FrequencyDec = 0.0;
							}
							RoutePoints.Add(point);
						}
					} else {
						throw new Exception("Route data file " + Lines[0] + " not supported");
					}
				}
			} catch(Exception exc) {
				throw exc;
			} finally {
				// Closing the parser also releases the StringReader it wraps.
				reader.Close();
			}
		}

		/// <summary>
		/// Converts decimal text using the current thread culture's decimal separator. With ','
		/// every '.' becomes ','; with '.' every ',' becomes '.'. For example, under a '.' culture
		/// "-0,25" becomes "-0.25" and returns -0.25. Text that is still non-numeric after the swap
		/// throws, as does a culture whose separator is neither character.
		/// </summary>
		public double GetDoubleFromString(string Str)
		{
			string separator = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;
			if (Operators.CompareString(separator, ",", false) == 0)
			{
				if (Information.IsNumeric(Str.Replace(".", ",")))
				{
					return Conversions.ToDouble(Str.Replace(".", ","));
				}
				throw new Exception("Invalid numeric string in current culture. Can't convert from String to Double");
			}
			if (Operators.CompareString(separator, ".", false) == 0)
			{
				if (Information.IsNumeric(Str.Replace(",", ".")))
				{
					return Conversions.ToDouble(Str.Replace(",", "."));
				}
				throw new Exception("Invalid numeric string in current culture. Can't convert from String to Double");
			}
			throw new Exception("Unknown culture. Can't convert from String to Double");
		}

		/// <summary>
		/// Parses a recalc file into the scalar fields, the four airports and ATCValues. The
		/// header's field 0 selects the layout: VER002 covers fields 0 to 33, and VER003 adds the
		/// policies, Crew and MiscVar. Any other tag, or an empty file, returns without changing
		/// anything and without an error.
		/// </summary>
		public void ReadRecalcFile(string Path)
		{
			TextFieldParser reader = new TextFieldParser(Path);
			try
			{
				reader.TextFieldType = FieldType.Delimited;
				reader.Delimiters = new string[] { "," };
				if (!reader.EndOfData)
				{
					string[] Lines = reader.ReadFields();
					// Unlike the route reader, this passes the header line itself through
					// ReplaceDotWithComma, so decimals such as Fuel or TripFuel arrive with a
					// comma.
					Lines = ReplaceDotWithComma(Lines);
					string version = Lines[0];
					if (version == "VER002")
					{
						ATCIdent = Lines[1];
						PPSName = Lines[2];
						Acft = Lines[3];
						Route = Lines[4];
						// Only FL, Fuel, pax and RouteDistNM fall back to 0 on non-numeric text;
						// every later numeric header field throws on bad input.
						if (Information.IsNumeric(Lines[5]))
						{
							FL = Conversions.ToShort(Lines[5]);
						}
						else
						{
							FL = 0;
						}
						if (Information.IsNumeric(Lines[6]))
						{
							Fuel = Conversions.ToDouble(Lines[6]);
						}
						else
						{
							Fuel = 0.0;
						}
						if (Information.IsNumeric(Lines[7]))
						{
							pax = Conversions.ToShort(Lines[7]);
						}
						else
						{
							pax = 0;
						}
						STD = Lines[8];
						if (Information.IsNumeric(Lines[9]))
						{
							RouteDistNM = Conversions.ToShort(Lines[9]);
						}
						else
						{
							RouteDistNM = 0;
						}
						RouteName = Lines[10];
						RouteType = Lines[11];
						AcftTail = Lines[12];
						AcftTOA = Lines[13];
						TotalLoad = Conversions.ToInteger(Lines[14]);
						EmptyWeight = Conversions.ToInteger(Lines[15]);
						ClimbFuel = Conversions.ToInteger(Lines[16]);
						ClimbTime = Conversions.ToShort(Lines[17]);
						DecentFuel = Conversions.ToInteger(Lines[18]);
						DecentTime = Conversions.ToShort(Lines[19]);
						MinFL = Conversions.ToShort(Lines[20]);
						MaxFL = Conversions.ToShort(Lines[21]);
						TotalDistance = Conversions.ToShort(Lines[22]);
						AltDist = Conversions.ToShort(Lines[23]);
						DestTime = Conversions.ToShort(Lines[24]);
						AltTime = Conversions.ToShort(Lines[25]);
						HoldTime = Conversions.ToShort(Lines[26]);
						ReserveTime = Conversions.ToShort(Lines[27]);
						TripFuel = Conversions.ToDouble(Lines[28]);
						HoldFuel = Conversions.ToDouble(Lines[29]);
						AltFuel = Conversions.ToInteger(Lines[30]);
						ActCargo = Conversions.ToInteger(Lines[31]);
						ActTOW = Conversions.ToDouble(Lines[32]);
						Elw = Conversions.ToDouble(Lines[33]);
						// Each airport line is read only while data remains, so a file that stops
						// early leaves the later airports holding their previous values.
						if (!reader.EndOfData)
						{
							Lines = reader.ReadFields();
							Lines = ReplaceDotWithComma(Lines);
							DEP.NM = Conversions.ToInteger(Lines[0]);
							DEP.FL = Conversions.ToShort(Lines[1]);
							DEP.Ident = Lines[2];
							DEP.LAT = GetDoubleFromString(Lines[3]);
							DEP.LON = GetDoubleFromString(Lines[4]);
							DEP.VAR = Conversions.ToShort(Lines[5]);
							DEP.ELEV = Conversions.ToShort(Lines[6]);
							DEP.RWYLength = Conversions.ToShort(Lines[7]);
						}
						if (!reader.EndOfData)
						{
							Lines = reader.ReadFields();
							Lines = ReplaceDotWithComma(Lines);
							DEST.NM = Conversions.ToInteger(Lines[0]);
							DEST.FL = Conversions.ToShort(Lines[1]);
							DEST.Ident = Lines[2];
							DEST.LAT = GetDoubleFromString(Lines[3]);
							DEST.LON = GetDoubleFromString(Lines[4]);
							DEST.VAR = Conversions.ToShort(Lines[5]);
							DEST.ELEV = Conversions.ToShort(Lines[6]);
							DEST.RWYLength = Conversions.ToShort(Lines[7]);
						}
						if (!reader.EndOfData)
						{
							Lines = reader.ReadFields();
							Lines = ReplaceDotWithComma(Lines);
							ALT1.NM = Conversions.ToInteger(Lines[0]);
							ALT1.FL = Conversions.ToShort(Lines[1]);
							ALT1.Ident = Lines[2];
							ALT1.LAT = GetDoubleFromString(Lines[3]);
							ALT1.LON = GetDoubleFromString(Lines[4]);
							ALT1.VAR = Conversions.ToShort(Lines[5]);
							ALT1.ELEV = Conversions.ToShort(Lines[6]);
							ALT1.RWYLength = Conversions.ToShort(Lines[7]);
						}
						if (!reader.EndOfData)
						{
							Lines = reader.ReadFields();
							Lines = ReplaceDotWithComma(Lines);
							ALT2.NM = Conversions.ToInteger(Lines[0]);
							ALT2.FL = Conversions.ToShort(Lines[1]);
							ALT2.Ident = Lines[2];
							ALT2.LAT = GetDoubleFromString(Lines[3]);
							ALT2.LON = GetDoubleFromString(Lines[4]);
							ALT2.VAR = Conversions.ToShort(Lines[5]);
							ALT2.ELEV = Conversions.ToShort(Lines[6]);
							ALT2.RWYLength = Conversions.ToShort(Lines[7]);
						}
						// The ATC block has no end-of-data check, so the file must hold all twenty
						// lines after the airports; ReadFields returns null at the end and
						// indexing that throws. These lines skip ReplaceDotWithComma, so dots in
						// the ATC text are kept.
						for (short i = 0; i <= 9; i = (short)(i + 1))
						{
							Lines = reader.ReadFields();
							ATCValues[i].ATCField = Lines[0];
							Lines = reader.ReadFields();
							ATCValues[i].ATCData = Lines[0];
						}
					}
					else if (version == "VER003")
					{
						ATCIdent = Lines[1];
						PPSName = Lines[2];
						Acft = Lines[3];
						Route = Lines[4];
						if (Information.IsNumeric(Lines[5]))
						{
							FL = Conversions.ToShort(Lines[5]);
						}
						else
						{
							FL = 0;
						}
						// VER003 reads Fuel through GetDoubleFromString, so the comma produced
						// above is swapped for the culture's separator.
						if (Information.IsNumeric(Lines[6]))
						{
							Fuel = GetDoubleFromString(Lines[6]);
						}
						else
						{
							Fuel = 0.0;
						}
						if (Information.IsNumeric(Lines[7]))
						{
							pax = Conversions.ToShort(Lines[7]);
						}
						else
						{
							pax = 0;
						}
						STD = Lines[8];
						if (Information.IsNumeric(Lines[9]))
						{
							RouteDistNM = Conversions.ToShort(Lines[9]);
						}
						else
						{
							RouteDistNM = 0;
						}
						RouteName = Lines[10];
						RouteType = Lines[11];
						AcftTail = Lines[12];
						AcftTOA = Lines[13];
						TotalLoad = Conversions.ToInteger(Lines[14]);
						EmptyWeight = Conversions.ToInteger(Lines[15]);
						ClimbFuel = Conversions.ToInteger(Lines[16]);
						ClimbTime = Conversions.ToShort(Lines[17]);
						DecentFuel = Conversions.ToInteger(Lines[18]);
						DecentTime = Conversions.ToShort(Lines[19]);
						MinFL = Conversions.ToShort(Lines[20]);
						MaxFL = Conversions.ToShort(Lines[21]);
						TotalDistance = Conversions.ToShort(Lines[22]);
						AltDist = Conversions.ToShort(Lines[23]);
						DestTime = Conversions.ToShort(Lines[24]);
						AltTime = Conversions.ToShort(Lines[25]);
						HoldTime = Conversions.ToShort(Lines[26]);
						ReserveTime = Conversions.ToShort(Lines[27]);
						TripFuel = GetDoubleFromString(Lines[28]);
						HoldFuel = GetDoubleFromString(Lines[29]);
						AltFuel = (int)Math.Round(GetDoubleFromString(Lines[30]));
						ActCargo = Conversions.ToInteger(Lines[31]);
						ActTOW = Conversions.ToDouble(Lines[32]);
						Elw = Conversions.ToDouble(Lines[33]);
						FuelPolicy = Lines[34];
						if (Information.IsNumeric(Lines[35]))
						{
							CruisePolicy = Conversions.ToShort(Lines[35]);
						}
						else
						{
							CruisePolicy = 0;
						}
						if (Information.IsNumeric(Lines[36]))
						{
							WeightBalancePolicy = Conversions.ToShort(Lines[36]);
						}
						else
						{
							WeightBalancePolicy = 0;
						}
						// Crew is taken only when all ten crew fields exist, meaning at least 47
						// fields; a 40-field header leaves Crew unchanged.
						if (Lines.Length >= 47)
						{
							for (short i = 37; i <= 46; i = (short)(i + 1))
							{
								Crew[i - 37] = Lines[i];
							}
						}
						// MiscVar needs all 64 fields, and the loop starts at 48, so field 47 is
						// never read.
						if (Lines.Length >= 64)
						{
							for (short j = 48; j <= 63; j = (short)(j + 1))
							{
								MiscVar[j - 48] = Lines[j];
							}
						}
						if (!reader.EndOfData)
						{
							Lines = reader.ReadFields();
							Lines = ReplaceDotWithComma(Lines);
							DEP.NM = Conversions.ToInteger(Lines[0]);
							DEP.FL = Conversions.ToShort(Lines[1]);
							DEP.Ident = Lines[2];
							DEP.LAT = GetDoubleFromString(Lines[3]);
							DEP.LON = GetDoubleFromString(Lines[4]);
							DEP.VAR = Conversions.ToShort(Lines[5]);
							DEP.ELEV = Conversions.ToShort(Lines[6]);
							DEP.RWYLength = Conversions.ToShort(Lines[7]);
						}
						if (!reader.EndOfData)
						{
							Lines = reader.ReadFields();
							Lines = ReplaceDotWithComma(Lines);
							DEST.NM = Conversions.ToInteger(Lines[0]);
							DEST.FL = Conversions.ToShort(Lines[1]);
							DEST.Ident = Lines[2];
							DEST.LAT = GetDoubleFromString(Lines[3]);
							DEST.LON = GetDoubleFromString(Lines[4]);
							DEST.VAR = Conversions.ToShort(Lines[5]);
							DEST.ELEV = Conversions.ToShort(Lines[6]);
							DEST.RWYLength = Conversions.ToShort(Lines[7]);
						}
						if (!reader.EndOfData)
						{
							Lines = reader.ReadFields();
							Lines = ReplaceDotWithComma(Lines);
							ALT1.NM = Conversions.ToInteger(Lines[0]);
							ALT1.FL = Conversions.ToShort(Lines[1]);
							ALT1.Ident = Lines[2];
							ALT1.LAT = GetDoubleFromString(Lines[3]);
							ALT1.LON = GetDoubleFromString(Lines[4]);
							ALT1.VAR = Conversions.ToShort(Lines[5]);
							ALT1.ELEV = Conversions.ToShort(Lines[6]);
							ALT1.RWYLength = Conversions.ToShort(Lines[7]);
						}
						if (!reader.EndOfData)
						{
							Lines = reader.ReadFields();
							Lines = ReplaceDotWithComma(Lines);
							ALT2.NM = Conversions.ToInteger(Lines[0]);
							ALT2.FL = Conversions.ToShort(Lines[1]);
							ALT2.Ident = Lines[2];
							ALT2.LAT = GetDoubleFromString(Lines[3]);
							ALT2.LON = GetDoubleFromString(Lines[4]);
							ALT2.VAR = Conversions.ToShort(Lines[5]);
							ALT2.ELEV = Conversions.ToShort(Lines[6]);
							ALT2.RWYLength = Conversions.ToShort(Lines[7]);
						}
						for (short k = 0; k <= 9; k = (short)(k + 1))
						{
							Lines = reader.ReadFields();
							ATCValues[k].ATCField = Lines[0];
							Lines = reader.ReadFields();
							ATCValues[k].ATCData = Lines[0];
						}
					}
				}
			}
			catch (Exception exc)
			{
				throw exc;
			}
			finally
			{
				// Closes the parser and its file whether parsing finished or threw.
				reader.Close();
			}
		}

		/// <summary>
		/// A string-based twin of ReadRecalcFile, with the same version selection, zero defaults,
		/// optional crew and MiscVar blocks, and failure when the twenty ATC lines are missing.
		/// </summary>
		public void LoadRecalcData(string RecalcFileContent)
		{
            var reader = new TextFieldParser(new StringReader(RecalcFileContent))
            {
				TextFieldType = FieldType.Delimited,
				Delimiters = new string[] { "," }
			};
			try
			{
				// Empty content, like an unknown version tag, leaves every field unchanged.
				if(!reader.EndOfData) {
					var Lines = reader.ReadFields();
					Lines = ReplaceDotWithComma(Lines);
					string version = Lines[0];
					if (version == "VER002")
					{
						ATCIdent = Lines[1];
						PPSName = Lines[2];
						Acft = Lines[3];
						Route = Lines[4];
						if (Information.IsNumeric(Lines[5]))
						{
							FL = Conversions.ToShort(Lines[5]);
						}
						else
						{
							FL = 0;
						}
						if (Information.IsNumeric(Lines[6]))
						{
							Fuel = Conversions.ToDouble(Lines[6]);
						}
						else
						{
							Fuel = 0.0;
						}
						if (Information.IsNumeric(Lines[7]))
						{
							pax = Conversions.ToShort(Lines[7]);
						}
						else
						{
							pax = 0;
						}
						STD = Lines[8];
						if (Information.IsNumeric(Lines[9]))
						{
							RouteDistNM = Conversions.ToShort(Lines[9]);
						}
						else
						{
							RouteDistNM = 0;
						}
						RouteName = Lines[10];
						RouteType = Lines[11];
						AcftTail = Lines[12];
						AcftTOA = Lines[13];
						TotalLoad = Conversions.ToInteger(Lines[14]);
						EmptyWeight = Conversions.ToInteger(Lines[15]);
						ClimbFuel = Conversions.ToInteger(Lines[16]);
						ClimbTime = Conversions.ToShort(Lines[17]);
						DecentFuel = Conversions.ToInteger(Lines[18]);
						DecentTime = Conversions.ToShort(Lines[19]);
						MinFL = Conversions.ToShort(Lines[20]);
						MaxFL = Conversions.ToShort(Lines[21]);
						TotalDistance = Conversions.ToShort(Lines[22]);
						AltDist = Conversions.ToShort(Lines[23]);
						DestTime = Conversions.ToShort(Lines[24]);
						AltTime = Conversions.ToShort(Lines[25]);
						HoldTime = Conversions.ToShort(Lines[26]);
						ReserveTime = Conversions.ToShort(Lines[27]);
						TripFuel = Conversions.ToDouble(Lines[28]);
						HoldFuel = Conversions.ToDouble(Lines[29]);
						AltFuel = Conversions.ToInteger(Lines[30]);
						ActCargo = Conversions.ToInteger(Lines[31]);
						ActTOW = Conversions.ToDouble(Lines[32]);
						Elw = Conversions.ToDouble(Lines[33]);
						if (!reader.EndOfData)
						{
							Lines = reader.ReadFields();
							Lines = ReplaceDotWithComma(Lines);
							DEP.NM = Conversions.ToInteger(Lines[0]);
							DEP.FL = Conversions.ToShort(Lines[1]);
							DEP.Ident = Lines[2];
							DEP.LAT = GetDoubleFromString(Lines[3]);
							DEP.LON = GetDoubleFromString(Lines[4]);
							DEP.VAR = Conversions.ToShort(Lines[5]);
							DEP.ELEV = Conversions.ToShort(Lines[6]);
							DEP.RWYLength = Conversions.ToShort(Lines[7]);
						}
						if (!reader.EndOfData)
						{
							Lines = reader.ReadFields();
							Lines = ReplaceDotWithComma(Lines);
							DEST.NM = Conversions.ToInteger(Lines[0]);
							DEST.FL = Conversions.ToShort(Lines[1]);
							DEST.Ident = Lines[2];
							DEST.LAT = GetDoubleFromString(Lines[3]);
							DEST.LON = GetDoubleFromString(Lines[4]);
							DEST.VAR = Conversions.ToShort(Lines[5]);
							DEST.ELEV = Conversions.ToShort(Lines[6]);
							DEST.RWYLength = Conversions.ToShort(Lines[7]);
						}
						if (!reader.EndOfData)
						{
							Lines = reader.ReadFields();
							Lines = ReplaceDotWithComma(Lines);
							ALT1.NM = Conversions.ToInteger(Lines[0]);
							ALT1.FL = Conversions.ToShort(Lines[1]);
							ALT1.Ident = Lines[2];
							ALT1.LAT = GetDoubleFromString(Lines[3]);
							ALT1.LON = GetDoubleFromString(Lines[4]);
							ALT1.VAR = Conversions.ToShort(Lines[5]);
							ALT1.ELEV = Conversions.ToShort(Lines[6]);
							ALT1.RWYLength = Conversions.ToShort(Lines[7]);
						}
						if (!reader.EndOfData)
						{
							Lines = reader.ReadFields();
							Lines = ReplaceDotWithComma(Lines);
							ALT2.NM = Conversions.ToInteger(Lines[0]);
							ALT2.FL = Conversions.ToShort(Lines[1]);
							ALT2.Ident = Lines[2];
							ALT2.LAT = GetDoubleFromString(Lines[3]);
							ALT2.LON = GetDoubleFromString(Lines[4]);
							ALT2.VAR = Conversions.ToShort(Lines[5]);
							ALT2.ELEV = Conversions.ToShort(Lines[6]);
							ALT2.RWYLength = Conversions.ToShort(Lines[7]);
						}
						for (short i = 0; i <= 9; i = (short)(i + 1))
						{
							Lines = reader.ReadFields();
							ATCValues[i].ATCField = Lines[0];
							Lines = reader.ReadFields();
							ATCValues[i].ATCData = Lines[0];
						}
					}
					else if (version == "VER003")
					{
						ATCIdent = Lines[1];
						PPSName = Lines[2];
						Acft = Lines[3];
						Route = Lines[4];
						if (Information.IsNumeric(Lines[5]))
						{
							FL = Conversions.ToShort(Lines[5]);
						}
						else
						{
							FL = 0;
						}
						if (Information.IsNumeric(Lines[6]))
						{
							Fuel = GetDoubleFromString(Lines[6]);
						}
						else
						{
							Fuel = 0.0;
						}
						if (Information.IsNumeric(Lines[7]))
						{
							pax = Conversions.ToShort(Lines[7]);
						}
						else
						{
							pax = 0;
						}
						STD = Lines[8];
						if (Information.IsNumeric(Lines[9]))
						{
							RouteDistNM = Conversions.ToShort(Lines[9]);
						}
						else
						{
							RouteDistNM = 0;
						}
						RouteName = Lines[10];
						RouteType = Lines[11];
						AcftTail = Lines[12];
						AcftTOA = Lines[13];
						TotalLoad = Conversions.ToInteger(Lines[14]);
						EmptyWeight = Conversions.ToInteger(Lines[15]);
						ClimbFuel = Conversions.ToInteger(Lines[16]);
						ClimbTime = Conversions.ToShort(Lines[17]);
						DecentFuel = Conversions.ToInteger(Lines[18]);
						DecentTime = Conversions.ToShort(Lines[19]);
						MinFL = Conversions.ToShort(Lines[20]);
						MaxFL = Conversions.ToShort(Lines[21]);
						TotalDistance = Conversions.ToShort(Lines[22]);
						AltDist = Conversions.ToShort(Lines[23]);
						DestTime = Conversions.ToShort(Lines[24]);
						AltTime = Conversions.ToShort(Lines[25]);
						HoldTime = Conversions.ToShort(Lines[26]);
						ReserveTime = Conversions.ToShort(Lines[27]);
						TripFuel = GetDoubleFromString(Lines[28]);
						HoldFuel = GetDoubleFromString(Lines[29]);
						AltFuel = (int)Math.Round(GetDoubleFromString(Lines[30]));
						ActCargo = Conversions.ToInteger(Lines[31]);
						ActTOW = Conversions.ToDouble(Lines[32]);
						Elw = Conversions.ToDouble(Lines[33]);
						FuelPolicy = Lines[34];
						if (Information.IsNumeric(Lines[35]))
						{
							CruisePolicy = Conversions.ToShort(Lines[35]);
						}
						else
						{
							CruisePolicy = 0;
						}
						if (Information.IsNumeric(Lines[36]))
						{
							WeightBalancePolicy = Conversions.ToShort(Lines[36]);
						}
						else
						{
							WeightBalancePolicy = 0;
						}
						if (Lines.Length >= 47)
						{
							for (short i = 37; i <= 46; i = (short)(i + 1))
							{
								Crew[i - 37] = Lines[i];
							}
						}
						if (Lines.Length >= 64)
						{
							for (short j = 48; j <= 63; j = (short)(j + 1))
							{
								MiscVar[j - 48] = Lines[j];
							}
						}
						if (!reader.EndOfData)
						{
							Lines = reader.ReadFields();
							Lines = ReplaceDotWithComma(Lines);
							DEP.NM = Conversions.ToInteger(Lines[0]);
							DEP.FL = Conversions.ToShort(Lines[1]);
							DEP.Ident = Lines[2];
							DEP.LAT = GetDoubleFromString(Lines[3]);
							DEP.LON = GetDoubleFromString(Lines[4]);
							DEP.VAR = Conversions.ToShort(Lines[5]);
							DEP.ELEV = Conversions.ToShort(Lines[6]);
							DEP.RWYLength = Conversions.ToShort(Lines[7]);
						}
						if (!reader.EndOfData)
						{
							Lines = reader.ReadFields();
							Lines = ReplaceDotWithComma(Lines);
							DEST.NM = Conversions.ToInteger(Lines[0]);
							DEST.FL = Conversions.ToShort(Lines[1]);
							DEST.Ident = Lines[2];
							DEST.LAT = GetDoubleFromString(Lines[3]);
							DEST.LON = GetDoubleFromString(Lines[4]);
							DEST.VAR = Conversions.ToShort(Lines[5]);
							DEST.ELEV = Conversions.ToShort(Lines[6]);
							DEST.RWYLength = Conversions.ToShort(Lines[7]);
						}
						if (!reader.EndOfData)
						{
							Lines = reader.ReadFields();
							Lines = ReplaceDotWithComma(Lines);
							ALT1.NM = Conversions.ToInteger(Lines[0]);
							ALT1.FL = Conversions.ToShort(Lines[1]);
							ALT1.Ident = Lines[2];
							ALT1.LAT = GetDoubleFromString(Lines[3]);
							ALT1.LON = GetDoubleFromString(Lines[4]);
							ALT1.VAR = Conversions.ToShort(Lines[5]);
							ALT1.ELEV = Conversions.ToShort(Lines[6]);
							ALT1.RWYLength = Conversions.ToShort(Lines[7]);
						}
						if (!reader.EndOfData)
						{
							Lines = reader.ReadFields();
							Lines = ReplaceDotWithComma(Lines);
							ALT2.NM = Conversions.ToInteger(Lines[0]);
							ALT2.FL = Conversions.ToShort(Lines[1]);
							ALT2.Ident = Lines[2];
							ALT2.LAT = GetDoubleFromString(Lines[3]);
							ALT2.LON = GetDoubleFromString(Lines[4]);
							ALT2.VAR = Conversions.ToShort(Lines[5]);
							ALT2.ELEV = Conversions.ToShort(Lines[6]);
							ALT2.RWYLength = Conversions.ToShort(Lines[7]);
						}
						for (short k = 0; k <= 9; k = (short)(k + 1))
						{
							Lines = reader.ReadFields();
							ATCValues[k].ATCField = Lines[0];
							Lines = reader.ReadFields();
							ATCValues[k].ATCData = Lines[0];
						}
					}
				}
			}
			catch (Exception exc)
			{
				throw exc;
			}
			finally
			{
				reader.Close();
			}
		}

		/// <summary>
		/// Rewrites the array in place and returns the same array, turning dot decimals into comma
		/// decimals. A field of two or more characters starting with '.' or '-.' gets a leading
		/// zero, so ".5" becomes "0,5" and "-.25" becomes "-0,25". Then any field IsNumeric accepts
		/// has every '.' replaced by ',', so "12.75" becomes "12,75", while non-numeric text
		/// without a leading dot is left alone.
		/// </summary>
		public string[] ReplaceDotWithComma(string[] Input)
		{
			for (short i = 0; i <= (short)(Input.Length - 1); i = (short)(i + 1))
			{
				// One-character fields skip the zero padding, so a lone "." is never turned into
				// "0,".
				if (Input[i].Length > 1)
				{
					if (Strings.Mid(Input[i], 1, 1) == ".")
					{
						// With a count of -1, Strings.Replace changes every '.' in the field, not
						// only the leading one.
						Input[i] = Strings.Replace(Input[i], ".", "0,", 1, -1, CompareMethod.Binary);
					}
					// This check runs after the first one, which misses fields starting with '-.',
					// so those get their zero here.
					if (Strings.Mid(Input[i], 1, 2) == "-.")
					{
						Input[i] = Strings.Replace(Input[i], "-.", "-0,", 1, -1, CompareMethod.Binary);
					}
				}
				// This runs on every field, including ones padded above, so the IsNumeric result
				// alone decides whether any dots left in a field become commas.
				if (Information.IsNumeric(Input[i]))
				{
					Input[i] = Strings.Replace(Input[i], ".", ",", 1, -1, CompareMethod.Binary);
				}
			}
			return Input;
		}
	}
}
