/*
 * Builds a paginated PDF through a PDF library by placing labels, text areas, lines, boxes and
 * images at a shared cursor that moves down the page. Most placement methods first start a new
 * line, which pays the vertical step the previous item left pending. They then test the room left
 * in the column and either draw on the page in progress or queue that page and begin another.
 * Queued pages reach the document only in PrepareDocForOutput, which the output methods call
 * before drawing to a file, stream, byte array or database table; some of them can re-impose the
 * result two pages per landscape sheet. A merge mode draws onto the first page of a supplied
 * document until a page break or certain calls end it, and higher-level methods lay out airport
 * weather, NOTAM and FIR sections and return a plain-text copy of what they placed.
 */
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using SELNOTIX.FlightPlanning;
using SelnoTix.Legacy;
using ceTe.DynamicPDF;
using ceTe.DynamicPDF.Merger;
using ceTe.DynamicPDF.PageElements;
using Microsoft.VisualBasic;
using Image=ceTe.DynamicPDF.PageElements.Image;

namespace SELNOTIX
{
/// <summary>
/// An instance owns one document, one page in progress and one cursor. Calls must come in reading
/// order, because each placement reads and moves the shared position and pending-step fields.
/// </summary>
public class AS_PdfDoc
{
	/// <summary>
	/// Chooses font and baseline in AddMainHeadingTextPart: bold 12 pt on the line, or regular 10
	/// pt lowered by 2 pt.
	/// </summary>
	public enum MainHeadingFontStyle
	{
		HelveticaBold12pt,
		Helvetica10pt
	}

	/// <summary>
	/// Read only by CreateNewPage, so a change affects pages created afterwards, not the page in
	/// progress.
	/// </summary>
	public enum PageOrientations
	{
		Portrait,
		Landscape
	}

	/// <summary>
	/// Also read only by CreateNewPage; A4 is the zero value and therefore the default.
	/// </summary>
	public enum PaperFormats
	{
		A4,
		Letter
	}

	/// <summary>
	/// Picks the left-column label in AddSectionHeadingForApt; in flight-group mode every value
	/// except AdequateAirport is shown as "Flight group apt".
	/// </summary>
	public enum SectionHeadingType
	{
		DepartureAirport,
		DestinationAirport,
		AlternateAirport,
		AdequateAirport,
		FIR,
		FlightGroup,
		EROPSAltApt
	}

	/// <summary>
	/// Only selects the two-letter prefix text printed before a report.
	/// </summary>
	private enum WXReportType
	{
		SA,
		FC,
		FT
	}

	/// <summary>
	/// Converted to the library's TextAlign by GetDpfAlign.
	/// </summary>
	public enum dpfAlignOptions
	{
		Left,
		Right,
		Center
	}

	/// <summary>
	/// Converted to the library's standard fonts by GetDpfFont.
	/// </summary>
	public enum dpfFontNames
	{
		Helvetica,
		HelveticaBold,
		Courier,
		CourierBold
	}

	/// <summary>
	/// Fill shade for BoxDraw_AddBox. None makes it return without drawing, and the grid-text
	/// methods use None as their default.
	/// </summary>
	public enum BoxDrawGrayScale
	{
		Black,
		LightShade,
		MediumShade,
		DarkShade,
		None
	}

	private PaperFormats g_PaperFormat;

	private PageOrientations g_PageOrientation;

	/// <summary>
	/// When set, CreateNewPage keeps an 8 pt strip free at the page foot and PrepareDocForOutput
	/// stamps "n of total" labels near it.
	/// </summary>
	private bool g_bPageNumbering;

	private string g_sPageNumberingLabel;

	private string g_sEndOfInformationLeadLabelText;

	/// <summary>
	/// Switches sections to flight-group layout: other DataRow columns, relevance references beside
	/// NOTAMs, and airport data from string arguments instead of the Airport object.
	/// </summary>
	private bool g_boFlightGroup;

	/// <summary>
	/// Set after the first lookup fills g_hasQCodeDescriptions, so GetQCodeDescription queries the
	/// database only on its first call.
	/// </summary>
	private bool g_boQCodeDescriptionsLoaded;

	private Hashtable g_hasQCodeDescriptions;

	/// <summary>
	/// Margins are in centimetres; the *Pt properties convert them (0.9 × 28.35 = 25.515 pt). New
	/// values apply from the next CreateNewPage.
	/// </summary>
	private float g_sgMargLeft = 0.9f;

	private float g_sgMargRight = 0.9f;

	private float g_sgMargTop = 0.9f;

	private float g_sgMargBottom = 0.9f;

	/// <summary>
	/// Size of the latest page in points, starting as A4 portrait: 20.9 × 28.35 = 592.515 and 29.65
	/// × 28.35 = 840.5775. SetPg overwrites both for every new page.
	/// </summary>
	private float g_sgPgWPt = 592.515f;

	private float g_sgPgHPt = 840.5775f;

	/// <summary>
	/// Points per centimetre; centimetre inputs are multiplied by 28.35 before placement.
	/// </summary>
	private const float c_dCm2Pt = 28.35f;

	private const float c_sgPgWA4Por = 20.9f;

	private const float c_sgPgHA4Por = 29.65f;

	private const double c_sgPgWA4Lan = 29.65;

	private const double c_sgPgHA4Lan = 20.9;

	private const float c_sgPgWLetPor = 21.59f;

	private const float c_sgPgHLetPor = 27.94f;

	private const double c_sgPgWLetLan = 27.94;

	private const double c_sgPgHLetLan = 21.59;

	/// <summary>
	/// Usable line width in points: the width given to full-line text areas, labels and rules.
	/// </summary>
	private float g_sgLnWPt;

	/// <summary>
	/// Usable column height in points; a placement whose bottom would pass it triggers a page
	/// break.
	/// </summary>
	private float g_sgColHPt;

	/// <summary>
	/// Finished pages in output order, waiting for AddPagesToDoc; each is keyed "Page n" by its
	/// queue position at insertion.
	/// </summary>
	private Collection g_PagesToBeAdded = new Collection();

	/// <summary>
	/// Incremented on each CreateNewPage call.
	/// </summary>
	private int g_iPgCtr;

	/// <summary>
	/// Base size for the fixed character grid; cell height, shading height and stroke thickness
	/// derive from it.
	/// </summary>
	private double g_dFontSzPt = 11.0;

	/// <summary>
	/// Cursor Y in points from the top of the content area; CreateNewPage resets it to 0.
	/// </summary>
	private float g_sgOnPgYPt;

	/// <summary>
	/// Cursor X in points from the left margin; StartNewLn resets it to 0 unless told to keep it.
	/// </summary>
	private float g_sgOnLnXPt;

	/// <summary>
	/// Height the last fit measured, without any extra reserve; callers reuse it to redraw text at
	/// the top of a new page.
	/// </summary>
	private float g_sgTextAreaHeightRequired;

	/// <summary>
	/// Vertical step owed by the last placed item. StartNewLn adds it to Y and clears it, so an
	/// item's height is only paid when the next line starts.
	/// </summary>
	private float g_sgAdvanceVertical;

	/// <summary>
	/// Percentages by which grid strokes and shading extend past the cell edges, so adjacent cells
	/// overlap. At 11 pt the vertical overlap is 0.99 pt, and with a 6.6 pt cell the horizontal one
	/// is 0.462 pt.
	/// </summary>
	private float g_sgChrHPercentageOverlap_ForPPSTextFormat = 9f;

	private float g_sgChrWPercentageOverlap_ForPPSTextFormat = 7f;

	/// <summary>
	/// Page being filled. Null means the next placement must create one; page overflows queue it
	/// and set it to null.
	/// </summary>
	private Page oPageToAdd;

	/// <summary>
	/// One permissions object for the document; each Allow* setter changes it and then assigns it
	/// to the document again.
	/// </summary>
	private StandardSecurity g_oSecurity = new StandardSecurity();

	private string g_sPPSName;

	private bool g_boOmitAdeqAptNOTAM;

	private string g_sOmitNOTAMwInEffectFromTimeOlderThanDays;

	private bool g_boOmitSpecifiedIndivNOTAMs;

	private bool g_boOmitSpecifiedQCodeNOTAMs;

	private bool g_boOmitFIRNOTAMsExceptAandB;

	private bool g_boHideFIRNOTAMs;

	/// <summary>
	/// Target document. Pages reach it only through AddPagesToDoc, except in merge mode, where it
	/// is the supplied merge document itself.
	/// </summary>
	private Document _oDoc;

	private MergeDocument _oMergeDoc;

	/// <summary>
	/// Scratch holder for heading and warning text in the section builders.
	/// </summary>
	private string g_sTempStr;

	/// <summary>
	/// When set, links in excluded-NOTAM lines are blue and clickable; otherwise they are black
	/// underlined text with no link action.
	/// </summary>
	private bool g_boLinksToExcludedNOTAMs;

	/// <summary>
	/// Merge mode: placements go to g_oExistingMergeDocWorkPg instead of oPageToAdd. Only the merge
	/// constructor sets it; page breaks and several methods clear it.
	/// </summary>
	private bool g_boWorkingOnExistingMergeDocPgInsteadOfNewPageToAdd;

	/// <summary>
	/// First page of the merge document, drawn on while merge mode lasts.
	/// </summary>
	private Page g_oExistingMergeDocWorkPg;

	private AS_PdfDoc g_oDocHalfSzPgs;

	public AS_PdfDoc()
	{
		// Metrics assume A4 portrait until the first page is created: (20.9 − 0.9) × 28.35 = 567
		// pt wide and (29.65 − 1.8) × 28.35 ≈ 789.55 pt high.
		g_sgLnWPt = (20.9f - g_sgMargLeft) * 28.35f;
		g_sgColHPt = (29.65f - (g_sgMargTop + g_sgMargBottom)) * 28.35f;
		// Grid cell width is 0.6 of the font size: 11 / 1.6667 = 6.6 pt.
		g_dChrW = g_dFontSzPt / 1.6666666666666667;
		_oDoc = new Document();
		_oDoc.Creator = "";
		_oDoc.Author = "";
		_oDoc.Title = "";
	}

	public AS_PdfDoc(string _sPPSName)
	{
		g_sgLnWPt = (20.9f - g_sgMargLeft) * 28.35f;
		g_sgColHPt = (29.65f - (g_sgMargTop + g_sgMargBottom)) * 28.35f;
		g_dChrW = g_dFontSzPt / 1.6666666666666667;
		_oDoc = new Document();
		_oDoc.Creator = "";
		_oDoc.Author = "";
		_oDoc.Title = "";
	}

	public AS_PdfDoc(ref MergeDocument MergeDoc)
	{
		g_sgLnWPt = (20.9f - g_sgMargLeft) * 28.35f;
		g_sgColHPt = (29.65f - (g_sgMargTop + g_sgMargBottom)) * 28.35f;
		g_dChrW = g_dFontSzPt / 1.6666666666666667;
		// The merge document becomes the target, so pages queued after merge mode ends are
		// appended after its existing pages. It needs at least one page, because its first page is
		// taken as the work page.
		_oDoc = MergeDoc;
		g_oExistingMergeDocWorkPg = _oDoc.Pages[0];
		g_boWorkingOnExistingMergeDocPgInsteadOfNewPageToAdd = true;
	}

	public bool AllowPrint
	{
		get
		{
			return g_oSecurity.AllowPrint;
		}
		set
		{
			// Assigning Security again makes the document carry the changed permission; AllowEdit
			// and AllowCopy follow the same pattern.
			g_oSecurity.AllowPrint = value;
			_oDoc.Security = g_oSecurity;
		}
	}

	public bool AllowEdit
	{
		get
		{
			return g_oSecurity.AllowEdit;
		}
		set
		{
			g_oSecurity.AllowEdit = value;
			_oDoc.Security = g_oSecurity;
		}
	}

	public bool AllowCopy
	{
		get
		{
			return g_oSecurity.AllowCopy;
		}
		set
		{
			g_oSecurity.AllowCopy = value;
			_oDoc.Security = g_oSecurity;
		}
	}

	public bool FlightGroup
	{
		get
		{
			return g_boFlightGroup;
		}
		set
		{
			g_boFlightGroup = value;
		}
	}

	public PageList Pages
	{
		get
		{
			// Side effect: the page in progress is queued and flushed, so later content starts on
			// a new page.
			PrepareDocForOutput();
			return _oDoc.Pages;
		}
	}

	public Document get_DynPdfDoc(bool boDocPagesHalfSized = false, string sBookMark = "")
	{
		// Flushing first makes both results include every page placed so far.
		PrepareDocForOutput();
		if (!boDocPagesHalfSized)
		{
			return _oDoc;
		}
		// Half-size output is a separate document built from a rendering of this one; changes to
		// it do not reach _oDoc.
		return DynPdfDocHalfPgSz(sBookMark);
	}

	public void set_DynPdfDoc(bool boDocPagesHalfSized = false, string sBookMark = "", Document value = null)
	{
		// Replaces the target document. Pages already flushed into the old one stay with it, while
		// queued pages go to the new one on the next flush.
		_oDoc = value;
	}

	public PaperFormats PaperFormat
	{
		get
		{
			return g_PaperFormat;
		}
		set
		{
			g_PaperFormat = value;
		}
	}

	public PageOrientations PageOrientation
	{
		get
		{
			return g_PageOrientation;
		}
		set
		{
			g_PageOrientation = value;
		}
	}

	public float PageWidthCm
	{
		get
		{
			// Converts the latest page width back to centimetres: 592.515 / 28.35 = 20.9 for A4
			// portrait.
			return g_sgPgWPt / 28.35f;
		}
	}

	public float PageHeightCm
	{
		get
		{
			return g_sgPgHPt / 28.35f;
		}
	}

	public float PageTopMargin
	{
		get
		{
			return g_sgMargTop;
		}
		set
		{
			g_sgMargTop = value;
		}
	}

	public float PageBottomMargin
	{
		get
		{
			return g_sgMargBottom;
		}
		set
		{
			g_sgMargBottom = value;
		}
	}

	public float PageLeftMargin
	{
		get
		{
			return g_sgMargLeft;
		}
		set
		{
			g_sgMargLeft = value;
		}
	}

	public float PageRightMargin
	{
		get
		{
			return g_sgMargRight;
		}
		set
		{
			g_sgMargRight = value;
		}
	}

	public bool PageNumbering
	{
		get
		{
			return g_bPageNumbering;
		}
		set
		{
			g_bPageNumbering = value;
		}
	}

	public string PageNumberingLabel
	{
		get
		{
			return g_sPageNumberingLabel;
		}
		set
		{
			g_sPageNumberingLabel = value;
		}
	}

	public string EndOfInformationLeadLabel
	{
		get
		{
			return g_sEndOfInformationLeadLabelText;
		}
		set
		{
			g_sEndOfInformationLeadLabelText = value;
		}
	}

	public bool LinksToExcludedNOTAMs
	{
		get
		{
			return g_boLinksToExcludedNOTAMs;
		}
		set
		{
			g_boLinksToExcludedNOTAMs = value;
		}
	}

	public short PageCount
	{
		get
		{
			// Counts the queued pages plus the page in progress. Flushed pages are not counted, so
			// the value drops to 0 after PrepareDocForOutput; the merge page is not counted
			// either.
			if (oPageToAdd == null)
			{
				return (short)g_PagesToBeAdded.Count;
			}
			return (short)(g_PagesToBeAdded.Count + 1);
		}
	}

	public float YPosOnPgInPt
	{
		get
		{
			return g_sgOnPgYPt;
		}
		// Setting Y directly leaves the pending step in place, so the next StartNewLn still adds
		// it.
		set
		{
			g_sgOnPgYPt = value;
		}
	}

	public float XPosOnLnInPt
	{
		get
		{
			return g_sgOnLnXPt;
		}
		set
		{
			g_sgOnLnXPt = value;
		}
	}

	public double FontSzInPt
	{
		get
		{
			return g_dFontSzPt;
		}
		set
		{
			g_dFontSzPt = value;
		}
	}

	public double CharWidthPt_ForPPSTextFormat
	{
		get
		{
			// Follows the current font size, while g_dChrW keeps the value from construction; both
			// are 6.6 pt at the default 11 pt.
			return g_dFontSzPt / 1.6666666666666667;
		}
	}

	private float PageTopMarginPt
	{
		get
		{
			return g_sgMargTop * 28.35f;
		}
	}

	private float PageBottomMarginPt
	{
		get
		{
			return g_sgMargBottom * 28.35f;
		}
	}

	private float PageLeftMarginPt
	{
		get
		{
			return g_sgMargLeft * 28.35f;
		}
	}

	private float PageRightMarginPt
	{
		get
		{
			return g_sgMargRight * 28.35f;
		}
	}

	public void AddWatermark()
	{
		// The new template replaces any earlier one.
		Template template = new Template();
		_oDoc.Template = template;
		MemoryStream stream = new MemoryStream();
		// The image is encoded as PNG into memory and added to the template as a background image.
		SELNOTIX.My.Resources.Resources.NotValidForOperationalUse.Save(stream, ImageFormat.Png);
		template.Elements.Add(new BackgroundImage(stream));
	}

	public void PrepareDocForOutput()
	{
		// The page in progress is queued first, so it is numbered and flushed with the others.
		if (oPageToAdd != null)
		{
			// Key is "Page " plus the queue size after adding, e.g. "Page 3" with two pages
			// queued. Keys stay unique because the queue only grows until AddPagesToDoc clears it.
			g_PagesToBeAdded.Add(oPageToAdd, "Page " + Conversions.ToString(g_PagesToBeAdded.Count + 1), null, null);
		}
		oPageToAdd = null;
		// Numbering must run before AddPagesToDoc, which empties the queue it numbers.
		if (g_bPageNumbering)
		{
			AddPageNumbering(g_sPageNumberingLabel, g_sEndOfInformationLeadLabelText);
		}
		// In merge mode this moves nothing, and queued pages wait until merge mode ends.
		AddPagesToDoc();
	}

	public void DrawToFile(string sFilePath)
	{
		PrepareDocForOutput();
		_oDoc.Draw(sFilePath);
	}

	public Stream dpfDocAsStream(bool boDocPagesHalfSized = false)
	{
		PrepareDocForOutput();
		MemoryStream memoryStream = new MemoryStream();
		if (!boDocPagesHalfSized)
		{
			// Drawing leaves the stream positioned after the PDF data; a reader has to set
			// Position to 0 first.
			_oDoc.Draw(memoryStream);
		}
		else
		{
			DynPdfDocHalfPgSz("").Draw(memoryStream);
		}
		return memoryStream;
	}

	public byte[] dpfDocAsByteArray(bool boDocPagesHalfSized = false)
	{
		PrepareDocForOutput();
		if (!boDocPagesHalfSized)
		{
			return _oDoc.Draw();
		}
		return DynPdfDocHalfPgSz("").Draw();
	}

	/// <summary>
	/// Renders the full-size document and passes it to the stored procedure as an image BLOB, keyed
	/// by the GUID parameter. Extra parameters are appended as copies, since each SqlParameter can
	/// belong to only one collection.
	/// </summary>
	public bool DrawToDataBase(string sPdfBLOBGUID, string sSPParamName_PdfBLOBGUID, DataBases db, string sStoredProcedureName, string sSPParamName_PdfBLOB, SqlParameterCollection cspSPParams = null)
	{
		bool result = false;
		PrepareDocForOutput();
		using (MemoryStream memoryStream = new MemoryStream())
		{
			MemoryStream stream = memoryStream;
			_oDoc.Draw(stream);
			// ConvertStreamToByteBuffer rewinds the stream, since drawing left it at the end.
			byte[] pdfBytes = ConvertStreamToByteBuffer(stream);
			string cmdText = sStoredProcedureName;
			using SqlConnection sqlConnection = new SqlConnection(DataBase.SqlConnStr(db));
			using SqlCommand sqlCommand = new SqlCommand();
			sqlCommand.CommandText = cmdText;
			sqlCommand.Connection = sqlConnection;
			sqlCommand.CommandType = CommandType.StoredProcedure;
			// AddWithValue infers the parameter type from the string value.
			sqlCommand.Parameters.AddWithValue(sSPParamName_PdfBLOBGUID, sPdfBLOBGUID);
			// Declared as an Image parameter sized to the exact byte count and holding the whole
			// PDF.
			sqlCommand.Parameters.Add(sSPParamName_PdfBLOB, SqlDbType.Image, pdfBytes.Length).Value = pdfBytes;
			if (cspSPParams != null)
			{
				foreach (SqlParameter cspSPParam in cspSPParams)
				{
					sqlCommand.Parameters.Add((SqlParameter)((ICloneable)cspSPParam).Clone());
				}
			}
			using SqlDataAdapter sqlDataAdapter = new SqlDataAdapter();
			// The adapter only holds the command; execution happens through ExecuteNonQuery below.
			sqlDataAdapter.SelectCommand = sqlCommand;
			// The connection is opened outside the try, so a connection failure propagates to the
			// caller instead of returning false.
			sqlConnection.Open();
			try
			{
				sqlCommand.ExecuteNonQuery();
				result = true;
			}
			catch (Exception)
			{
				// Execution errors are caught and reported only as false.
				return false;
			}
		}

		return result;
	}

	/// <summary>
	/// Returns the same bytes DrawToDataBase would store, without any database call.
	/// </summary>
	public byte[] TESTDrawToDataBase()
	{
		PrepareDocForOutput();
		using MemoryStream memoryStream = new MemoryStream();
		MemoryStream stream = memoryStream;
		_oDoc.Draw(stream);
		return ConvertStreamToByteBuffer(stream);
	}

	public byte[] ConvertStreamToByteBuffer(Stream theStream)
	{
		// Rewinds only when the stream is seekable and not already at the start.
		if (theStream.Position > 0 & theStream.CanSeek)
		{
			theStream.Position = 0L;
		}
		// Copies byte by byte until ReadByte returns −1 at the end of the stream; an empty stream
		// gives an empty array.
		int iByte = theStream.ReadByte();
		MemoryStream memoryStream = new MemoryStream();
		while (iByte != -1)
		{
			memoryStream.WriteByte((byte)iByte);
			iByte = theStream.ReadByte();
		}
		return memoryStream.ToArray();
	}

	public void AddPageNumbering(string sPageNumberingLeadLabelText = "", string sEndOfInformationLeadLabelText = "")
	{
		// Numbers only queued pages, so the page in progress must already be queued, as
		// PrepareDocForOutput does.
		short iPgNo = 0;
		short iPgTotal = (short)g_PagesToBeAdded.Count;
		// One Y for every label: 5 pt below the column bottom of the latest page. This overwrites
		// the cursor.
		g_sgOnPgYPt = g_sgColHPt + 5f;
		foreach (Page thePage in g_PagesToBeAdded)
		{
			iPgNo += 1;
			// The last page gets the end-of-information lead in front. With leads "Page " and "END
			// ", three pages read "Page 1 of 3", "Page 2 of 3" and "END Page 3 of 3".
			if (iPgNo < iPgTotal)
			{
				AddPageNumberingTextArea(sPageNumberingLeadLabelText + Conversions.ToString(iPgNo) + " of " + Conversions.ToString(iPgTotal), thePage);
			}
			else
			{
				AddPageNumberingTextArea(sEndOfInformationLeadLabelText + sPageNumberingLeadLabelText + Conversions.ToString(iPgNo) + " of " + Conversions.ToString(iPgTotal), thePage);
			}
		}
	}

	public void AddMainHeadingBackgroundBeam()
	{
		// The beam is drawn at the content origin (0, 0), not at the cursor, and the cursor does
		// not move; its 14 pt height matches the line step of AddMainHeadingTextPart.
		if (!g_boWorkingOnExistingMergeDocPgInsteadOfNewPageToAdd && oPageToAdd == null)
		{
			oPageToAdd = CreateNewPage();
		}
		Rectangle oObj = new Rectangle(0f, 0f, g_sgLnWPt, 14f, CmykColor.Gainsboro, CmykColor.Gainsboro);
		if (!g_boWorkingOnExistingMergeDocPgInsteadOfNewPageToAdd)
		{
			oPageToAdd.Elements.Add(oObj);
		}
		else
		{
			g_oExistingMergeDocWorkPg.Elements.Add(oObj);
		}
	}

	public void AddShadedRectangle(double dXPt, double dYPt, double dWPt, double dHPt)
	{
		// Coordinates and size are in points on the content area; the cursor is neither read nor
		// moved.
		if (!g_boWorkingOnExistingMergeDocPgInsteadOfNewPageToAdd && oPageToAdd == null)
		{
			oPageToAdd = CreateNewPage();
		}
		Rectangle theRectangle = new Rectangle((float)dXPt, (float)dYPt, (float)dWPt, (float)dHPt, CmykColor.Gainsboro, CmykColor.Gainsboro);
		if (!g_boWorkingOnExistingMergeDocPgInsteadOfNewPageToAdd)
		{
			oPageToAdd.Elements.Add(theRectangle);
		}
		else
		{
			g_oExistingMergeDocWorkPg.Elements.Add(theRectangle);
		}
	}

	public void AddMainHeadingTextPart(string sText, MainHeadingFontStyle FontStyle)
	{
		// Appends to the current heading line with no page-height check.
		if (!g_boWorkingOnExistingMergeDocPgInsteadOfNewPageToAdd && oPageToAdd == null)
		{
			oPageToAdd = CreateNewPage();
		}
		Font font = Font.Helvetica;
		float sgFontSz = 0f;
		int iYOffset = 0;
		switch (FontStyle)
		{
		case MainHeadingFontStyle.HelveticaBold12pt:
			font = Font.HelveticaBold;
			sgFontSz = 12f;
			iYOffset = 0;
			break;
		case MainHeadingFontStyle.Helvetica10pt:
			font = Font.Helvetica;
			sgFontSz = 10f;
			iYOffset = 2;
			break;
		}
		// Room left on the line, e.g. 567 − 500 = 67 pt when X is 500.
		float sgFreeSpaceOnLnPt = g_sgLnWPt - g_sgOnLnXPt;
		bool boDone = false;
		do
		{
			// A probe area one line high: if the text overflows it, the text does not fit in the
			// rest of the line.
			TextArea textArea = new TextArea(sText, g_sgOnLnXPt, g_sgOnPgYPt, sgFreeSpaceOnLnPt, sgFontSz, font, sgFontSz);
			if (!textArea.HasOverflowText())
			{
				// Fits: place a box as wide as the measured text plus 1 pt and move X past it, so
				// the next part continues on the same line.
				float sgTextWidth = font.GetTextWidth(sText, sgFontSz) + 1f;
				TextArea oObj = new TextArea(sText, g_sgOnLnXPt, g_sgOnPgYPt + iYOffset, sgTextWidth, sgFontSz, font, sgFontSz);
				if (!g_boWorkingOnExistingMergeDocPgInsteadOfNewPageToAdd)
				{
					oPageToAdd.Elements.Add(oObj);
				}
				else
				{
					g_oExistingMergeDocWorkPg.Elements.Add(oObj);
				}
				g_sgOnLnXPt += sgTextWidth;
				// A filled line starts the next 14 pt line at X 0.
				if (g_sgOnLnXPt >= g_sgLnWPt)
				{
					g_sgOnLnXPt = 0f;
					g_sgOnPgYPt += 14f;
				}
				boDone = true;
				continue;
			}
			// Does not fit: place what fits in the remaining width, move to a new 14 pt line with
			// a grey-bordered band, and loop on the overflow.
			TextArea textArea2 = new TextArea(sText, g_sgOnLnXPt, g_sgOnPgYPt + iYOffset, sgFreeSpaceOnLnPt, sgFontSz, font, sgFontSz);
			// Later lines get the full width.
			sgFreeSpaceOnLnPt = g_sgLnWPt;
			g_sgOnLnXPt = 0f;
			g_sgOnPgYPt += 14f;
			Rectangle oObj2 = new Rectangle(g_sgOnLnXPt, g_sgOnPgYPt, g_sgLnWPt, 14f, CmykColor.Gainsboro, 2f);
			if (!g_boWorkingOnExistingMergeDocPgInsteadOfNewPageToAdd)
			{
				oPageToAdd.Elements.Add(oObj2);
			}
			else
			{
				g_oExistingMergeDocWorkPg.Elements.Add(oObj2);
			}
			// The overflow is read from the area placed on the previous line, so each pass handles
			// only what is left.
			sText = textArea2.GetOverflowText();
			if (!g_boWorkingOnExistingMergeDocPgInsteadOfNewPageToAdd)
			{
				oPageToAdd.Elements.Add(textArea2);
			}
			else
			{
				g_oExistingMergeDocWorkPg.Elements.Add(textArea2);
			}
		}
		while (!boDone);
	}

	/// <summary>
	/// Places Courier text and carries any overflow to the top of new pages until none remains.
	/// </summary>
	public void AddFixedWidthFontTextArea_PgBreakHandled(string sText, bool boDropOverflowLineSpaces = false, float sgFontSz = 10f, bool boLineSpaceSituation = false)
	{
		string overflowText = AddFixedWidthFontTextArea(sText, sgFontSz, boLineSpaceSituation);
		if (!string.IsNullOrEmpty(overflowText))
		{
			if (boDropOverflowLineSpaces)
			{
				// Dropping the overflow leaves Y just past the column bottom, so the next height
				// check starts a new page.
				g_sgOnPgYPt = g_sgColHPt + 1f;
				return;
			}
			do
			{
				// The overflow already closed the page, so the retry creates a fresh one; zeroing
				// X and Y matches that fresh page.
				g_sgOnLnXPt = 0f;
				g_sgOnPgYPt = 0f;
				overflowText = AddFixedWidthFontTextArea(overflowText, sgFontSz, boLineSpaceSituation);
			}
			while (!string.IsNullOrEmpty(overflowText));
		}
	}

	/// <summary>
	/// In merge-page mode, the existing page is not queued; the call just leaves that mode.
	/// Afterwards all output goes to freshly created pages. With no page being filled (first call,
	/// or just after a page overflow queued it) nothing is queued.
	/// </summary>
	public void NewPage()
	{
		// The pending step is dropped so the new page starts at Y 0.
		g_sgAdvanceVertical = 0f;
		if (!g_boWorkingOnExistingMergeDocPgInsteadOfNewPageToAdd && oPageToAdd != null)
		{
			g_PagesToBeAdded.Add(oPageToAdd, "Page " + Conversions.ToString(g_PagesToBeAdded.Count + 1), null, null);
		}
		else
		{
			// Any page created while in merge mode is discarded when oPageToAdd is cleared below.
			g_boWorkingOnExistingMergeDocPgInsteadOfNewPageToAdd = false;
		}
		// Cleared first so that CreateNewPage does not queue the same page a second time.
		oPageToAdd = null;
		oPageToAdd = CreateNewPage();
	}

	public void AddCBInfoPackBoxToFrontPage(string sFlightText = "", string sPPSName_ToIncludeCustomerLogo = "")
	{
		// The frame lines below are added to oPageToAdd directly, so a page is created here even
		// in merge mode.
		if (oPageToAdd == null)
		{
			oPageToAdd = CreateNewPage();
		}
		// An alias to the field, so the frame goes to whatever page the field holds at that
		// moment.
		ref Page value = ref oPageToAdd;
		if (!string.IsNullOrEmpty(sPPSName_ToIncludeCustomerLogo))
		{
			// The logo is looked up with single quotes in the name doubled inside the filter text,
			// and the image is placed at the cursor.
			Stream bLOBAsStream = DataBase.GetBLOBAsStream(DataBases.SelnoTix_PPS, "PPSCustomers", "LogoFile", "PPSName = '" + sPPSName_ToIncludeCustomerLogo.Replace("'", "''") + "'");
			AddImageFromStream(bLOBAsStream);
		}
		// Dark grey 2 pt frame, 540 pt wide, from Y 295 to 380.
		Line oElement = new Line(0f, 295f, 540f, 295f, 2f, CmykColor.DarkGray);
		value.Elements.Add(oElement);
		Line oElement2 = new Line(0f, 295f, 0f, 380f, 2f, CmykColor.DarkGray);
		value.Elements.Add(oElement2);
		Line oElement3 = new Line(540f, 295f, 540f, 380f, 2f, CmykColor.DarkGray);
		value.Elements.Add(oElement3);
		Line oElement4 = new Line(0f, 380f, 540f, 380f, 2f, CmykColor.DarkGray);
		value.Elements.Add(oElement4);
		// Text positions come from pending steps: the title lands 308 pt below the cursor, inside
		// the frame when the cursor is at the top.
		VerticalPixelAdvance(308);
		AddIndentedNoteTextArea("BraraFen   Information Packet", TextAlign.Left, Font.HelveticaBoldOblique, CmykColor.Black, 20f, 14f);
		VerticalPixelAdvance(20);
		AddIndentedNoteTextArea("for", TextAlign.Left, Font.HelveticaOblique, CmykColor.Black, 80f, 9f);
		// Pulls the next line up by 13 pt against the pending height of "for", so the flight text
		// sits nearly level with it, 120 pt in.
		g_sgOnPgYPt -= 13f;
		if (!string.IsNullOrEmpty(sFlightText))
		{
			AddIndentedNoteTextArea("Flight  " + sFlightText, TextAlign.Left, Font.HelveticaBold, CmykColor.Black, 120f, 12f);
		}
		else
		{
			// Without flight text this line reads "Flight Group".
			AddIndentedNoteTextArea("Flight Group" + sFlightText, TextAlign.Left, Font.HelveticaBold, CmykColor.Black, 120f, 12f);
		}
		VerticalPixelAdvance(26);
		// Default 8 pt size, indented 385 pt.
		AddIndentedNoteTextArea("EXAMPLE AVIATION A/S     PPS - BraraFen", TextAlign.Left, Font.HelveticaBoldOblique, CmykColor.Black, 385f);
	}

	public void AddSecondaryErrorPageHeading(string sFlightText = "")
	{
		if (oPageToAdd == null)
		{
			oPageToAdd = CreateNewPage();
		}
		// Three centred headings, each started after a pending gap of 30, 20 and 20 pt; overflow
		// is not carried to another page.
		VerticalPixelAdvance(30);
		AddNoteTextArea("MISSING ITEM(S)!", TextAlign.Center, Font.HelveticaBold, CmykColor.Red, 24f);
		VerticalPixelAdvance(20);
		AddNoteTextArea("NOTE", TextAlign.Center, Font.HelveticaBold, CmykColor.Red, 60f);
		VerticalPixelAdvance(20);
		AddNoteTextArea("The following flight information is missing:", TextAlign.Center, Font.HelveticaBold, CmykColor.Black, 14f);
	}

	public void AddNoteTextArea_PgBreakHandled(string sText, TextAlign oAlign, Font oFont, CmykColor oTextColor, float sgFontSize = 8f)
	{
		// Overflow leaves oPageToAdd null, so each retry in AddNoteTextArea creates a new page
		// before placing the rest at its top.
		string text = AddNoteTextArea(sText, oAlign, oFont, oTextColor, sgFontSize);
		if (string.IsNullOrEmpty(text))
		{
			return;
		}
		while (!string.IsNullOrEmpty(text))
		{
			g_sgOnLnXPt = 0f;
			g_sgOnPgYPt = 0f;
			text = AddNoteTextArea(text, oAlign, oFont, oTextColor, sgFontSize);
		}
	}

	public float AddLabel(string sText, TextAlign oAlign, Font oFont, float x = 9999f, float y = 9999f, float sgFontSize = 10f, bool boUnderline = false)
	{
		// 9999 in either coordinate means the cursor position is used for both.
		if (x == 9999f | y == 9999f)
		{
			x = g_sgOnLnXPt;
			y = g_sgOnPgYPt;
		}
		// Width is the measured text plus 1 pt. It is returned so the caller can advance X,
		// because this method moves nothing and checks no page height.
		float sgWidth = oFont.GetTextWidth(sText, sgFontSize) + 1f;
		// Right alignment ignores x and ends the label at the line end: measured 59 pt on a 567 pt
		// line gives width 60 and x 507.
		if (oAlign == TextAlign.Right)
		{
			x = g_sgLnWPt - sgWidth;
		}
		Label label = new Label(sText, x, y, sgWidth, sgFontSize, oFont, sgFontSize, oAlign);
		label.Underline = boUnderline;
		Label value = label;
		// Outside merge mode a page must already be in progress.
		if (!g_boWorkingOnExistingMergeDocPgInsteadOfNewPageToAdd)
		{
			oPageToAdd.Elements.Add(value);
		}
		else
		{
			g_oExistingMergeDocWorkPg.Elements.Add(value);
		}
		return sgWidth;
	}

	public void AddSingleLineLabel(string sText, dpfFontNames dpfFontName, dpfAlignOptions dpfAlign, float sgFontSize = 10f, bool boUnderline = false, float sgAddLineHeigthPixels = 0f, bool boNoVerticalAdvance = false)
	{
		Font dpfFont = GetDpfFont(dpfFontName);
		TextAlign dpfAlign2 = GetDpfAlign(dpfAlign);
		// Pays the previous line's pending step before testing room for this one.
		StartNewLn();
		// Example: Y 780 with a 10 pt label on a 789.55 pt column gives 790 > 789.55, so a new
		// page starts at Y 0.
		if (g_sgOnPgYPt + sgFontSize + sgAddLineHeigthPixels > g_sgColHPt)
		{
			// A page break leaves merge mode; CreateNewPage queues the page in progress first.
			g_boWorkingOnExistingMergeDocPgInsteadOfNewPageToAdd = false;
			oPageToAdd = CreateNewPage();
		}
		// Covers the case of no page in progress, such as the first call or after an overflow
		// closed one.
		if (!g_boWorkingOnExistingMergeDocPgInsteadOfNewPageToAdd && oPageToAdd == null)
		{
			oPageToAdd = CreateNewPage();
		}
		Label label = new Label(sText, g_sgOnLnXPt, g_sgOnPgYPt, g_sgLnWPt, sgFontSize + sgAddLineHeigthPixels, dpfFont, sgFontSize, dpfAlign2);
		label.Underline = boUnderline;
		Label oObj = label;
		if (!g_boWorkingOnExistingMergeDocPgInsteadOfNewPageToAdd)
		{
			oPageToAdd.Elements.Add(oObj);
		}
		else
		{
			g_oExistingMergeDocWorkPg.Elements.Add(oObj);
		}
		// The label height becomes the pending step unless boNoVerticalAdvance is set, which lets
		// a later call continue at the same Y.
		if (!boNoVerticalAdvance)
		{
			g_sgAdvanceVertical = sgFontSize + sgAddLineHeigthPixels;
		}
	}

	public void AddSingleLineLabel_ForPPSTextFormat_PgBreakHandled(string sText, dpfFontNames dpfFontName, double dChrWPt, float sgFontSize = 10f, bool boUnderline = false, float sgAddLineHeigthPixels = 0f, bool boNoVerticalAdvance = false, bool boNoCarriageReturn = false, BoxDrawGrayScale eShading = BoxDrawGrayScale.None)
	{
		Font dpfFont = GetDpfFont(dpfFontName);
		// With boNoCarriageReturn, X is kept so the text continues after earlier grid text on the
		// line.
		StartNewLn(boNoCarriageReturn);
		if (g_sgOnPgYPt + sgFontSize + sgAddLineHeigthPixels > g_sgColHPt)
		{
			g_boWorkingOnExistingMergeDocPgInsteadOfNewPageToAdd = false;
			oPageToAdd = CreateNewPage();
		}
		if (!g_boWorkingOnExistingMergeDocPgInsteadOfNewPageToAdd && oPageToAdd == null)
		{
			oPageToAdd = CreateNewPage();
		}
		if (eShading != BoxDrawGrayScale.None)
		{
			// Shading is sized from the base font size. It starts 9% above the line and is the
			// font size plus twice the overlap high, e.g. 11 + 1.98 = 12.98 pt; its width is the
			// character count times the grid cell width.
			float sgOverlap = (float)(g_dFontSzPt * g_sgChrHPercentageOverlap_ForPPSTextFormat / 100.0);
			BoxDraw_AddBox(g_sgOnLnXPt, g_sgOnPgYPt - sgOverlap, (float)(CharWidthPt_ForPPSTextFormat * Strings.Len(sText)), (float)(g_dFontSzPt + 2f * sgOverlap), eShading, true);
		}
		// The label is added after the box, so it is drawn over the shading.
		Label label = new Label(sText, g_sgOnLnXPt, g_sgOnPgYPt, g_sgLnWPt, sgFontSize + sgAddLineHeigthPixels, dpfFont, sgFontSize);
		label.Underline = boUnderline;
		Label oObj = label;
		if (!g_boWorkingOnExistingMergeDocPgInsteadOfNewPageToAdd)
		{
			oPageToAdd.Elements.Add(oObj);
		}
		else
		{
			g_oExistingMergeDocWorkPg.Elements.Add(oObj);
		}
		if (!boNoVerticalAdvance)
		{
			g_sgAdvanceVertical = sgFontSize + sgAddLineHeigthPixels;
		}
		// X moves by the character count times dChrWPt, e.g. "ABC" at 6.6 pt moves 19.8 pt.
		if (boNoCarriageReturn)
		{
			g_sgOnLnXPt = (float)(g_sgOnLnXPt + Strings.Len(sText) * dChrWPt);
		}
	}

	public void AddPPSBoxDrawChars_PgBreakHandled(string sPPSBoxDrawChars, bool boNoVerticalAdvance = false, bool boNoCarriageReturn = false, float sgAddLineHeigthPixels = 0f, BoxDrawGrayScale eShading = BoxDrawGrayScale.None)
	{
		StartNewLn(boNoCarriageReturn);
		// Room is tested with the base font size plus the extra height.
		if (g_sgOnPgYPt + g_dFontSzPt + sgAddLineHeigthPixels > g_sgColHPt)
		{
			g_boWorkingOnExistingMergeDocPgInsteadOfNewPageToAdd = false;
			oPageToAdd = CreateNewPage();
		}
		if (!g_boWorkingOnExistingMergeDocPgInsteadOfNewPageToAdd && oPageToAdd == null)
		{
			oPageToAdd = CreateNewPage();
		}
		if (eShading != BoxDrawGrayScale.None)
		{
			float sgOverlap = (float)(g_dFontSzPt * g_sgChrHPercentageOverlap_ForPPSTextFormat / 100.0);
			BoxDraw_AddBox(g_sgOnLnXPt, g_sgOnPgYPt - sgOverlap, (float)(CharWidthPt_ForPPSTextFormat * Strings.Len(sPPSBoxDrawChars)), (float)(g_dFontSzPt + 2f * sgOverlap), eShading, true);
		}
		string text = sPPSBoxDrawChars;
		// Each character becomes a drawing key, which AddBoxDrawChar draws before moving X one
		// cell. A character without a key makes AddBoxDrawChar throw.
		foreach (char chrPPSBoxDrawChar in text)
		{
			AddBoxDrawChar(PPSBoxDrawCharToUnicodeHex(chrPPSBoxDrawChar));
		}
		if (!boNoVerticalAdvance)
		{
			g_sgAdvanceVertical = (float)(g_dFontSzPt + sgAddLineHeigthPixels);
		}
		// Without boNoCarriageReturn the next line begins at the left edge.
		if (!boNoCarriageReturn)
		{
			g_sgOnLnXPt = 0f;
		}
	}

	/// <summary>
	/// Draws one grid cell at the cursor from its key, then moves X one cell. Shade and block keys
	/// draw filled boxes, while line keys are built from half-strokes running from the cell centre
	/// up, down, left or right, with side offsets for double strokes. Strokes go to oPageToAdd, so
	/// a page must be in progress.
	/// </summary>
	public void AddBoxDrawChar(string sBoxDrawChar_TimesRomanUnicodeHex)
	{
		CmykColor oLnColor = CmykColor.Black;
		float sgVLTPercentage = 1f;
		float sgHLTPercentage = 1f;
		// Overlaps at 11 pt: 0.99 pt vertical and 0.462 pt horizontal.
		float sgVertiOverlap = (float)(g_dFontSzPt * g_sgChrHPercentageOverlap_ForPPSTextFormat / 100.0);
		float sgHorizOverlap = (float)(g_dChrW * g_sgChrWPercentageOverlap_ForPPSTextFormat / 100.0);
		// Stroke thickness is 0.6 pt plus 1% of the font size: 0.6 + 0.11 = 0.71 pt at 11 pt.
		float sgVLTFromFont = (float)(g_dFontSzPt * sgVLTPercentage / 100.0);
		float sgHLTFromFont = (float)(g_dFontSzPt * sgHLTPercentage / 100.0);
		float sgVLT = (float)(0.6 + sgVLTFromFont);
		float sgHLT = (float)(0.6 + sgHLTFromFont);
		// A null key becomes empty and falls to the default case.
		string text = sBoxDrawChar_TimesRomanUnicodeHex ?? "";
		switch (text)
		{
		// Full-cell shade boxes, extended by the vertical overlap at top and bottom so stacked
		// rows meet.
		case "2591":
			BoxDraw_AddBox(g_sgOnLnXPt, g_sgOnPgYPt - sgVertiOverlap, (float)g_dChrW, (float)(g_dFontSzPt + 2f * sgVertiOverlap), BoxDrawGrayScale.LightShade, true);
			break;
		case "2592":
			BoxDraw_AddBox(g_sgOnLnXPt, g_sgOnPgYPt - sgVertiOverlap, (float)g_dChrW, (float)(g_dFontSzPt + 2f * sgVertiOverlap), BoxDrawGrayScale.MediumShade, true);
			break;
		case "2593":
			BoxDraw_AddBox(g_sgOnLnXPt, g_sgOnPgYPt - sgVertiOverlap, (float)g_dChrW, (float)(g_dFontSzPt + 2f * sgVertiOverlap), BoxDrawGrayScale.DarkShade, true);
			break;
		// Up and down from the centre: one continuous vertical stroke through the cell.
		case "2502":
			BoxDrawChar_AddVertiLnPart(sgVertiOverlap, sgHorizOverlap, sgVLT, sgHLT, oLnColor);
			BoxDrawChar_AddVertiLnPart(sgVertiOverlap, sgHorizOverlap, sgVLT, sgHLT, oLnColor, true);
			break;
		// Single-line joints combine half-strokes, one for each arm of the shape.
		case "2524":
			BoxDrawChar_AddVertiLnPart(sgVertiOverlap, sgHorizOverlap, sgVLT, sgHLT, oLnColor);
			BoxDrawChar_AddVertiLnPart(sgVertiOverlap, sgHorizOverlap, sgVLT, sgHLT, oLnColor, true);
			BoxDrawChar_AddHorizLnPart(sgHorizOverlap, sgVLT, sgHLT, oLnColor, true);
			break;
		// Double-line shapes use pairs of offset half-strokes; the flags choose the side, and
		// whether the inner stroke is shortened, kept at the centre or extended where arms meet.
		case "2561":
			BoxDrawChar_AddVertiLnPart(sgVertiOverlap, sgHorizOverlap, sgVLT, sgHLT, oLnColor);
			BoxDrawChar_AddVertiLnPart(sgVertiOverlap, sgHorizOverlap, sgVLT, sgHLT, oLnColor, true);
			BoxDrawChar_AddHorizLnPart(sgHorizOverlap, sgVLT, sgHLT, oLnColor, true, true, false, true);
			BoxDrawChar_AddHorizLnPart(sgHorizOverlap, sgVLT, sgHLT, oLnColor, true, false, true, true);
			break;
		case "2563":
			BoxDrawChar_AddVertiLnPart(sgVertiOverlap, sgHorizOverlap, sgVLT, sgHLT, oLnColor, true, false, true, true);
			BoxDrawChar_AddVertiLnPart(sgVertiOverlap, sgHorizOverlap, sgVLT, sgHLT, oLnColor, false, false, true, true);
			BoxDrawChar_AddVertiLnPart(sgVertiOverlap, sgHorizOverlap, sgVLT, sgHLT, oLnColor, true, true);
			BoxDrawChar_AddVertiLnPart(sgVertiOverlap, sgHorizOverlap, sgVLT, sgHLT, oLnColor, false, true);
			BoxDrawChar_AddHorizLnPart(sgHorizOverlap, sgVLT, sgHLT, oLnColor, true, true);
			BoxDrawChar_AddHorizLnPart(sgHorizOverlap, sgVLT, sgHLT, oLnColor, true, false, true);
			break;
		case "2551":
			BoxDrawChar_AddVertiLnPart(sgVertiOverlap, sgHorizOverlap, sgVLT, sgHLT, oLnColor, true, false, true, true);
			BoxDrawChar_AddVertiLnPart(sgVertiOverlap, sgHorizOverlap, sgVLT, sgHLT, oLnColor, true, true, false, true);
			BoxDrawChar_AddVertiLnPart(sgVertiOverlap, sgHorizOverlap, sgVLT, sgHLT, oLnColor, false, false, true, true);
			BoxDrawChar_AddVertiLnPart(sgVertiOverlap, sgHorizOverlap, sgVLT, sgHLT, oLnColor, false, true, false, true);
			break;
		case "2557":
			BoxDrawChar_AddHorizLnPart(sgHorizOverlap, sgVLT, sgHLT, oLnColor, true, true, false, false, true);
			BoxDrawChar_AddHorizLnPart(sgHorizOverlap, sgVLT, sgHLT, oLnColor, true, false, true);
			BoxDrawChar_AddVertiLnPart(sgVertiOverlap, sgHorizOverlap, sgVLT, sgHLT, oLnColor, false, false, true, false, true);
			BoxDrawChar_AddVertiLnPart(sgVertiOverlap, sgHorizOverlap, sgVLT, sgHLT, oLnColor, false, true);
			break;
		case "255D":
			BoxDrawChar_AddHorizLnPart(sgHorizOverlap, sgVLT, sgHLT, oLnColor, true, true);
			BoxDrawChar_AddHorizLnPart(sgHorizOverlap, sgVLT, sgHLT, oLnColor, true, false, true, false, true);
			BoxDrawChar_AddVertiLnPart(sgVertiOverlap, sgHorizOverlap, sgVLT, sgHLT, oLnColor, true, true);
			BoxDrawChar_AddVertiLnPart(sgVertiOverlap, sgHorizOverlap, sgVLT, sgHLT, oLnColor, true, false, true, false, true);
			break;
		case "2510":
			BoxDrawChar_AddVertiLnPart(sgVertiOverlap, sgHorizOverlap, sgVLT, sgHLT, oLnColor);
			BoxDrawChar_AddHorizLnPart(sgHorizOverlap, sgVLT, sgHLT, oLnColor, true);
			break;
		case "2514":
			BoxDrawChar_AddVertiLnPart(sgVertiOverlap, sgHorizOverlap, sgVLT, sgHLT, oLnColor, true);
			BoxDrawChar_AddHorizLnPart(sgHorizOverlap, sgVLT, sgHLT, oLnColor);
			break;
		case "2534":
			BoxDrawChar_AddVertiLnPart(sgVertiOverlap, sgHorizOverlap, sgVLT, sgHLT, oLnColor, true);
			BoxDrawChar_AddHorizLnPart(sgHorizOverlap, sgVLT, sgHLT, oLnColor, true);
			BoxDrawChar_AddHorizLnPart(sgHorizOverlap, sgVLT, sgHLT, oLnColor);
			break;
		case "252C":
			BoxDrawChar_AddHorizLnPart(sgHorizOverlap, sgVLT, sgHLT, oLnColor, true);
			BoxDrawChar_AddHorizLnPart(sgHorizOverlap, sgVLT, sgHLT, oLnColor);
			BoxDrawChar_AddVertiLnPart(sgVertiOverlap, sgHorizOverlap, sgVLT, sgHLT, oLnColor);
			break;
		case "251C":
			BoxDrawChar_AddVertiLnPart(sgVertiOverlap, sgHorizOverlap, sgVLT, sgHLT, oLnColor);
			BoxDrawChar_AddVertiLnPart(sgVertiOverlap, sgHorizOverlap, sgVLT, sgHLT, oLnColor, true);
			BoxDrawChar_AddHorizLnPart(sgHorizOverlap, sgVLT, sgHLT, oLnColor);
			break;
		case "2500":
			BoxDrawChar_AddHorizLnPart(sgHorizOverlap, sgVLT, sgHLT, oLnColor, true);
			BoxDrawChar_AddHorizLnPart(sgHorizOverlap, sgVLT, sgHLT, oLnColor);
			break;
		case "253C":
			BoxDrawChar_AddHorizLnPart(sgHorizOverlap, sgVLT, sgHLT, oLnColor, true);
			BoxDrawChar_AddHorizLnPart(sgHorizOverlap, sgVLT, sgHLT, oLnColor);
			BoxDrawChar_AddVertiLnPart(sgVertiOverlap, sgHorizOverlap, sgVLT, sgHLT, oLnColor);
			BoxDrawChar_AddVertiLnPart(sgVertiOverlap, sgHorizOverlap, sgVLT, sgHLT, oLnColor, true);
			break;
		case "255E":
			BoxDrawChar_AddVertiLnPart(sgVertiOverlap, sgHorizOverlap, sgVLT, sgHLT, oLnColor);
			BoxDrawChar_AddVertiLnPart(sgVertiOverlap, sgHorizOverlap, sgVLT, sgHLT, oLnColor, true);
			BoxDrawChar_AddHorizLnPart(sgHorizOverlap, sgVLT, sgHLT, oLnColor, false, true, false, true);
			BoxDrawChar_AddHorizLnPart(sgHorizOverlap, sgVLT, sgHLT, oLnColor, false, false, true, true);
			break;
		case "255A":
			BoxDrawChar_AddVertiLnPart(sgVertiOverlap, sgHorizOverlap, sgVLT, sgHLT, oLnColor, true, true, false, false, true);
			BoxDrawChar_AddVertiLnPart(sgVertiOverlap, sgHorizOverlap, sgVLT, sgHLT, oLnColor, true, false, true);
			BoxDrawChar_AddHorizLnPart(sgHorizOverlap, sgVLT, sgHLT, oLnColor, false, true);
			BoxDrawChar_AddHorizLnPart(sgHorizOverlap, sgVLT, sgHLT, oLnColor, false, false, true, false, true);
			break;
		case "2554":
			BoxDrawChar_AddVertiLnPart(sgVertiOverlap, sgHorizOverlap, sgVLT, sgHLT, oLnColor, false, true, false, false, true);
			BoxDrawChar_AddVertiLnPart(sgVertiOverlap, sgHorizOverlap, sgVLT, sgHLT, oLnColor, false, false, true);
			BoxDrawChar_AddHorizLnPart(sgHorizOverlap, sgVLT, sgHLT, oLnColor, false, true, false, false, true);
			BoxDrawChar_AddHorizLnPart(sgHorizOverlap, sgVLT, sgHLT, oLnColor, false, false, true);
			break;
		case "2566":
			BoxDrawChar_AddHorizLnPart(sgHorizOverlap, sgVLT, sgHLT, oLnColor, false, true, false, true);
			BoxDrawChar_AddHorizLnPart(sgHorizOverlap, sgVLT, sgHLT, oLnColor, true, true, false, true);
			BoxDrawChar_AddHorizLnPart(sgHorizOverlap, sgVLT, sgHLT, oLnColor, true, false, true);
			BoxDrawChar_AddVertiLnPart(sgVertiOverlap, sgHorizOverlap, sgVLT, sgHLT, oLnColor, false, true);
			BoxDrawChar_AddVertiLnPart(sgVertiOverlap, sgHorizOverlap, sgVLT, sgHLT, oLnColor, false, false, true);
			BoxDrawChar_AddHorizLnPart(sgHorizOverlap, sgVLT, sgHLT, oLnColor, false, false, true);
			break;
		case "2569":
			BoxDrawChar_AddHorizLnPart(sgHorizOverlap, sgVLT, sgHLT, oLnColor, true, false, true, true);
			BoxDrawChar_AddHorizLnPart(sgHorizOverlap, sgVLT, sgHLT, oLnColor, false, false, true, true);
			BoxDrawChar_AddHorizLnPart(sgHorizOverlap, sgVLT, sgHLT, oLnColor, true, true);
			BoxDrawChar_AddVertiLnPart(sgVertiOverlap, sgHorizOverlap, sgVLT, sgHLT, oLnColor, true, true);
			BoxDrawChar_AddVertiLnPart(sgVertiOverlap, sgHorizOverlap, sgVLT, sgHLT, oLnColor, true, false, true);
			BoxDrawChar_AddHorizLnPart(sgHorizOverlap, sgVLT, sgHLT, oLnColor, false, true);
			break;
		case "2560":
			BoxDrawChar_AddVertiLnPart(sgVertiOverlap, sgHorizOverlap, sgVLT, sgHLT, oLnColor, true, true, false, true);
			BoxDrawChar_AddVertiLnPart(sgVertiOverlap, sgHorizOverlap, sgVLT, sgHLT, oLnColor, false, true, false, true);
			BoxDrawChar_AddVertiLnPart(sgVertiOverlap, sgHorizOverlap, sgVLT, sgHLT, oLnColor, true, false, true);
			BoxDrawChar_AddHorizLnPart(sgHorizOverlap, sgVLT, sgHLT, oLnColor, false, true);
			BoxDrawChar_AddVertiLnPart(sgVertiOverlap, sgHorizOverlap, sgVLT, sgHLT, oLnColor, false, false, true);
			BoxDrawChar_AddHorizLnPart(sgHorizOverlap, sgVLT, sgHLT, oLnColor, false, false, true);
			break;
		case "2550":
			BoxDrawChar_AddHorizLnPart(sgHorizOverlap, sgVLT, sgHLT, oLnColor, false, true, false, true);
			BoxDrawChar_AddHorizLnPart(sgHorizOverlap, sgVLT, sgHLT, oLnColor, false, false, true, true);
			BoxDrawChar_AddHorizLnPart(sgHorizOverlap, sgVLT, sgHLT, oLnColor, true, true, false, true);
			BoxDrawChar_AddHorizLnPart(sgHorizOverlap, sgVLT, sgHLT, oLnColor, true, false, true, true);
			break;
		case "256C":
			BoxDrawChar_AddVertiLnPart(sgVertiOverlap, sgHorizOverlap, sgVLT, sgHLT, oLnColor, true, true);
			BoxDrawChar_AddVertiLnPart(sgVertiOverlap, sgHorizOverlap, sgVLT, sgHLT, oLnColor, true, false, true);
			BoxDrawChar_AddVertiLnPart(sgVertiOverlap, sgHorizOverlap, sgVLT, sgHLT, oLnColor, false, true);
			BoxDrawChar_AddVertiLnPart(sgVertiOverlap, sgHorizOverlap, sgVLT, sgHLT, oLnColor, false, false, true);
			BoxDrawChar_AddHorizLnPart(sgHorizOverlap, sgVLT, sgHLT, oLnColor, true, true);
			BoxDrawChar_AddHorizLnPart(sgHorizOverlap, sgVLT, sgHLT, oLnColor, false, true);
			BoxDrawChar_AddHorizLnPart(sgHorizOverlap, sgVLT, sgHLT, oLnColor, true, false, true);
			BoxDrawChar_AddHorizLnPart(sgHorizOverlap, sgVLT, sgHLT, oLnColor, false, false, true);
			break;
		case "2518":
			BoxDrawChar_AddVertiLnPart(sgVertiOverlap, sgHorizOverlap, sgVLT, sgHLT, oLnColor, true);
			BoxDrawChar_AddHorizLnPart(sgHorizOverlap, sgVLT, sgHLT, oLnColor, true);
			break;
		case "250C":
			BoxDrawChar_AddVertiLnPart(sgVertiOverlap, sgHorizOverlap, sgVLT, sgHLT, oLnColor);
			BoxDrawChar_AddHorizLnPart(sgHorizOverlap, sgVLT, sgHLT, oLnColor);
			break;
		// Full black cell.
		case "2588":
			BoxDraw_AddBox(g_sgOnLnXPt, g_sgOnPgYPt - sgVertiOverlap, (float)g_dChrW, (float)(g_dFontSzPt + 2f * sgVertiOverlap), BoxDrawGrayScale.Black, true);
			break;
		// Lower half: from mid-height down, extended by the overlap at the bottom.
		case "2584":
			BoxDraw_AddBox(g_sgOnLnXPt, (float)(g_sgOnPgYPt + g_dFontSzPt / 2.0), (float)g_dChrW, (float)(g_dFontSzPt / 2.0 + sgVertiOverlap), BoxDrawGrayScale.Black, true);
			break;
		// Upper half: from the overlap above the line down to mid-height.
		case "2580":
			BoxDraw_AddBox(g_sgOnLnXPt, g_sgOnPgYPt - sgVertiOverlap, (float)g_dChrW, (float)(g_dFontSzPt / 2.0 + sgVertiOverlap), BoxDrawGrayScale.Black, true);
			break;
		case "2261":
		{
			// Three short lines at quarter heights across the middle 6/8 of the cell: at 11 pt, at
			// Y + 2.75, 5.5 and 8.25, from X + 0.825 to X + 5.775.
			float sgLnX1 = (float)(g_sgOnLnXPt + g_dChrW / 8.0);
			float sgLnY1 = (float)(g_sgOnPgYPt + g_dFontSzPt * 1.0 / 4.0);
			float sgLnX2 = (float)(sgLnX1 + g_dChrW * 6.0 / 8.0);
			float sgLnY2 = sgLnY1;
			Line oLn1 = new Line(sgLnX1, sgLnY1, sgLnX2, sgLnY2, sgHLT, oLnColor);
			oPageToAdd.Elements.Add(oLn1);
			sgLnY1 = (float)(sgLnY1 + g_dFontSzPt * 1.0 / 4.0);
			sgLnY2 = sgLnY1;
			Line oLn2 = new Line(sgLnX1, sgLnY1, sgLnX2, sgLnY2, sgHLT, oLnColor);
			oPageToAdd.Elements.Add(oLn1);
			sgLnY1 = (float)(sgLnY1 + g_dFontSzPt * 1.0 / 4.0);
			sgLnY2 = sgLnY1;
			Line oLn3 = new Line(sgLnX1, sgLnY1, sgLnX2, sgLnY2, sgHLT, oLnColor);
			oPageToAdd.Elements.Add(oLn1);
			oPageToAdd.Elements.Add(oLn2);
			oPageToAdd.Elements.Add(oLn3);
			break;
		}
		// Centred black square a third of the cell each way: 2.2 × 3.67 pt at 11 pt.
		case "25A0":
			BoxDraw_AddBox((float)(g_sgOnLnXPt + g_dChrW / 3.0), (float)(g_sgOnPgYPt + g_dFontSzPt / 3.0), (float)(g_dChrW / 3.0), (float)(g_dFontSzPt / 3.0), BoxDrawGrayScale.Black, true);
			break;
		// Blank cell: nothing is drawn, but X still moves below.
		case "DummySpace":
			break;
		default:
			throw new Exception("Unknown boxdraw character");
		}
		// The X step uses the current font size, while the strokes use g_dChrW from construction.
		g_sgOnLnXPt = (float)(g_sgOnLnXPt + CharWidthPt_ForPPSTextFormat);
	}

	public string PPSBoxDrawCharToUnicodeHex(char chrPPSBoxDrawChar)
	{
		// Maps a character code to the key AddBoxDrawChar switches on. A space maps to the
		// blank-cell key, and unlisted codes give "?", which AddBoxDrawChar rejects with an
		// exception.
		string result = "?";
		// AscW takes the UTF-16 code, so only characters whose codes are listed below are
		// drawable.
		int iCharCode = Strings.AscW(chrPPSBoxDrawChar);
		switch (iCharCode)
		{
		case 32:
			result = "DummySpace";
			break;
		case 176:
			result = "2591";
			break;
		case 177:
			result = "2592";
			break;
		case 178:
			result = "2593";
			break;
		case 179:
			result = "2502";
			break;
		case 180:
			result = "2524";
			break;
		case 181:
			result = "2561";
			break;
		case 185:
			result = "2563";
			break;
		case 186:
			result = "2551";
			break;
		case 187:
			result = "2557";
			break;
		case 188:
			result = "255D";
			break;
		case 191:
			result = "2510";
			break;
		case 192:
			result = "2514";
			break;
		case 193:
			result = "2534";
			break;
		case 194:
			result = "252C";
			break;
		case 195:
			result = "251C";
			break;
		case 196:
			result = "2500";
			break;
		case 197:
			result = "253C";
			break;
		case 198:
			result = "255E";
			break;
		case 200:
			result = "255A";
			break;
		case 201:
			result = "2554";
			break;
		case 202:
			result = "2569";
			break;
		case 203:
			result = "2566";
			break;
		case 204:
			result = "2560";
			break;
		case 205:
			result = "2550";
			break;
		case 206:
			result = "256C";
			break;
		case 217:
			result = "2518";
			break;
		case 218:
			result = "250C";
			break;
		case 219:
			result = "2588";
			break;
		case 220:
			result = "2584";
			break;
		case 223:
			result = "2580";
			break;
		case 240:
			result = "2261";
			break;
		case 254:
			result = "25A0";
			break;
		default:
			result = "?";
			break;
		}
		return result;
	}

	public void AddSectionHeadingNONApt(string sHeadingText, int iCarryPixelHeightUnderHeading = 0, string sFlightRelevanceRef = "", float iFontSize = 10f)
	{
		// Creates a page if needed and starts a new line; the heading is then fitted in
		// start-on-new-page mode.
		if (!g_boWorkingOnExistingMergeDocPgInsteadOfNewPageToAdd && oPageToAdd == null)
		{
			oPageToAdd = CreateNewPage();
		}
		StartNewLn();
		// The heading plus iCarryPixelHeightUnderHeading must fit. If not, nothing is drawn here,
		// the page is closed, and the whole heading is drawn at the top of a new page, keeping it
		// with the content that follows.
		if (!string.IsNullOrEmpty(FitTextAreaOnPg(sHeadingText, Font.HelveticaBold, iFontSize, CmykColor.Black, true, (short)iCarryPixelHeightUnderHeading, TextAlign.Left)))
		{
			g_boWorkingOnExistingMergeDocPgInsteadOfNewPageToAdd = false;
			// The fit already closed and cleared the page, so this creates the new one without
			// queuing twice.
			oPageToAdd = CreateNewPage();
			TextArea oObj = new TextArea(sHeadingText, g_sgOnLnXPt, g_sgOnPgYPt, g_sgLnWPt - g_sgOnLnXPt, g_sgTextAreaHeightRequired, Font.HelveticaBold, iFontSize);
			oPageToAdd.Elements.Add(oObj);
			// Height measured by the fit, without the carry reserve.
			g_sgAdvanceVertical = g_sgTextAreaHeightRequired;
		}
		// Flight-group "none found" headings get the relevance reference right-aligned on the next
		// line, pulled up 10 pt against the heading's pending height so it sits nearly level with
		// the heading.
		if (g_boFlightGroup && Strings.InStr(sHeadingText, "No relevant NOTAMs found") != 0)
		{
			g_sgOnPgYPt -= 10f;
			AddNoteTextArea(sFlightRelevanceRef + "     ", TextAlign.Right, Font.Courier, CmykColor.Black, iFontSize);
		}
	}

	/// <summary>
	/// Pays the pending step and clears it, and X returns to 0 unless boNoCarriageReturn is set.
	/// The step is paid even when X is kept, so staying on the same line needs the previous call to
	/// have left no pending step. A second call in a row adds nothing.
	/// </summary>
	public void StartNewLn(bool boNoCarriageReturn = false)
	{
		if (!boNoCarriageReturn)
		{
			g_sgOnLnXPt = 0f;
		}
		g_sgOnPgYPt += g_sgAdvanceVertical;
		g_sgAdvanceVertical = 0f;
	}

	public void LineSpace(int iLines, float sgFontSz = 10f)
	{
		// Zero or negative counts add no space.
		if (iLines <= 0)
		{
			return;
		}
		// Builds n lines of filler text only to measure their height; 3 gives "Linespace" three
		// times joined by CRLF. The fit then draws a single space that tall.
		string text = "Linespace";
		int iLineCount = iLines;
		for (int i = 1; i <= iLineCount; i++)
		{
			if (i > 1)
			{
				text += "\r\nLinespace";
			}
		}
		// At a page foot the gap is not carried over: line-space mode closes the page and reports
		// nothing left.
		AddFixedWidthFontTextArea_PgBreakHandled(text, boDropOverflowLineSpaces: true, sgFontSz, boLineSpaceSituation: true);
	}

	public void AddHorizontalDivider(bool boWholeLineWidth = false)
	{
		// The bar sets no pending step, so the next line starts at the bar's top unless the caller
		// advances.
		StartNewLn();
		if (g_sgOnPgYPt + 3f > g_sgColHPt)
		{
			g_boWorkingOnExistingMergeDocPgInsteadOfNewPageToAdd = false;
			oPageToAdd = CreateNewPage();
			// On a new page the bar sits 5 pt below the top.
			g_sgOnPgYPt += 5f;
		}
		if (!g_boWorkingOnExistingMergeDocPgInsteadOfNewPageToAdd && oPageToAdd == null)
		{
			oPageToAdd = CreateNewPage();
		}
		float sgXPos;
		float sgWidth;
		// By default the bar is inset 40 pt on each side: 567 − 80 = 487 pt wide on a 567 pt line.
		if (!boWholeLineWidth)
		{
			sgXPos = g_sgOnLnXPt + 40f;
			sgWidth = g_sgLnWPt - 80f;
		}
		else
		{
			sgXPos = g_sgOnLnXPt;
			sgWidth = g_sgLnWPt;
		}
		Rectangle oObj = new Rectangle(sgXPos, g_sgOnPgYPt, sgWidth, 3f, CmykColor.Gainsboro, 2f);
		if (!g_boWorkingOnExistingMergeDocPgInsteadOfNewPageToAdd)
		{
			oPageToAdd.Elements.Add(oObj);
		}
		else
		{
			g_oExistingMergeDocWorkPg.Elements.Add(oObj);
		}
	}

	public void AddBookmark(string sText, bool boAddToCurrentPg = false)
	{
		// Bookmark at offset (0, −10) on its page.
		Bookmark cBookmark = new Bookmark(sText, 0f, -10f);
		if (!boAddToCurrentPg)
		{
			// Reading Pages flushes pending pages and closes the page in progress, so later
			// content starts on a new page; with no pages at all this throws.
			if (Pages.Count > 0)
			{
				Pages[0].Elements.Add(cBookmark);
				return;
			}
			throw new Exception("No page to add bookmark to");
		}
		// On the current page: the page in progress, or the merge page in merge mode. Outside
		// merge mode a page must exist.
		if (!g_boWorkingOnExistingMergeDocPgInsteadOfNewPageToAdd)
		{
			oPageToAdd.Elements.Add(cBookmark);
		}
		else
		{
			g_oExistingMergeDocWorkPg.Elements.Add(cBookmark);
		}
	}

	public void VerticalPixelAdvance(short iPixels)
	{
		// Pays the previous step, then owes iPixels, so the gap appears when the next line starts.
		StartNewLn();
		// Within 3 pt of the column bottom a new page is started and the gap is dropped.
		if (g_sgOnPgYPt + 3f > g_sgColHPt)
		{
			g_boWorkingOnExistingMergeDocPgInsteadOfNewPageToAdd = false;
			oPageToAdd = CreateNewPage();
		}
		else
		{
			if (!g_boWorkingOnExistingMergeDocPgInsteadOfNewPageToAdd && oPageToAdd == null)
			{
				oPageToAdd = CreateNewPage();
			}
			// The gap itself is not tested against the column; the next placement's height check
			// handles that.
			g_sgAdvanceVertical += iPixels;
		}
	}

	public void AddImageFromStream(Stream s, float sgScale = 1f, float sgXOffSet = 0f, float sgYOffSet = 0f)
	{
		// The image goes at the cursor plus the offsets. The cursor does not move and no fit test
		// is made, so Y has to be advanced separately.
		Image oObj = new Image(s, g_sgOnLnXPt + sgXOffSet, g_sgOnPgYPt + sgYOffSet, sgScale);
		if (!g_boWorkingOnExistingMergeDocPgInsteadOfNewPageToAdd)
		{
			if (oPageToAdd == null)
			{
				oPageToAdd = CreateNewPage();
			}
			oPageToAdd.Elements.Add(oObj);
		}
		else
		{
			g_oExistingMergeDocWorkPg.Elements.Add(oObj);
		}
	}

	public void AddImageFromFile(string sFilePath, float sgScale = 1f, float sgXOffSet = 0f, float sgYOffSet = 0f, float sgGraphicsTargetHeightCm = 0f)
	{
		Image oObj;
		if (File.Exists(sFilePath))
		{
			// A target height in cm overrides sgScale with the scale GraphicsDimensioner returns
			// for the file.
			if (sgGraphicsTargetHeightCm > 0f)
			{
				GraphicsDimensioner graphicsDimensioner = new GraphicsDimensioner();
				graphicsDimensioner.SourceFilePath = sFilePath;
				sgScale = (float)graphicsDimensioner.GetScaleForTargetDimensions(sgGraphicsTargetHeightCm, 0f);
			}
			oObj = new Image(sFilePath, g_sgOnLnXPt + sgXOffSet, g_sgOnPgYPt + sgYOffSet, sgScale);
		}
		else
		{
			// A missing file gets the embedded placeholder image at the same position and scale.
			oObj = new Image(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("SELNOTIX.Resources.NoImage.png"), g_sgOnLnXPt + sgXOffSet, g_sgOnPgYPt + sgYOffSet, sgScale);
		}
		if (!g_boWorkingOnExistingMergeDocPgInsteadOfNewPageToAdd)
		{
			if (oPageToAdd == null)
			{
				oPageToAdd = CreateNewPage();
			}
			oPageToAdd.Elements.Add(oObj);
		}
		else
		{
			g_oExistingMergeDocWorkPg.Elements.Add(oObj);
		}
	}

	public void EnsureRoomOnPageForPixelHeight(float sgPixelHeight)
	{
		// Keeps a block of known height together: it starts a new line and begins a new page if
		// the height would not fit. Nothing is reserved, and Y stays at the line start.
		StartNewLn();
		if (g_sgOnPgYPt + sgPixelHeight > g_sgColHPt)
		{
			g_boWorkingOnExistingMergeDocPgInsteadOfNewPageToAdd = false;
			oPageToAdd = CreateNewPage();
		}
		if (!g_boWorkingOnExistingMergeDocPgInsteadOfNewPageToAdd && oPageToAdd == null)
		{
			oPageToAdd = CreateNewPage();
		}
	}

	public void AddPageFromExistingPDFFile(string sFilePath, short iPageNumber = 1)
	{
		// Leaves merge mode and makes the imported page the page in progress, so following content
		// is drawn over it. The page previously held is replaced, not queued, and the cursor keeps
		// its position.
		g_boWorkingOnExistingMergeDocPgInsteadOfNewPageToAdd = false;
		oPageToAdd = ImportPage(sFilePath, iPageNumber);
	}

	public void CrossOutBox(float sgXCm, float sgYCm)
	{
		// Draws an X over a 0.5 cm square whose top-left corner is at the given cm point: (2, 3)
		// cm spans 56.7–70.875 pt across and 85.05–99.225 pt down.
		if (!g_boWorkingOnExistingMergeDocPgInsteadOfNewPageToAdd)
		{
			oPageToAdd.Elements.Add(new Line((float)(28.350000381469727 * sgXCm), (float)(28.350000381469727 * sgYCm), (float)(28.350000381469727 * (sgXCm + 0.5)), (float)(28.350000381469727 * (sgYCm + 0.5)), 1f));
			oPageToAdd.Elements.Add(new Line((float)(28.350000381469727 * sgXCm), (float)(28.350000381469727 * (sgYCm + 0.5)), (float)(28.350000381469727 * (sgXCm + 0.5)), (float)(28.350000381469727 * sgYCm), 1f));
		}
		else
		{
			g_oExistingMergeDocWorkPg.Elements.Add(new Line((float)(28.350000381469727 * sgXCm), (float)(28.350000381469727 * sgYCm), (float)(28.350000381469727 * (sgXCm + 0.5)), (float)(28.350000381469727 * (sgYCm + 0.5)), 1f));
			g_oExistingMergeDocWorkPg.Elements.Add(new Line((float)(28.350000381469727 * sgXCm), (float)(28.350000381469727 * (sgYCm + 0.5)), (float)(28.350000381469727 * (sgXCm + 0.5)), (float)(28.350000381469727 * sgYCm), 1f));
		}
	}

	public void AddHorizontalLine(float sgXCm, float sgX2Cm, CmykColor oColor, float sgYCm = -1f, float sgYOffsetCm = 0f, float sgLnWidth = 1f)
	{
		// −1 means Y is derived from the cursor: current Y plus the pending step, in cm, plus the
		// offset, so the line lands where the next line will start. Y 283.5 pt, pending 14.175 pt
		// and offset 0.2 give 10.7 cm, drawn at 303.345 pt.
		if (sgYCm == -1f)
		{
			sgYCm = (float)((double)(g_sgOnPgYPt / 28.35f) + (double)sgYOffsetCm + g_sgAdvanceVertical / 28.35f);
		}
		if (!g_boWorkingOnExistingMergeDocPgInsteadOfNewPageToAdd)
		{
			oPageToAdd.Elements.Add(new Line((float)(28.350000381469727 * sgXCm), (float)(28.350000381469727 * (double)sgYCm), (float)(28.350000381469727 * sgX2Cm), (float)(28.350000381469727 * (double)sgYCm), sgLnWidth, oColor));
		}
		else
		{
			g_oExistingMergeDocWorkPg.Elements.Add(new Line((float)(28.350000381469727 * sgXCm), (float)(28.350000381469727 * (double)sgYCm), (float)(28.350000381469727 * sgX2Cm), (float)(28.350000381469727 * (double)sgYCm), sgLnWidth, oColor));
		}
	}

	public string AddWXByAptType(SectionHeadingType oRelevantAirportType, Airport oRelevantAirport, bool boFlightGroup = false)
	{
		StringBuilder stringBuilder = new StringBuilder();
		// In flight-group mode every type except AdequateAirport is headed as a flight-group
		// airport.
		if (g_boFlightGroup & (oRelevantAirportType != SectionHeadingType.AdequateAirport))
		{
			oRelevantAirportType = SectionHeadingType.FlightGroup;
		}
		// An airport with no reports gets a heading-only line with the "none found" suffix and
		// nothing else.
		if (oRelevantAirport.NoWXReportsAvailable)
		{
			string additionalObsIdentification = ":    No SA, FC or FT found";
			// The trailing true (boWX) makes the heading read codes, name and runways from the
			// Airport object even in flight-group mode.
			g_sTempStr = AddSectionHeadingForApt(oRelevantAirportType, oRelevantAirport, true, additionalObsIdentification, "N/A", 0, "", "N/A", "", "N/A", true);
			stringBuilder.Append(g_sTempStr);
		}
		else
		{
			// Not alone, so the heading needs 10 pt of room below it or it moves to a new page.
			g_sTempStr = AddSectionHeadingForApt(oRelevantAirportType, oRelevantAirport, false, "", "N/A", 0, "", "N/A", "", "N/A", true);
			stringBuilder.Append(g_sTempStr);
			if (!string.IsNullOrEmpty(oRelevantAirport.SA))
			{
				// The exact value "ERROR" places a red warning instead of the report, and the
				// returned text carries the warning too.
				if (!(oRelevantAirport.SA == "ERROR"))
				{
					AddWXReportTextAreas_PgBreakHandled(WXReportType.SA, oRelevantAirport.SA);
					stringBuilder.Append("\r\n  SA   ");
					stringBuilder.Append(oRelevantAirport.SA);
				}
				else
				{
					g_sTempStr = "WARNING!   ERROR - METAR MAY BE MISSING.";
					AddNoteTextArea_PgBreakHandled(g_sTempStr, TextAlign.Left, Font.HelveticaBold, CmykColor.Red, 10f);
					stringBuilder.Append("\r\n " + g_sTempStr);
				}
			}
			if (!string.IsNullOrEmpty(oRelevantAirport.FC))
			{
				if (!(oRelevantAirport.FC == "ERROR"))
				{
					AddWXReportTextAreas_PgBreakHandled(WXReportType.FC, oRelevantAirport.FC);
					stringBuilder.Append("\r\n  FC   ");
					stringBuilder.Append(oRelevantAirport.FC);
				}
				else
				{
					g_sTempStr = "WARNING!   ERROR - TAF MAY BE MISSING.";
					AddNoteTextArea_PgBreakHandled(g_sTempStr, TextAlign.Left, Font.HelveticaBold, CmykColor.Red, 10f);
					stringBuilder.Append("\r\n " + g_sTempStr);
				}
			}
			if (!string.IsNullOrEmpty(oRelevantAirport.FT))
			{
				if (!(oRelevantAirport.FT == "ERROR"))
				{
					AddWXReportTextAreas_PgBreakHandled(WXReportType.FT, oRelevantAirport.FT);
					stringBuilder.Append("\r\n  FT   ");
					stringBuilder.Append(oRelevantAirport.FT);
				}
				else
				{
					g_sTempStr = "WARNING!   ERROR - LONG TAF MAY BE MISSING.";
					AddNoteTextArea_PgBreakHandled(g_sTempStr, TextAlign.Left, Font.HelveticaBold, CmykColor.Red, 10f);
					stringBuilder.Append("\r\n " + g_sTempStr);
				}
			}
		}
		// Returned text: CRLF, the heading, then one CRLF-led line per report or warning.
		return "\r\n" + stringBuilder.ToString();
	}

	public void AddExcludedNOTAMsLineWLeadTextAndLink(string sLeadText, string sTrailingLinkChars, string sTrailingLinkURL, float sgFontSz = 8f)
	{
		// Builds a line aligned to the right end of the line width, with nothing placed to its
		// left.
		StartNewLn();
		if (g_sgOnPgYPt + sgFontSz > g_sgColHPt)
		{
			oPageToAdd = CreateNewPage();
		}
		if (oPageToAdd == null)
		{
			oPageToAdd = CreateNewPage();
		}
		Font helvetica = Font.Helvetica;
		float sgLineWidth = helvetica.GetTextWidth(sLeadText + sTrailingLinkChars, sgFontSz) + 2f;
		// X = line width − (combined width + 2): 567 − 102 = 465 when lead text and link measure
		// 100 pt together.
		g_sgOnLnXPt = g_sgLnWPt - sgLineWidth;
		float sgLeadTextWidth = helvetica.GetTextWidth(sLeadText, sgFontSz) + 1f;
		TextArea oObj = new TextArea(sLeadText, g_sgOnLnXPt, g_sgOnPgYPt, sgLeadTextWidth, 8f, helvetica, sgFontSz, TextAlign.Right);
		oPageToAdd.Elements.Add(oObj);
		// The link starts right after the lead box: with a 70 pt lead, at 465 + 71 = 536.
		g_sgOnLnXPt += sgLeadTextWidth;
		AddLink(g_sgOnLnXPt, g_sgOnPgYPt, sTrailingLinkChars, sTrailingLinkURL, sgFontSz);
		// The pending step is the font size plus 2 pt.
		g_sgAdvanceVertical = sgFontSz + 2f;
	}

	public string AddNOTAMsByAptType(SectionHeadingType oRelevantAirportType, Airport oRelevantAirport, DataRow[] arrIncludedNOTAMs, string sFlightRelevanceRef = "N/A", int iPresentationOrder = 0, string sICAO = "", string sIATA = "N/A", string sAptName = "", string sAptRwyList = "N/A")
	{
		StringBuilder stringBuilder = new StringBuilder();
		// An empty array, or a first row whose column 1 starts with "NONE FOUND", gives a
		// heading-only "none found" section.
		if (arrIncludedNOTAMs.Length == 0 || Strings.Left(Conversions.ToString(arrIncludedNOTAMs[0][1]), 10) == "NONE FOUND")
		{
			string additionalObsIdentification = ":    No relevant NOTAMs found";
			// Outside flight-group mode airport data comes from the Airport object. In
			// flight-group mode it comes from the string arguments, with the reference converted
			// to Roman numerals.
			g_sTempStr = ((!g_boFlightGroup) ? AddSectionHeadingForApt(oRelevantAirportType, oRelevantAirport, true, additionalObsIdentification) : AddSectionHeadingForApt(oRelevantAirportType, null, false, additionalObsIdentification, ArabicToRomanFlightRelevanceRef(sFlightRelevanceRef), iPresentationOrder, sICAO, sIATA, sAptName, sAptRwyList));
			stringBuilder.Append(g_sTempStr);
		}
		else
		{
			// The heading needs 10 + 15 = 25 pt of room below it or it moves to a new page.
			g_sTempStr = ((!g_boFlightGroup) ? AddSectionHeadingForApt(oRelevantAirportType, oRelevantAirport, false, "", "N/A", 0, "", "N/A", "", "N/A", false, 15) : AddSectionHeadingForApt(oRelevantAirportType, null, false, "", ArabicToRomanFlightRelevanceRef(sFlightRelevanceRef), iPresentationOrder, sICAO, sIATA, sAptName, sAptRwyList, false, 15));
			stringBuilder.Append(g_sTempStr + "\r\n\r\n");
			StringBuilder stringBuilder2 = new StringBuilder();
			bool boFirst = true;
			string sQCode = "";
			string sQCodeDescription = "";
			// 80 spaces: each description is right-aligned to column 80 by 80 − length leading
			// spaces, e.g. 50 for a 30-character description. A description over 80 characters
			// makes Substring throw.
			string sPadding = "                                                                                ";
			int iPaddingLen = Strings.Len(sPadding);
			int iLast = arrIncludedNOTAMs.Length - 1;
			for (int i = 0; i <= iLast; i++)
			{
				DataRow dataRow = arrIncludedNOTAMs[i];
				// Q-code column: 3 normally, 10 in flight-group mode; the NOTAM text is column 2
				// in both.
				sQCode = ((!g_boFlightGroup) ? Conversions.ToString(dataRow[3]) : Conversions.ToString(dataRow[10]));
				sQCodeDescription = GetQCodeDescription(sQCode);
				if (boFirst)
				{
					stringBuilder2.Append(sPadding.Substring(0, iPaddingLen - Strings.Len(sQCodeDescription)));
					stringBuilder2.Append(sQCodeDescription);
					stringBuilder2.Append("\r\n");
					boFirst = false;
				}
				else
				{
					stringBuilder2.Append("\r\n");
					stringBuilder2.Append(sPadding.Substring(0, iPaddingLen - Strings.Len(sQCodeDescription)));
					stringBuilder2.Append(sQCodeDescription);
					stringBuilder2.Append("\r\n");
				}
				// Outside flight-group mode the text goes in as it is, with no error check and no
				// reference.
				if (!g_boFlightGroup)
				{
					stringBuilder2.Append(dataRow[2]);
					continue;
				}
				// Rows whose column 1 starts with "ERROR for " produce a red note. It is placed at
				// once, so it appears above the Courier block, which is placed only after the
				// loop.
				if (!(Strings.Left(Conversions.ToString(dataRow[1]), 10) == "ERROR for "))
				{
					stringBuilder2.Append(AddFlightRelevanceRefToNOTAM(Conversions.ToString(dataRow[2]), Conversions.ToString(dataRow[4])));
					continue;
				}
				string sErrorText = Conversions.ToString(arrIncludedNOTAMs[0][2]);
				AddNoteTextArea_PgBreakHandled(sErrorText, TextAlign.Left, Font.HelveticaBold, CmykColor.Red, 10f);
				stringBuilder2.Append("\r\n" + sErrorText + "\r\n");
			}
			// All rows go into one Courier block, carried over pages as needed.
			AddNoteTextArea_PgBreakHandled(stringBuilder2.ToString(), TextAlign.Left, Font.Courier, CmykColor.Black, 10f);
			stringBuilder.Append(stringBuilder2.ToString());
		}
		return "\r\n" + stringBuilder.ToString();
	}

	public string GetQCodeDescription(string sQCode)
	{
		// The fallback names the first three characters, e.g. "[No abbreviation for QMR]" for
		// "QMRLC"; codes under 3 characters make Substring throw.
		string text = "[No abbreviation for " + sQCode.Substring(0, 3) + "]";
		if (!g_boQCodeDescriptionsLoaded)
		{
			// The table is loaded on the first call only, even if it comes back empty.
			LoadQCodeDescriptions();
			g_boQCodeDescriptionsLoaded = true;
		}
		// The lookup uses characters 2–3: "QMRLC" becomes "MR".
		string key = sQCode.Substring(1, 2);
		if (g_hasQCodeDescriptions.ContainsKey(key))
		{
			text = Conversions.ToString(g_hasQCodeDescriptions[key]);
		}
		return text;
	}

	public Hashtable LoadQCodeDescriptions()
	{
		// Replaces the cache with every row the stored procedure returns: column 0 as key and
		// column 1 in brackets.
		g_hasQCodeDescriptions = new Hashtable();
		string cmdText = "as_WebCB_GetQCodeDescriptions";
		using SqlConnection sqlConnection = new SqlConnection(DataBase.SqlConnStr(DataBases.SelnoTix00));
		using SqlCommand sqlCommand = new SqlCommand();
		sqlCommand.CommandText = cmdText;
		sqlCommand.Connection = sqlConnection;
		sqlCommand.CommandType = CommandType.StoredProcedure;
		sqlConnection.Open();
		using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
		{
			string qCode = "";
			string description = "";
			while (sqlDataReader.Read())
			{
				qCode = sqlDataReader.GetString(0);
				description = sqlDataReader.GetString(1);
				// A repeated key makes Hashtable.Add throw, and a NULL column makes GetString
				// throw.
				g_hasQCodeDescriptions.Add(qCode, "[" + description + "]");
			}
		}
		return g_hasQCodeDescriptions;
	}

	public string FG_AddNOTAMsForFIR(string _sRlvtFIR, DataRow[] arrIncludedNOTAMs, string sFlightRelevanceRef = "N/A")
	{
		StringBuilder stringBuilder = new StringBuilder();
		// "None found" here needs an exact match on "NONE FOUND for " plus the FIR; an empty array
		// counts too.
		if (arrIncludedNOTAMs.Length == 0 || arrIncludedNOTAMs[0][1]?.ToString() == "NONE FOUND for " + _sRlvtFIR)
		{
			string additionalObsIdentification = ":    No relevant NOTAMs found";
			// The raw reference leads the returned text when it is set and not "N/A".
			if (!string.IsNullOrEmpty(sFlightRelevanceRef) && sFlightRelevanceRef != "N/A")
			{
				stringBuilder.Append("\r\n" + sFlightRelevanceRef);
			}
			// The Roman reference is printed right-aligned beside the heading when flight-group
			// mode is on.
			AddSectionHeadingNONApt("FIR   " + _sRlvtFIR + additionalObsIdentification, 0, ArabicToRomanFlightRelevanceRef(sFlightRelevanceRef));
			g_sTempStr = "FIR " + _sRlvtFIR + additionalObsIdentification;
			stringBuilder.Append(g_sTempStr);
		}
		else
		{
			string sHeadingText = "";
			// A code ending in XX, in any case, is headed "FIR(s)": "ABXX" gives "FIR(s)   ABXX".
			sHeadingText = (Strings.UCase(Strings.Right(_sRlvtFIR, 2)) == "XX") ? "FIR(s)" : "FIR";
			// The heading needs 25 pt of room below it or it moves to a new page.
			AddSectionHeadingNONApt(sHeadingText + "   " + _sRlvtFIR, 25, sFlightRelevanceRef);
			stringBuilder.Append(sHeadingText + " " + _sRlvtFIR + "\r\n\r\n");
			if (!string.IsNullOrEmpty(sFlightRelevanceRef) && sFlightRelevanceRef != "N/A")
			{
				stringBuilder.Append("\r\n" + sFlightRelevanceRef);
			}
			StringBuilder stringBuilder2 = new StringBuilder();
			bool boFirst = true;
			string sErrorText;
			string sQCode = "";
			string sQCodeDescription = "";
			string sPadding = "                                                                                ";
			int iPaddingLen = Strings.Len(sPadding);
			int iLast = arrIncludedNOTAMs.Length - 1;
			for (int i = 0; i <= iLast; i++)
			{
				DataRow dataRow = arrIncludedNOTAMs[i];
				// The Q-code here comes from column 10, and each normal row gets its reference
				// appended to its first line.
				sQCode = Conversions.ToString(dataRow[10]);
				sQCodeDescription = GetQCodeDescription(sQCode);
				if (boFirst)
				{
					stringBuilder2.Append(sPadding.Substring(0, iPaddingLen - Strings.Len(sQCodeDescription)));
					stringBuilder2.Append(sQCodeDescription);
					stringBuilder2.Append("\r\n");
					boFirst = false;
				}
				else
				{
					stringBuilder2.Append("\r\n");
					stringBuilder2.Append(sPadding.Substring(0, iPaddingLen - Strings.Len(sQCodeDescription)));
					stringBuilder2.Append(sQCodeDescription);
					stringBuilder2.Append("\r\n");
				}
				if (!(Strings.Left(Conversions.ToString(dataRow[1]), 10) == "ERROR for "))
				{
					stringBuilder2.Append(AddFlightRelevanceRefToNOTAM(Conversions.ToString(dataRow[2]), Conversions.ToString(dataRow[4])));
					continue;
				}
				sErrorText = Conversions.ToString(arrIncludedNOTAMs[0][2]);
				AddNoteTextArea_PgBreakHandled(sErrorText, TextAlign.Left, Font.HelveticaBold, CmykColor.Red, 10f);
				stringBuilder2.Append("\r\n" + sErrorText + "\r\n");
			}
			AddNoteTextArea_PgBreakHandled(stringBuilder2.ToString(), TextAlign.Left, Font.Courier, CmykColor.Black, 10f);
			stringBuilder.Append(stringBuilder2.ToString());
		}
		return "\r\n" + stringBuilder.ToString();
	}

	public void AddFullICAOATC_CharLabel(string sChar, float sgXCm, float sgYCm)
	{
		if (!g_boWorkingOnExistingMergeDocPgInsteadOfNewPageToAdd)
		{
			// One bold 11 pt Courier character in a form box given in cm, nudged 0.13 cm right and
			// 0.03 cm up; the label is 0.35 cm (9.9225 pt) wide.
			oPageToAdd.Elements.Add(new Label(sChar, (float)(28.350000381469727 * (sgXCm + 0.13)), (float)(28.350000381469727 * (sgYCm - 0.03)), 9.922501f, 11f, Font.CourierBold, 11f, TextAlign.Left));
		}
		else
		{
			g_oExistingMergeDocWorkPg.Elements.Add(new Label(sChar, (float)(28.350000381469727 * (sgXCm + 0.13)), (float)(28.350000381469727 * (sgYCm - 0.03)), 9.922501f, 11f, Font.CourierBold, 11f, TextAlign.Left));
		}
	}

	public void AddFullFAAATC_CheckMark(string sFlightRules)
	{
		// One of three fixed points is chosen by the rules text; any other value, null included,
		// leaves the mark at (0, 0).
		float sgX = 0f;
		float sgY = 0f;
		float sgWidth = 7f;
		string sCheckMark = "4";
		string sRules = sFlightRules ?? "";
		switch (sRules)
		{
		case "VFR":
			sgX = 37f;
			sgY = 98f;
			break;
		case "IFR":
			sgX = 37f;
			sgY = 108f;
			break;
		case "DVFR":
			sgX = 37f;
			sgY = 121f;
			break;
		}
		if (!g_boWorkingOnExistingMergeDocPgInsteadOfNewPageToAdd)
		{
			oPageToAdd.Elements.Add(new Label(sCheckMark, sgX, sgY, sgWidth, 11f, Font.ZapfDingbats, 9f, TextAlign.Left));
		}
		else
		{
			g_oExistingMergeDocWorkPg.Elements.Add(new Label(sCheckMark, sgX, sgY, sgWidth, 11f, Font.ZapfDingbats, 9f, TextAlign.Left));
		}
	}

	public void AddFullICAOATC_TextLabel(string sText, float sgXCm, float sgYCm, float sgHeight, Font oFont, float sgFontSz, CmykColor oColor)
	{
		// Leaves merge mode first, so this label and later content go to oPageToAdd.
		g_boWorkingOnExistingMergeDocPgInsteadOfNewPageToAdd = false;
		// Width is measured at 11 pt plus 1 pt, whatever sgFontSz is.
		float sgWidth = oFont.GetTextWidth(sText, 11f) + 1f;
		if (!g_boWorkingOnExistingMergeDocPgInsteadOfNewPageToAdd)
		{
			oPageToAdd.Elements.Add(new Label(sText, (float)(28.350000381469727 * (sgXCm + 0.13)), (float)(28.350000381469727 * (sgYCm - 0.03)), sgWidth, sgHeight, oFont, sgFontSz, TextAlign.Left, oColor));
		}
		else
		{
			g_oExistingMergeDocWorkPg.Elements.Add(new Label(sText, (float)(28.350000381469727 * (sgXCm + 0.13)), (float)(28.350000381469727 * (sgYCm - 0.03)), sgWidth, sgHeight, oFont, sgFontSz, TextAlign.Left, oColor));
		}
	}

	public string AddFullICAOATC_TextArea(string sText, float sgXCm, float sgYCm, float sgWidth, float fontSize = 11f)
	{
		// Width is in cm and height is one 11 pt line; text that does not fit is returned for the
		// caller to place.
		TextArea textArea = new TextArea(sText, (float)(28.350000381469727 * ((double)sgXCm + 0.13)), (float)(28.350000381469727 * ((double)sgYCm - 0.03)), (float)(28.350000381469727 * (double)sgWidth), 11f, Font.CourierBold, fontSize);
		if (!g_boWorkingOnExistingMergeDocPgInsteadOfNewPageToAdd)
		{
			oPageToAdd.Elements.Add(textArea);
		}
		else
		{
			g_oExistingMergeDocWorkPg.Elements.Add(textArea);
		}
		return textArea.GetOverflowText();
	}

	public string AddFullFAAATC_TextArea(string sText, float sgXCm, float sgYCm, float sgWidth, float sgHeight)
	{
		// Width and height are both in cm; the overflow is returned.
		TextArea textArea = new TextArea(sText, (float)(28.350000381469727 * ((double)sgXCm + 0.13)), (float)(28.350000381469727 * ((double)sgYCm - 0.03)), (float)(28.350000381469727 * (double)sgWidth), (float)(28.350000381469727 * (double)sgHeight), Font.CourierBold, 11f);
		if (!g_boWorkingOnExistingMergeDocPgInsteadOfNewPageToAdd)
		{
			oPageToAdd.Elements.Add(textArea);
		}
		else
		{
			g_oExistingMergeDocWorkPg.Elements.Add(textArea);
		}
		return textArea.GetOverflowText();
	}

	protected Document DynPdfDocHalfPgSz(string sBookMark = "")
	{
		// Renders the current document to memory and builds a separate two-up document from it;
		// _oDoc is unchanged.
		Document halfPgSzDoc = new Document();
		MemoryStream msOrgDocStream = new MemoryStream();
		_oDoc.Draw(msOrgDocStream);
		halfPgSzDoc = DocumentPagesHalfSized(msOrgDocStream);
		if (sBookMark.Length > 0)
		{
			// The bookmark goes on the first sheet at offset (0, −40).
			Bookmark cBookmark = new Bookmark(sBookMark, 0f, -40f);
			halfPgSzDoc.Pages[0].Elements.Add(cBookmark);
		}
		return halfPgSzDoc;
	}

	protected Document DocumentPagesHalfSized(MemoryStream msOrgDocStream)
	{
		// Pages are taken in pairs: page n at x −200 and page n+1 at x 210 on a landscape A4
		// sheet, each scaled by 0.7. Five pages give sheets (1,2), (3,4) and (5).
		PdfDocument pdfDocument = new PdfDocument(msOrgDocStream);
		Document result = new Document();
		int pageCount = pdfDocument.Pages.Count;
		int iPg = 1;
		while (iPg <= pageCount)
		{
			Page page = new Page(PageSize.A4, ceTe.DynamicPDF.PageOrientation.Landscape);
			ImportedPageData importedPageData = new ImportedPageData(pdfDocument.GetPage(iPg), -200f, 0f, 0.7f);
			// A page whose imported height is 500 pt or less is rotated 90° before it is placed.
			if (importedPageData.Height > 500f)
			{
				page.Elements.Add(importedPageData);
			}
			else
			{
				ImportedPageData importedPageData2 = new ImportedPageData(pdfDocument.GetPage(iPg), -200f, 0f, 0.7f);
				importedPageData2.Angle = 90f;
				page.Elements.Add(importedPageData2);
			}
			if (iPg + 1 <= pdfDocument.Pages.Count)
			{
				ImportedPageData importedPageData3 = new ImportedPageData(pdfDocument.GetPage(iPg + 1), 210f, 0f, 0.7f);
				if (importedPageData3.Height > 500f)
				{
					page.Elements.Add(importedPageData3);
				}
				else
				{
					ImportedPageData importedPageData4 = new ImportedPageData(pdfDocument.GetPage(iPg + 1), 210f, 0f, 0.7f);
					importedPageData4.Angle = 90f;
					page.Elements.Add(importedPageData4);
				}
			}
			result.Pages.Add(page);
			iPg += 2;
		}
		return result;
	}

	private void AddPagesToDoc()
	{
		// In merge mode nothing moves and the queue keeps its pages.
		if (!g_boWorkingOnExistingMergeDocPgInsteadOfNewPageToAdd)
		{
			foreach (Page page in g_PagesToBeAdded)
			{
				_oDoc.Pages.Add(page);
			}
			// Emptying the queue lets keys start again at "Page 1".
			g_PagesToBeAdded.Clear();
		}
	}

	private Page CreateNewPage()
	{
		// Queues the page in progress if there is one, resets the cursor, and builds a page from
		// the current format and orientation. Callers assign the result to oPageToAdd themselves,
		// and the pending step is left as it is.
		g_iPgCtr += 1;
		if (oPageToAdd != null)
		{
			g_PagesToBeAdded.Add(oPageToAdd, "Page " + Conversions.ToString(g_PagesToBeAdded.Count + 1), null, null);
		}
		g_sgOnLnXPt = 0f;
		g_sgOnPgYPt = 0f;
		PageSize pageSize = default(PageSize);
		switch (g_PaperFormat)
		{
		case PaperFormats.A4:
			pageSize = PageSize.A4;
			break;
		case PaperFormats.Letter:
			pageSize = PageSize.Letter;
			break;
		}
		ceTe.DynamicPDF.PageOrientation pageOrientation = ceTe.DynamicPDF.PageOrientation.Portrait;
		switch (g_PageOrientation)
		{
		case PageOrientations.Portrait:
			pageOrientation = ceTe.DynamicPDF.PageOrientation.Portrait;
			break;
		case PageOrientations.Landscape:
			pageOrientation = ceTe.DynamicPDF.PageOrientation.Landscape;
			break;
		}
		Page page = new Page(pageSize, pageOrientation, 0f);
		SetPg(ref pageSize, ref pageOrientation, ref page);
		// These lines override SetPg's metrics by subtracting both margins and, with numbering, an
		// 8 pt strip. For A4 portrait with 0.9 cm margins and numbering on: 592.515 − 51.03 =
		// 541.485 pt wide and 840.5775 − 51.03 − 8 = 781.5475 pt high.
		g_sgLnWPt = g_sgPgWPt - PageLeftMarginPt - PageRightMarginPt;
		g_sgColHPt = ((!g_bPageNumbering) ? (g_sgPgHPt - (PageTopMarginPt + PageBottomMarginPt)) : (g_sgPgHPt - (PageTopMarginPt + PageBottomMarginPt + 8f)));
		return page;
	}

	private void SetPg(ref PageSize RlvtPaperFormat, ref ceTe.DynamicPDF.PageOrientation RlvtPgOrient, ref Page objPage)
	{
		// Page size in points by format and orientation at 28.35 pt per cm; Letter portrait is
		// 21.59 × 27.94 cm, which gives 612.077 × 792.099 pt.
		if (RlvtPaperFormat == PageSize.A4 & RlvtPgOrient == ceTe.DynamicPDF.PageOrientation.Portrait)
		{
			g_sgPgWPt = 592.515f;
			g_sgPgHPt = 840.5775f;
		}
		if (RlvtPaperFormat == PageSize.A4 & RlvtPgOrient == ceTe.DynamicPDF.PageOrientation.Landscape)
		{
			g_sgPgWPt = 840.5775f;
			g_sgPgHPt = 592.515f;
		}
		if (RlvtPaperFormat == PageSize.Letter & RlvtPgOrient == ceTe.DynamicPDF.PageOrientation.Portrait)
		{
			g_sgPgWPt = 612.07654f;
			g_sgPgHPt = 792.099f;
		}
		if (RlvtPaperFormat == PageSize.Letter & RlvtPgOrient == ceTe.DynamicPDF.PageOrientation.Landscape)
		{
			g_sgPgWPt = 792.099f;
			g_sgPgHPt = 612.07654f;
		}
		// Margins are applied on the page object, so placements are relative to the content area.
		objPage.Dimensions.LeftMargin = PageLeftMarginPt;
		objPage.Dimensions.TopMargin = PageTopMarginPt;
		objPage.Dimensions.BottomMargin = PageBottomMarginPt;
		// Width here subtracts only the left margin; CreateNewPage replaces both values right
		// after this call.
		g_sgLnWPt = g_sgPgWPt - PageLeftMarginPt;
		g_sgColHPt = g_sgPgHPt - (PageTopMarginPt + PageBottomMarginPt);
	}

	private void AddPageNumberingTextArea(string sText, Page RlvtPage)
	{
		// Right-aligned bold 8 pt label across the line width, at the Y set by AddPageNumbering.
		TextArea oObj = new TextArea(sText, 0f, g_sgOnPgYPt, g_sgLnWPt - 0f, 8f, Font.HelveticaBold, 8f, TextAlign.Right, CmykColor.Black);
		RlvtPage.Elements.Add(oObj);
	}

	private string AddFixedWidthFontTextArea(string sText, float sgFontSz = 10f, bool boLineSpaceSituation = false)
	{
		// Creates a page if there is none, starts a new line and fits the text in Courier; returns
		// the part that did not fit.
		if (oPageToAdd == null)
		{
			oPageToAdd = CreateNewPage();
		}
		StartNewLn();
		return FitTextAreaOnPg(sText, Font.Courier, sgFontSz, CmykColor.Black, false, 0, TextAlign.Left, boLineSpaceSituation);
	}

	/// <summary>
	/// Return contract. "" means everything was placed. Otherwise the text still to place is
	/// returned: the overflow after filling the page, or the whole text when
	/// boStartOnNewPgIfNotRoomOnPresentPg is set. Line spacing returns "". On any page overflow,
	/// the current page is queued (in merge-page mode, that mode is left instead) and oPageToAdd is
	/// set to null.
	/// </summary>
	private string FitTextAreaOnPg(string sText, Font oFont, float sgFontSize, CmykColor oTextColor, bool boStartOnNewPgIfNotRoomOnPresentPg = false, short iExtraPixelHeightRequired = 0, TextAlign oAlign = TextAlign.Left, bool boLineSpaceSituation = false)
	{
		string result = null;
		// A measuring area only, at the remaining line width; it is never placed.
		TextArea textArea = new TextArea(sText, 0f, 0f, g_sgLnWPt - g_sgOnLnXPt, sgFontSize, oFont, sgFontSize);
		// Adds 1 pt of slack, plus the extra reserve for the fit test. Required 24 pt + 1 +
		// reserve 10 = 35; at Y 760 on a 789.55 pt column, 795 > 789.55, so the page overflows.
		float sgHeight = textArea.GetRequiredHeight() + 1f;
		sgHeight += iExtraPixelHeightRequired;
		if (g_sgOnPgYPt + sgHeight > g_sgColHPt)
		{
			// Overflow: an area filling the rest of the column gives the split point. It is placed
			// only in the plain case.
			TextArea textArea2 = new TextArea(sText, g_sgOnLnXPt, g_sgOnPgYPt, g_sgLnWPt - g_sgOnLnXPt, g_sgColHPt - g_sgOnPgYPt, oFont, sgFontSize, oAlign, oTextColor);
			result = textArea2.GetOverflowText();
			if (!boStartOnNewPgIfNotRoomOnPresentPg && !boLineSpaceSituation)
			{
				if (!g_boWorkingOnExistingMergeDocPgInsteadOfNewPageToAdd)
				{
					oPageToAdd.Elements.Add(textArea2);
				}
				else
				{
					g_oExistingMergeDocWorkPg.Elements.Add(textArea2);
				}
				// The placed part ends at the column bottom, so nothing is owed to the next line.
				g_sgAdvanceVertical = 0f;
			}
			if (boStartOnNewPgIfNotRoomOnPresentPg)
			{
				// The height without the reserve is kept for the caller's redraw on a new page and
				// becomes the pending step there.
				g_sgTextAreaHeightRequired = sgHeight - iExtraPixelHeightRequired;
				g_sgAdvanceVertical = g_sgTextAreaHeightRequired;
				result = sText;
			}
			if (boLineSpaceSituation)
			{
				g_sgTextAreaHeightRequired = 0f;
				g_sgAdvanceVertical = 0f;
				result = "";
			}
			// The page is closed here in every overflow case, so callers must create the next one.
			if (!g_boWorkingOnExistingMergeDocPgInsteadOfNewPageToAdd)
			{
				g_PagesToBeAdded.Add(oPageToAdd, "Page " + Conversions.ToString(g_PagesToBeAdded.Count + 1), null, null);
			}
			else
			{
				g_boWorkingOnExistingMergeDocPgInsteadOfNewPageToAdd = false;
			}
			oPageToAdd = null;
		}
		else
		{
			// Fits: the placed area is as tall as the text plus 1 pt, without the reserve.
			g_sgTextAreaHeightRequired = sgHeight - iExtraPixelHeightRequired;
			if (boLineSpaceSituation)
			{
				// Line spacing draws one space in an area as tall as the measured lines.
				sText = " ";
			}
			TextArea textArea3 = new TextArea(sText, g_sgOnLnXPt, g_sgOnPgYPt, g_sgLnWPt - g_sgOnLnXPt, g_sgTextAreaHeightRequired, oFont, sgFontSize, oAlign, oTextColor);
			if (!g_boWorkingOnExistingMergeDocPgInsteadOfNewPageToAdd)
			{
				oPageToAdd.Elements.Add(textArea3);
			}
			else
			{
				g_oExistingMergeDocWorkPg.Elements.Add(textArea3);
			}
			g_sgAdvanceVertical = g_sgTextAreaHeightRequired;
			result = "";
		}
		return result;
	}

	private string AddNoteTextArea(string sText, TextAlign oAlign, Font oFont, CmykColor oTextColor, float sgFontSize = 8f)
	{
		// Creates a page if none is in progress, merge mode included, starts a new line and fits
		// the text; returns the overflow.
		if (oPageToAdd == null)
		{
			oPageToAdd = CreateNewPage();
		}
		StartNewLn();
		return FitTextAreaOnPg(sText, oFont, sgFontSize, oTextColor, false, 0, oAlign);
	}

	private string AddIndentedNoteTextArea(string sText, TextAlign oAlign, Font oFont, CmykColor oTextColor, float sgIndentation, float sgFontSize = 8f, float sgRightIndentCm = 0f)
	{
		// Starts a new line and fits the text in an area indented sgIndentation points from X.
		if (!g_boWorkingOnExistingMergeDocPgInsteadOfNewPageToAdd && oPageToAdd == null)
		{
			oPageToAdd = CreateNewPage();
		}
		StartNewLn();
		return FitIndentedTextAreaOnPg(sText, oFont, sgFontSize, oTextColor, sgIndentation, false, (short)oAlign, TextAlign.Left, sgRightIndentCm);
	}

	private string FitIndentedTextAreaOnPg(string sText, Font oFont, float sgFontSize, CmykColor oTextColor, float sgIndentation, bool boStartOnNewPgIfNotRoomOnPresentPg = false, short iExtraPixelHeightRequired = 0, TextAlign oAlign = TextAlign.Left, float sgRightIndentCm = 0f)
	{
		string result = null;
		// Width = line width − (X + indent) − right indent in points: 567 − 120 − 28.35 = 418.65
		// pt for a 120 pt indent and a 1 cm right indent.
		TextArea textArea = new TextArea(sText, sgIndentation, 0f, g_sgLnWPt - (g_sgOnLnXPt + sgIndentation) - sgRightIndentCm * 28.35f, sgFontSize, oFont, sgFontSize);
		float sgHeight = textArea.GetRequiredHeight() + 1f;
		sgHeight += iExtraPixelHeightRequired;
		// Same overflow contract as FitTextAreaOnPg, without the line-space case.
		if (g_sgOnPgYPt + sgHeight > g_sgColHPt)
		{
			TextArea textArea2 = new TextArea(sText, g_sgOnLnXPt + sgIndentation, g_sgOnPgYPt, g_sgLnWPt - (g_sgOnLnXPt + sgIndentation) - sgRightIndentCm * 28.35f, g_sgColHPt - g_sgOnPgYPt, oFont, sgFontSize, oAlign, oTextColor);
			result = textArea2.GetOverflowText();
			if (!boStartOnNewPgIfNotRoomOnPresentPg)
			{
				if (!g_boWorkingOnExistingMergeDocPgInsteadOfNewPageToAdd)
				{
					oPageToAdd.Elements.Add(textArea2);
				}
				else
				{
					g_oExistingMergeDocWorkPg.Elements.Add(textArea2);
				}
				g_sgAdvanceVertical = 0f;
			}
			else
			{
				g_sgTextAreaHeightRequired = sgHeight - iExtraPixelHeightRequired;
				g_sgAdvanceVertical = g_sgTextAreaHeightRequired;
				result = sText;
			}
			if (!g_boWorkingOnExistingMergeDocPgInsteadOfNewPageToAdd)
			{
				g_PagesToBeAdded.Add(oPageToAdd, "Page " + Conversions.ToString(g_PagesToBeAdded.Count + 1), null, null);
			}
			else
			{
				g_boWorkingOnExistingMergeDocPgInsteadOfNewPageToAdd = false;
			}
			oPageToAdd = null;
		}
		else
		{
			g_sgTextAreaHeightRequired = sgHeight - iExtraPixelHeightRequired;
			TextArea textArea3 = new TextArea(sText, g_sgOnLnXPt + sgIndentation, g_sgOnPgYPt, g_sgLnWPt - (g_sgOnLnXPt + sgIndentation) - sgRightIndentCm * 28.35f, g_sgTextAreaHeightRequired, oFont, sgFontSize, oAlign, oTextColor);
			if (!g_boWorkingOnExistingMergeDocPgInsteadOfNewPageToAdd)
			{
				oPageToAdd.Elements.Add(textArea3);
			}
			else
			{
				g_oExistingMergeDocWorkPg.Elements.Add(textArea3);
			}
			g_sgAdvanceVertical = g_sgTextAreaHeightRequired;
			result = "";
		}
		return result;
	}

	private string AddSectionHeadingForApt(SectionHeadingType eSectionHeadingType, Airport oRelevantAirport, bool boHeadingAlone = false, string sTextForNoDataFound = "", string sFlightRelevanceRef = "N/A", int iPresentationOrder = 0, string sICAO = "", string sIATA = "N/A", string sAptName = "", string sAptRwyList = "N/A", bool boWX = false, int iExtraPixelHeightRequired = 0)
	{
		// Lays out a two-column heading: a 100 pt type label and, to its right, the airport line,
		// which is fitted at X 100 in start-on-new-page mode.
		if (oPageToAdd == null)
		{
			oPageToAdd = CreateNewPage();
		}
		StartNewLn();
		// Setting X to 100 here makes the fit place the airport line in the second column.
		float sgLabelColW = (g_sgOnLnXPt = 100f);
		string typeLabel = null;
		switch (eSectionHeadingType)
		{
		case SectionHeadingType.DepartureAirport:
			typeLabel = "Departure airport";
			break;
		case SectionHeadingType.DestinationAirport:
			typeLabel = "Destination airport";
			break;
		case SectionHeadingType.AlternateAirport:
			typeLabel = "Alternate airport";
			break;
		case SectionHeadingType.AdequateAirport:
			typeLabel = "Adequate airport";
			break;
		case SectionHeadingType.FlightGroup:
			typeLabel = "Flight group apt";
			break;
		case SectionHeadingType.EROPSAltApt:
			typeLabel = "EROPS/ETOPS alt apt";
			break;
		}
		if (g_boFlightGroup & (typeLabel != "Adequate airport"))
		{
			typeLabel = "Flight group apt";
		}
		// Airport data comes from oRelevantAirport unless flight-group mode is on and boWX is
		// false, when the string arguments are used; only that case accepts a null airport.
		string aptLine = ((!g_boFlightGroup | boWX) ? (oRelevantAirport.ICAO + " - " + oRelevantAirport.IATA + " - " + oRelevantAirport.Name + "     RWY  " + oRelevantAirport.RWYList) : (sICAO + " - " + sIATA + " - " + sAptName + "     RWY  " + sAptRwyList));
		if (!string.IsNullOrEmpty(sTextForNoDataFound))
		{
			aptLine += sTextForNoDataFound;
		}
		// Non-alone headings need 10 pt plus iExtraPixelHeightRequired of room below them.
		string overflowText = ((!boHeadingAlone) ? FitTextAreaOnPg(aptLine, Font.HelveticaBold, 10f, CmykColor.Black, true, (short)(10 + iExtraPixelHeightRequired)) : FitTextAreaOnPg(aptLine, Font.HelveticaBold, 10f, CmykColor.Black, true));
		// Overflow: the fit closed the page and drew nothing, so the label and line are drawn at
		// the top of a new page with the measured height.
		if (!string.IsNullOrEmpty(overflowText))
		{
			oPageToAdd = CreateNewPage();
			g_sgOnLnXPt = 0f;
			TextArea oObj = new TextArea(typeLabel, g_sgOnLnXPt, g_sgOnPgYPt, sgLabelColW, 10f, Font.HelveticaBold, 10f);
			oPageToAdd.Elements.Add(oObj);
			g_sgOnLnXPt += sgLabelColW;
			TextArea oObj2 = new TextArea(aptLine, g_sgOnLnXPt, g_sgOnPgYPt, g_sgLnWPt - g_sgOnLnXPt, g_sgTextAreaHeightRequired, Font.HelveticaBold, 10f);
			oPageToAdd.Elements.Add(oObj2);
		}
		else
		{
			// Fitted: the airport line is already placed, so only the label is added at X 0.
			g_sgOnLnXPt = 0f;
			TextArea oObj3 = new TextArea(typeLabel, g_sgOnLnXPt, g_sgOnPgYPt, sgLabelColW, 10f, Font.HelveticaBold, 10f);
			oPageToAdd.Elements.Add(oObj3);
		}
		string heading;
		// A colon ends the returned heading unless the line carries a "none found" suffix.
		if (Strings.InStr(aptLine, "No relevant NOTAMs found") != 0 | Strings.InStr(aptLine, "No SA, FC or FT found") != 0)
		{
			heading = typeLabel + " " + aptLine;
		}
		else
		{
			heading = typeLabel + " " + aptLine + ":";
		}
		// Flight-group "none found" headings get the reference right-aligned on the next line,
		// with Y pulled up 3 pt.
		if (g_boFlightGroup && Strings.InStr(sTextForNoDataFound, "No relevant NOTAMs found") != 0)
		{
			g_sgOnPgYPt -= 3f;
			AddNoteTextArea(sFlightRelevanceRef + "     ", TextAlign.Right, Font.Courier, CmykColor.Black, 10f);
			heading = heading + "\r\n" + sFlightRelevanceRef;
		}
		return heading;
	}

	private void AddWXReportTextAreas_PgBreakHandled(WXReportType eWXReportType, string sWXText)
	{
		string reportPrefix = null;
		switch (eWXReportType)
		{
		case WXReportType.SA:
			reportPrefix = "SA";
			break;
		case WXReportType.FC:
			reportPrefix = "FC";
			break;
		case WXReportType.FT:
			reportPrefix = "FT";
			break;
		}
		// This call places the two-letter prefix on a new line and returns null.
		string overflowText = AddWXReportTextArea(reportPrefix, "N/A");
		if (!string.IsNullOrEmpty(overflowText))
		{
			AddWXReportTextArea(reportPrefix, "N/A");
		}
		// The report starts 25 pt in on the prefix's line, since the prefix box leaves no pending
		// step.
		g_sgOnLnXPt = 25f;
		overflowText = AddWXReportTextArea(reportPrefix, sWXText, boWXReportTypePrefixAlreadyAdded: true);
		if (string.IsNullOrEmpty(overflowText))
		{
			return;
		}
		while (!string.IsNullOrEmpty(overflowText))
		{
			// Overflow continues at X 25 on each new page.
			g_sgOnLnXPt = 25f;
			overflowText = AddWXReportTextArea(reportPrefix, overflowText, boWXReportTypePrefixAlreadyAdded: true);
		}
	}

	private string AddWXReportTextArea(string sWXReportType, string sWXText, bool boWXReportTypePrefixAlreadyAdded = false)
	{
		if (oPageToAdd == null)
		{
			oPageToAdd = CreateNewPage();
		}
		// Prefix step: a new line, a page break if 10 pt will not fit, then a 49 pt wide box;
		// nothing is owed to the next line.
		if (!boWXReportTypePrefixAlreadyAdded)
		{
			StartNewLn();
			if (g_sgOnPgYPt + 10f > g_sgColHPt)
			{
				oPageToAdd = CreateNewPage();
			}
			TextArea oObj = new TextArea(sWXReportType, g_sgOnLnXPt, g_sgOnPgYPt, 49f, 10f, Font.Courier, 10f);
			oPageToAdd.Elements.Add(oObj);
			return null;
		}
		// Text step: no new line is started, so the report stays beside its prefix.
		return FitTextAreaOnPg(sWXText, Font.Courier, 10f, CmykColor.Black);
	}

	private float AddLink(float x, float y, string sNOTAMId, string sLinkURL, float sgFontSz = 8f)
	{
		Font helvetica = Font.Helvetica;
		float sgWidth = helvetica.GetTextWidth(sNOTAMId, sgFontSz) + 1f;
		TextArea textArea;
		Line line;
		CmykColor oLinkColor;
		// Links are blue only when they are also made clickable below.
		if (g_boLinksToExcludedNOTAMs)
		{
			oLinkColor = CmykColor.Blue;
		}
		else
		{
			oLinkColor = CmykColor.Black;
		}
		textArea = new TextArea(sNOTAMId, x, y, sgWidth, 8f, helvetica, sgFontSz, TextAlign.Left, oLinkColor);
		// At 8 pt the underline runs at Y + 9, 0.5 pt thick and inset 0.5 pt at each end. At other
		// sizes it runs at Y + size + 0.5, 0.3 pt thick, and ends 1 pt short of the width.
		if (sgFontSz == 8f)
		{
			line = new Line((float)(x + 0.5), y + sgFontSz + 1f, (float)(x + sgWidth - 0.5), y + sgFontSz + 1f, 0.5f, oLinkColor);
		}
		else
		{
			line = new Line(x, (float)(y + sgFontSz + 0.5), x + sgWidth - 1f, (float)(y + sgFontSz + 0.5), 0.3f, oLinkColor);
		}
		oPageToAdd.Elements.Add(textArea);
		oPageToAdd.Elements.Add(line);
		// The clickable area is the text width plus 1 pt wide and the font size plus 2 pt high.
		if (g_boLinksToExcludedNOTAMs)
		{
			Link link = new Link(x, y, Font.Helvetica.GetTextWidth(sNOTAMId, sgFontSz) + 1f, sgFontSz + 2f, new UrlAction(sLinkURL));
			oPageToAdd.Elements.Add(link);
		}
		return sgWidth;
	}

	private Font GetDpfFont(dpfFontNames dpfFontName)
	{
		switch (dpfFontName)
		{
		case dpfFontNames.Helvetica:
			return Font.Helvetica;
		case dpfFontNames.HelveticaBold:
			return Font.HelveticaBold;
		case dpfFontNames.Courier:
			return Font.Courier;
		case dpfFontNames.CourierBold:
			return Font.CourierBold;
		// Values outside the enum give null.
		default:
			return null;
		}
	}

	private TextAlign GetDpfAlign(dpfAlignOptions dpfAlign)
	{
		switch (dpfAlign)
		{
		case dpfAlignOptions.Left:
			return TextAlign.Left;
		case dpfAlignOptions.Right:
			return TextAlign.Right;
		case dpfAlignOptions.Center:
			return TextAlign.Center;
		// Values outside the enum give the default TextAlign.
		default:
			return default(TextAlign);
		}
	}

	/// <summary>
	/// Cell width for box-drawing strokes, set once in the constructors: 6.6 pt at the default 11
	/// pt.
	/// </summary>
	private double g_dChrW;

	private void BoxDrawChar_GetCtr(ref float x1, ref float y1)
	{
		// Centre of the cell: (X + 3.3, Y + 5.5) at 11 pt.
		x1 = (float)(g_sgOnLnXPt + g_dChrW / 2.0);
		y1 = (float)(g_sgOnPgYPt + g_dFontSzPt / 2.0);
	}

	/// <summary>
	/// Draws half a vertical stroke on oPageToAdd, from the cell centre to the top or bottom edge
	/// and past it by the vertical overlap.
	/// </summary>
	private void BoxDrawChar_AddVertiLnPart(float sgVertiOverlapAdjust, float sgHorizOverlapAdjust, float sgVLT, float sgHLT, CmykColor oLnColor, bool boUpwardFromCtr = false, bool boLeftCharHalf = false, bool boRightCharHalf = false, bool boUnbrokenQuadrantDoubleLnPart = false, bool boExtendedDoubleLnPart = false)
	{
		float sgStartX = 0f;
		float sgStartY = 0f;
		BoxDrawChar_GetCtr(ref sgStartX, ref sgStartY);
		double dDoubleLnOffset = 1.2 * (double)sgHLT;
		float sgEndX;
		float sgEndY;
		if (boUpwardFromCtr)
		{
			sgEndY = (float)(sgStartY - g_dFontSzPt / 2.0 - sgVertiOverlapAdjust);
			// The start reaches half a horizontal thickness past the centre, covering the joint
			// with a horizontal stroke.
			sgStartY += sgHLT / 2f;
			// For double strokes the inner end is shortened by 1.2 × the horizontal thickness, or
			// lengthened with boExtendedDoubleLnPart, unless boUnbrokenQuadrantDoubleLnPart keeps
			// it at the centre.
			if ((boLeftCharHalf | boRightCharHalf) & !boUnbrokenQuadrantDoubleLnPart)
			{
				if (!boExtendedDoubleLnPart)
				{
					sgStartY = (float)(sgStartY - dDoubleLnOffset);
				}
				else
				{
					sgStartY = (float)(sgStartY + dDoubleLnOffset);
				}
			}
			// Side flags shift the stroke one vertical thickness left or right of the centre line.
			if (boLeftCharHalf)
			{
				sgStartX -= sgVLT;
			}
			if (boRightCharHalf)
			{
				sgStartX += sgVLT;
			}
		}
		else
		{
			// Downward: the mirror image of the upward case.
			sgEndY = (float)(sgStartY + g_dFontSzPt / 2.0 + sgVertiOverlapAdjust);
			sgStartY -= sgHLT / 2f;
			if ((boLeftCharHalf | boRightCharHalf) & !boUnbrokenQuadrantDoubleLnPart)
			{
				if (!boExtendedDoubleLnPart)
				{
					sgStartY = (float)(sgStartY + dDoubleLnOffset);
				}
				else
				{
					sgStartY = (float)(sgStartY - dDoubleLnOffset);
				}
			}
			if (boLeftCharHalf)
			{
				sgStartX -= sgVLT;
			}
			if (boRightCharHalf)
			{
				sgStartX += sgVLT;
			}
		}
		sgEndX = sgStartX;
		Line oElement = new Line(sgStartX, sgStartY, sgEndX, sgEndY, sgVLT, oLnColor);
		oPageToAdd.Elements.Add(oElement);
	}

	/// <summary>
	/// Draws half a horizontal stroke on oPageToAdd, from the cell centre to the left or right
	/// edge. The overlap beyond the edge is 25% of the horizontal overlap on the left and 75% on
	/// the right.
	/// </summary>
	private void BoxDrawChar_AddHorizLnPart(float sgHorizOverlapAdjust, float sgVLT, float sgHLT, CmykColor oLnColor, bool boLeftwardFromCtr = false, bool boUpperCharHalf = false, bool boLowerCharHalf = false, bool boUnbrokenQuadrantDoubleLnPart = false, bool boExtendedDoubleLnPart = false)
	{
		float sgStartX = 0f;
		float sgStartY = 0f;
		BoxDrawChar_GetCtr(ref sgStartX, ref sgStartY);
		float sgEndX;
		float sgEndY;
		// Double strokes move the start by one vertical thickness, shortening or extending the
		// arm.
		double dDoubleLnOffset = sgVLT;
		if (boLeftwardFromCtr)
		{
			// At 11 pt the end is 3.3 + 0.1155 pt left of the centre.
			sgEndX = (float)(sgStartX - g_dChrW / 2.0 - sgHorizOverlapAdjust * 0.25);
			if ((boUpperCharHalf | boLowerCharHalf) & !boUnbrokenQuadrantDoubleLnPart)
			{
				if (!boExtendedDoubleLnPart)
				{
					sgStartX = (float)(sgStartX - dDoubleLnOffset);
				}
				else
				{
					sgStartX = (float)(sgStartX + dDoubleLnOffset);
				}
			}
			// Upper and lower flags shift the stroke up or down by 1.2 × the horizontal thickness.
			if (boUpperCharHalf)
			{
				sgStartY = (float)(sgStartY - 1.2 * sgHLT);
			}
			if (boLowerCharHalf)
			{
				sgStartY = (float)(sgStartY + 1.2 * sgHLT);
			}
		}
		else
		{
			// At 11 pt the end is 3.3 + 0.3465 pt right of the centre.
			sgEndX = (float)(sgStartX + g_dChrW / 2.0 + sgHorizOverlapAdjust * 0.75);
			if ((boUpperCharHalf | boLowerCharHalf) & !boUnbrokenQuadrantDoubleLnPart)
			{
				if (!boExtendedDoubleLnPart)
				{
					sgStartX = (float)(sgStartX + dDoubleLnOffset);
				}
				else
				{
					sgStartX = (float)(sgStartX - dDoubleLnOffset);
				}
			}
			if (boUpperCharHalf)
			{
				sgStartY = (float)(sgStartY - 1.2 * sgHLT);
			}
			if (boLowerCharHalf)
			{
				sgStartY = (float)(sgStartY + 1.2 * sgHLT);
			}
		}
		sgEndY = sgStartY;
		Line oElement = new Line(sgStartX, sgStartY, sgEndX, sgEndY, sgHLT, oLnColor);
		oPageToAdd.Elements.Add(oElement);
	}

	private void BoxDraw_AddBox(float sgX, float sgY, float sgW, float sgH, BoxDrawGrayScale eColor = BoxDrawGrayScale.Black, bool boFill = false)
	{
		CmykColor oLineColor;
		// Shades map to grey levels; None returns without drawing.
		switch (eColor)
		{
		case BoxDrawGrayScale.Black:
			oLineColor = CmykColor.Black;
			break;
		case BoxDrawGrayScale.LightShade:
			oLineColor = CmykColor.LightGrey;
			break;
		case BoxDrawGrayScale.MediumShade:
			oLineColor = CmykColor.Gray;
			break;
		case BoxDrawGrayScale.DarkShade:
			oLineColor = CmykColor.DarkGray;
			break;
		case BoxDrawGrayScale.None:
			return;
		default:
			oLineColor = CmykColor.Black;
			break;
		}
		Rectangle oElement;
		// Draws an outline only, or fills it in the same colour when boFill is set; the rectangle
		// goes to oPageToAdd.
		if (!boFill)
		{
			oElement = new Rectangle(sgX, sgY, sgW, sgH, oLineColor);
		}
		else
		{
			oElement = new Rectangle(sgX, sgY, sgW, sgH, oLineColor, oLineColor);
		}
		oPageToAdd.Elements.Add(oElement);
	}

	/// <summary>
	/// Moves the relevance reference onto the end of the NOTAM's first line, padded to reach column
	/// 90. Example: a 20-character first line and "II" get 85 - 22 + 5 = 68 spaces. A negative
	/// padding adds no spaces. The rest of the text is kept from the first CR or LF onward; text
	/// without either is all first line.
	/// </summary>
	private string AddFlightRelevanceRefToNOTAM(string sNOTAMTextToShow, string sFlightRelevanceRef)
	{
		int iLfPos = Strings.InStr(sNOTAMTextToShow, "\n");
		int iCrPos = Strings.InStr(sNOTAMTextToShow, "\r");
		string delimiter = null;
		// The first line break wins: LF when it comes before CR or there is no CR, otherwise CR.
		// In CRLF text CR comes first, so the rest begins with the CRLF.
		if ((iLfPos < iCrPos | iCrPos == 0) & iLfPos != 0)
		{
			delimiter = "\n";
		}
		else if (iCrPos != 0)
		{
			delimiter = "\r";
		}
		// Without a break the split is one past the end, so the whole text is the first line and
		// the rest is empty.
		int iBreakPos = (delimiter == null) ? (Strings.Len(sNOTAMTextToShow) + 1) : Strings.InStr(sNOTAMTextToShow, delimiter);
		string firstLine = Strings.Left(sNOTAMTextToShow, iBreakPos - 1);
		string restOfText = Strings.Mid(sNOTAMTextToShow, iBreakPos);
		sFlightRelevanceRef = ArabicToRomanFlightRelevanceRef(sFlightRelevanceRef);
		int iPadding = 85 - (Strings.Len(firstLine) + Strings.Len(sFlightRelevanceRef));
		StringBuilder stringBuilder = new StringBuilder();
		stringBuilder.Append(firstLine);
		// The loop runs iPadding + 5 times, so only an iPadding of −5 or lower adds no spaces; −3
		// still adds 2.
		for (int i = 1; i <= iPadding + 5; i++)
		{
			stringBuilder.Append(" ");
		}
		stringBuilder.Append(sFlightRelevanceRef);
		stringBuilder.Append(restOfText);
		return stringBuilder.ToString();
	}

	private string ArabicToRomanFlightRelevanceRef(string sFlightRelevanceRef)
	{
		// Each replacement matches digits only, so letters from earlier steps are untouched: "2,5"
		// becomes "II,V", "12" becomes "III", and the digits 0, 8 and 9 stay as they are.
		sFlightRelevanceRef = Strings.Replace(sFlightRelevanceRef, "1", "I");
		sFlightRelevanceRef = Strings.Replace(sFlightRelevanceRef, "2", "II");
		sFlightRelevanceRef = Strings.Replace(sFlightRelevanceRef, "3", "III");
		sFlightRelevanceRef = Strings.Replace(sFlightRelevanceRef, "4", "IV");
		sFlightRelevanceRef = Strings.Replace(sFlightRelevanceRef, "5", "V");
		sFlightRelevanceRef = Strings.Replace(sFlightRelevanceRef, "6", "VI");
		sFlightRelevanceRef = Strings.Replace(sFlightRelevanceRef, "7", "VII");
		return sFlightRelevanceRef;
	}

	private Page ImportPage(string sFilePath, short iPageNumber)
	{
		// iPageNumber selects the page of the file; the default is 1.
		return new ImportedPage(sFilePath, iPageNumber);
	}
}
}
