/*
 * Turns flight-planning data into PDF documents through an AS_PdfDoc instance held in
 * g_oFlightInfoDoc. Each constructor, or ConstructShortATC, records the item type in g_enCBInfType
 * and gathers the data: a PPS text string, rows from FlightPlanning.Flight, or a one-row table
 * built from a hashtable. It then calls CreateItemType, which dispatches to one builder, and the
 * finished document is read back through OutputByteArray or get_OutputDynPdfDoc. The text builder
 * walks PPS text one character at a time, using ESC format codes and asterisk graphics codes
 * tracked in shared private fields, and emits runs of same-styled characters as labels. The ATC
 * builders either compose an FPL message string or write each field into fixed boxes on a PDF form
 * template.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections;
using System.Data.SqlClient;
using SelnoTix.Legacy; 


namespace SELNOTIX
{
    /// <summary>
    /// Builds one document per instance, and all layout happens inside a constructor or
    /// ConstructShortATC. The parser fields at the end of the class are never reset, so a second
    /// build on the same instance would start from the leftover lines and flags.
    /// </summary>
    public class AS_FltInfoPdf : IDisposable
    {
        /// <summary>
        /// PPS name used for the Telrerex FPL lookup in GetDataNeeded and as the parameter of the
        /// logo stored procedure in GetDBImageBLOBAsStream.
        /// </summary>
        protected string g_sPPSName = "";
/// <summary>
/// Flight name shown in headings and error notes. ConstructShortATC may strip its first three
/// characters, and the text constructors set a bracketed placeholder.
/// </summary>
protected string g_sFlightLogID = "";
/// <summary>
/// Flight ID text handed to FlightPlanning.Flight.GetAnyNumberOfFlightLogs. GetStrSrcFromDB
/// converts it with Conversions.ToInteger, so on that path it must hold a single integer.
/// </summary>
protected string g_sFlightIDInts = "";
/// <summary>
/// Kinds of output. CreateItemType builds only Messages, Log, WX, NOTAMs, ATCShort, ATCFull,
/// ATCFullFAA and GeneralTerminalOrPPSText, and throws for the others.
/// </summary>
public enum ItemTypes
{
    Messages,
    Log,
    WX,
    NOTAMs,
    ATCShort,
    ATCFull,
    ATCFullFAA,
    WXCharts,
    UploadedDocuments,
    RunwayAnalysis,
    AcukwikAirportInfo,
    GeneralTerminalOrPPSText,
    UnknownItem
}

private bool _boAdHocFlight;
public bool AdHocFlight
{
    get
    {
        return _boAdHocFlight;
    }
    set
    {
        _boAdHocFlight = value;
    }
}

/// <summary>
/// Selects the builder in CreateItemType and decides whether GetDataNeeded loads flight rows. Every
/// constructor that calls CreateItemType sets it first, replacing the WX default.
/// </summary>
protected ItemTypes g_enCBInfType = ItemTypes.WX;

/// <summary>
/// Scheduled departure text. Only its last six characters are shown, through Strings.Right, in
/// headings and error notes.
/// </summary>
protected string StdText = "";
protected bool g_boHideFIRNOTAMs;
protected System.Data.DataSet g_dsAllIncludedNOTAMs = new System.Data.DataSet();
protected System.Data.DataTable dtable = new System.Data.DataTable("dtAllExcludedNOTAMs");
/// <summary>
/// Target of every drawing call. Each constructor except the parameterless one sets it, and
/// ConstructShortATC replaces it with a new document.
/// </summary>
protected AS_PdfDoc g_oFlightInfoDoc;
protected string g_sTempStr;
protected bool g_boUseMissions;

protected string g_sMissionIDInt;
/// <summary>
/// Plain-text record of what the short ATC builder put into the PDF, appended step by step
/// alongside the drawing calls.
/// </summary>
protected System.Text.StringBuilder g_sbLogText = new System.Text.StringBuilder();
protected bool g_boLinksToExcludedNOTAMs = true;

protected bool g_boNoFlightGroupInfoCompacting;

/// <summary>
/// Flight rows read by the ATC builders. GetDataNeeded fills it from the database, or
/// AdHocFlt_CreateDataTableRecord_ATC builds it as a single row. The full-form builders read only
/// Rows[0].
/// </summary>
protected System.Data.DataTable g_dtFlightsData;
/// <summary>
/// Set by ConstructShortATC when the flight name is FLIGHTGROUP. It switches the short ATC document
/// to a group heading and adds a heading for each row.
/// </summary>
protected bool g_boFlightGroup;
protected bool g_boDocumentPagesHalfSized;
protected bool g_boUseICAOFlightLogPrefixOnMainPg = true;
/// <summary>
/// Each builder adds its bookmark at the end, and only when this is non-empty.
/// </summary>
protected string g_sBookmark = "";
/// <summary>
/// Digits here become Roman numerals in bookmark captions, e.g. "2" gives "Flight Log (II)".
/// </summary>
protected string g_sFlightGroupBookmarkIndex = "";

/// <summary>
/// Set of four-character codes collected by FG_LoadAnyEXOPSAptICAOsForAFlight. Only the keys
/// matter; every value is null.
/// </summary>
protected Hashtable g_htFG_EXOPSICAOsRef = new Hashtable();
private bool _boLocalDataSources;
/// <summary>
/// In GetStrSrc, true selects GetStrSrcFromLocalFile and false selects GetStrSrcFromDB. Both text
/// constructors set it to true.
/// </summary>
private bool LocalDataSources
{
    get
    {
        return _boLocalDataSources;
    }
    set
    {
        _boLocalDataSources = value;
    }
}

private string _sPPSDir = "";
/// <summary>
/// Folder that AddImage puts in front of image file names.
/// </summary>
private string PPSDir
{
    get
    {
        return _sPPSDir;
    }
    set
    {
        _sPPSDir = value;
    }
}

/// <summary>
/// Image file name captured from a graphics code by GetGraphicsCodeLen and read by AddImage. It
/// keeps its last value until another file code matches.
/// </summary>
private string g_sGraphicsFileName = "";
/// <summary>
/// PPS text laid out by the general-text constructor in place of a flight log.
/// </summary>
private string g_sTerminalTypeOrPPSText = "";
/// <summary>
/// Base64 images for the **SIGN and **01 graphics codes. An empty signature disables the **SIGN
/// code, and an empty logo sends **01 down the file-image path.
/// </summary>
private string g_sSignatureBase64 = "";
private string g_sCompanyLogoBase64 = "";
/// <summary>
/// Set by GetGraphicsCodeLen to tell HandleGraphicsCode which image source to use, and cleared once
/// that image has been inserted.
/// </summary>
private bool g_AddSignatureImage;
private bool g_AddCompanyLogoImage;
/// <summary>
/// Character count returned by GetGraphicsCodeLen. HandleGraphicsCode inserts the image when its
/// position counter passes this value.
/// </summary>
private int g_iGraphicsCodeLen;
private bool _boIgnoreGraphicsCodes;
/// <summary>
/// When true, graphics codes are still swallowed from the text, but no image is drawn.
/// </summary>
private bool IgnoreGraphicsCodes
{
    get
    {
        return _boIgnoreGraphicsCodes;
    }
    set
    {
        _boIgnoreGraphicsCodes = value;
    }
}

private float _sgGraphicsTargetHeightCm;
/// <summary>
/// Passed to AS_PdfDoc.AddImageFromFile. The general-text constructor sets it only for positive
/// values, so zero keeps the field default.
/// </summary>
public float GraphicsTargetHeightCm
{
    get
    {
        return _sgGraphicsTargetHeightCm;
    }
    set
    {
        _sgGraphicsTargetHeightCm = value;
    }
}

private float _sgGraphicsTargetWidthCm;
public float GraphicsTargetWidthCm
{
    get
    {
        return _sgGraphicsTargetWidthCm;
    }
    set
    {
        _sgGraphicsTargetWidthCm = value;
    }
}

protected bool g_boTelrerexCustomer;
/// <summary>
/// FPL messages keyed by flight log ID, built in GetDataNeeded for Telrerex customers. While it is
/// null, every short ATC text is generated from its row.
/// </summary>
protected SortedList g_slTelrerexFPLMsgs;


/// <summary>
/// Points per centimetre: 72 / 2.54 ≈ 28.35.
/// </summary>
protected const double CmToPoints = 28.35d;


//**************************************************************
//**************  START OF CLASS CONSTRUCTORS  *****************
//**************************************************************

#region  Class constructors for the various constructors

public AS_FltInfoPdf()
{
}


public AS_FltInfoPdf(string sTerminalTypeOrPPSText, string sSignatureBase64, string sCompanyLogoBase64, string sPPSDir, float sgGraphicsTargetHeightCm = 0.0f, float sgGraphicsTargetWidthCm = 0.0f, bool boAllowPrint = true, bool boAllowEdit = true, bool boAllowCopy = true, bool boAddWatermark = false)
{
    // Stores everything the text parser reads before CreateItemType runs, because the whole layout
    // completes before this constructor returns. An empty sTerminalTypeOrPPSText makes
    // CreateFlightLogPdfDoc fall back to GetStrSrc, which reads the local PPS text file.
    g_sTerminalTypeOrPPSText = sTerminalTypeOrPPSText;
    g_sSignatureBase64 = sSignatureBase64;
    g_sCompanyLogoBase64 = sCompanyLogoBase64;
    g_oFlightInfoDoc = new AS_PdfDoc();
    LocalDataSources = true;
    PPSDir = sPPSDir;
    var oPdfDoc = g_oFlightInfoDoc;
    // Permissions are only ever switched off here; passing true leaves whatever AS_PdfDoc starts
    // with.
    if (!boAllowPrint)
        oPdfDoc.AllowPrint = false;
    if (!boAllowEdit)
        oPdfDoc.AllowEdit = false;
    if (!boAllowCopy)
        oPdfDoc.AllowCopy = false;
    if (boAddWatermark)
        oPdfDoc.AddWatermark();
    g_sFlightLogID = "[PPSToPdf general terminal type text]";
    g_enCBInfType = ItemTypes.GeneralTerminalOrPPSText;
    // Zero or negative sizes leave the graphics target size untouched.
    if (sgGraphicsTargetHeightCm > 0.0f)
        GraphicsTargetHeightCm = sgGraphicsTargetHeightCm;
    if (sgGraphicsTargetWidthCm > 0.0f)
        GraphicsTargetWidthCm = sgGraphicsTargetWidthCm;
    // With g_enCBInfType set to GeneralTerminalOrPPSText, this routes to CreateFlightLogPdfDoc
    // with the stored text.
    CreateItemType(false, false);
}

public AS_FltInfoPdf(bool boLocalDataSources, string sPPSDir, bool boAllowPrint = true, bool boAllowEdit = true, bool boAllowCopy = true, bool boAddWatermark = false)
{
    // Builds a flight log from the local PPS text file. The Log type makes CreateItemType call
    // CreateFlightLogPdfDoc with no text, which then reads PPSText.txt through GetStrSrc because
    // LocalDataSources is true.
    g_oFlightInfoDoc = new AS_PdfDoc();
    LocalDataSources = true;
    PPSDir = sPPSDir;
    var oPdfDoc = g_oFlightInfoDoc;
    if (!boAllowPrint)
        oPdfDoc.AllowPrint = false;
    if (!boAllowEdit)
        oPdfDoc.AllowEdit = false;
    if (!boAllowCopy)
        oPdfDoc.AllowCopy = false;
    if (boAddWatermark)
        oPdfDoc.AddWatermark();
    g_sFlightLogID = "[PPSToPdf flight log]";
    g_enCBInfType = ItemTypes.Log;
    CreateItemType(false, false);
}

public AS_FltInfoPdf(bool boLocalDataSources, string sPPSDir, Hashtable htAllParams)
{
    // Builds a full ICAO ATC form for a flight that has no database row. The hashtable supplies
    // every field, AdHocFlt_CreateDataTableRecord_ATC turns it into a one-row g_dtFlightsData, and
    // CreateItemType draws the form. A missing sPPSName or sSTD key makes ToString throw on the
    // null that Hashtable returns.
    g_oFlightInfoDoc = new AS_PdfDoc();
    g_enCBInfType = ItemTypes.ATCFull;
    g_sPPSName = htAllParams["sPPSName"].ToString();
    StdText = htAllParams["sSTD"].ToString();
    g_boUseMissions = false;
    // Must run before CreateItemType, because the form builder reads g_dtFlightsData.Rows[0].
    AdHocFlt_CreateDataTableRecord_ATC(htAllParams);
    CreateItemType(true);
}

public AS_FltInfoPdf(bool boLocalDataSources, string sPPSDir, Hashtable htAllParams, bool boFAAFormat)
{
    // Same path as the previous constructor, but ATCFullFAA routes CreateItemType to the FAA form
    // builder. That builder also reads the ATCFAAEquip and ATCPICPhone columns.
    g_oFlightInfoDoc = new AS_PdfDoc();
    g_enCBInfType = ItemTypes.ATCFullFAA;
    g_sPPSName = htAllParams["sPPSName"].ToString();
    StdText = htAllParams["sSTD"].ToString();
    g_boUseMissions = false;
    AdHocFlt_CreateDataTableRecord_ATC(htAllParams);
    CreateItemType(true);
}

public AS_FltInfoPdf(string sPPSName, string sFltName, string sSTD, string sFltIDInt, string sMissionID, string sCBUser, int iDummyParam)
{
    // Produces only an error page. CreateErrorNotePdf returns a new AS_PdfDoc and CreateItemType
    // is never called, so g_enCBInfType and the data fields keep their defaults.
    g_oFlightInfoDoc = CreateErrorNotePdf("Unknown item", sFltIDInt, sFltName, sSTD, sPPSName, sCBUser, "Failed to determine information item type");
}

#endregion  Class constructors for the various constructors


//************************************************************
//**************  END OF CLASS CONSTRUCTORS  *****************
//************************************************************

//****************************************************
//**************  START OF PROPERTIES  ***************
//**************  CONSTRUCTOR CALLERS  ***************
//****************************************************

#region  Methods to provide output binary .pdf document with output byte array, RTF doc text string, or dyn pdf doc object

public byte[] OutputByteArray(bool boDocPagesHalfSized = false)
{
    // Returns the finished document as PDF bytes, once a constructor or ConstructShortATC has
    // built it.
    return g_oFlightInfoDoc.dpfDocAsByteArray(boDocPagesHalfSized);
}

public ceTe.DynamicPDF.Document get_OutputDynPdfDoc(bool boDocPagesHalfSized = false)
{
    return g_oFlightInfoDoc.get_DynPdfDoc(boDocPagesHalfSized, g_sBookmark);
}

public void set_OutputDynPdfDoc(bool boDocPagesHalfSized = false, ceTe.DynamicPDF.Document value = null)
{
    g_oFlightInfoDoc.set_DynPdfDoc(false, "", value);
}


#endregion  Methods to provide output binary .pdf document with output byte array, RTF doc text string, or dyn pdf doc object

//****************************************************
//**************   END OF PROPERTIES  ****************
//**************  CONSTRUCTOR CALLERS  ***************
//****************************************************

//*****************************************************
//**************  START OF SUBROUTINES  ***************
//**************   CALLED BY ALL TYPES  ***************
//*****************************************************

#region  Subroutines that apply to all info types, or access class-level overrideable methods

protected void GetDataNeeded()
{
    // Loads flight rows only for item types that read g_dtFlightsData. Log and
    // GeneralTerminalOrPPSText work from text, skip the query and leave the field as it was.
    switch (g_enCBInfType)
    {
        case ItemTypes.Messages:
        case ItemTypes.WX:
        case ItemTypes.NOTAMs:
        case ItemTypes.ATCShort:
        case ItemTypes.ATCFull:
        case ItemTypes.ATCFullFAA:
            {
                g_dtFlightsData = FlightPlanning.Flight.GetAnyNumberOfFlightLogs(g_sFlightIDInts);
                break;
            }
    }

    // For ATCShort with a Telrerex customer, fetches a stored FPL message for each row, so that
    // CreateShortATCPdfDoc can prefer it over a generated one.
    if (g_enCBInfType == ItemTypes.ATCShort & g_boTelrerexCustomer == true)
    {
        string sFullCBFlightLogID = "";
        string tmpTelrerexFlightLogID = "";
        string sATCID = "";
        g_slTelrerexFPLMsgs = new System.Collections.SortedList();
        foreach (System.Data.DataRow oRow in g_dtFlightsData.Rows)
        {
            // The locals live outside the loop, so a DBNull FlightLogID or ATCID reuses the
            // previous row's value, or the empty string on the first row.
            if (!(oRow["FlightLogID"] is DBNull))
                sFullCBFlightLogID = Conversions.ToString(oRow["FlightLogID"]);
            if (!(oRow["ATCID"] is DBNull))
                sATCID = Conversions.ToString(oRow["ATCID"]);
            tmpTelrerexFlightLogID = TextFxs.GetTelrerexFlightLogIDFromCBFlightNameAndATCID(sATCID, sFullCBFlightLogID);
            // Keyed by the row's FlightLogID. SortedList.Add throws ArgumentException if two rows
            // share that ID.
            g_slTelrerexFPLMsgs.Add(sFullCBFlightLogID, FlightPlanning.Flight.GetAnyTelrerexFplMsgs_SingleFlt(tmpTelrerexFlightLogID, Conversions.ToString(oRow["SchTimeDep"]), g_sPPSName, Conversions.ToString(oRow["DepApt"]), Conversions.ToString(oRow["DestApt"])));
        }
    }
}

protected void CreateItemType(bool boAdHocFlight = false, bool boNoCompanyICAOPrefix = false)
{
    // Dispatches on g_enCBInfType to exactly one builder, and every builder draws into
    // g_oFlightInfoDoc. boNoCompanyICAOPrefix reaches only the Messages, WX, NOTAMs and short ATC
    // builders.
    switch (g_enCBInfType)
    {
        // Messages goes to the virtual CreateMsgsPdfDoc, which a derived class may override; in
        // this class it draws nothing.
        case var @case when @case == ItemTypes.Messages:
            {
                CreateMsgsPdfDoc(boNoCompanyICAOPrefix);
                break;
            }

        case var case1 when case1 == ItemTypes.Log:
            {
                CreateFlightLogPdfDoc();
                break;
            }

        case var case2 when case2 == ItemTypes.WX:
            {
                CreateWXBriefingPdfDoc(boNoCompanyICAOPrefix);
                break;
            }

        case var case3 when case3 == ItemTypes.NOTAMs:
            {
                CreateNOTAMBriefingPdfDoc(boNoCompanyICAOPrefix);
                break;
            }

        case var case4 when case4 == ItemTypes.ATCShort:
            {
                CreateShortATCPdfDoc(boNoCompanyICAOPrefix);
                break;
            }

        case var case5 when case5 == ItemTypes.ATCFull:
            {
                CreateFullATCFormPdfDoc();
                break;
            }

        case var case6 when case6 == ItemTypes.ATCFullFAA:
            {
                CreateFullATCFormFAAPdfDoc();
                break;
            }

        // Reuses the flight log layout, but passes the stored text so that no source is read.
        case var case7 when case7 == ItemTypes.GeneralTerminalOrPPSText:
            {
                CreateFlightLogPdfDoc(g_sTerminalTypeOrPPSText);
                break;
            }

        // WXCharts, UploadedDocuments, RunwayAnalysis, AcukwikAirportInfo and UnknownItem all end
        // here.
        default:
            {
                throw new Exception("Unknown CB flight information type");
            }
    }
}

/// <summary>
/// Add a string to the the fligth group ICAOs hashtable if it's not already in there.
/// </summary>
/// <param name="hasTheHashtable"></param>
/// <param name="sICAOToAdd"></param>
/// <remarks>The hashtable object reference is actually the hashtable variable
/// whose address is passed to the subroutine, as hashtable objects are reference
/// types (like all objects) and they are being passed ByRef.</remarks>
private void AddICAOToHashtable(ref Hashtable hasTheHashtable, string sICAOToAdd)
{
    // Skips duplicates, so Hashtable.Add never throws for a repeated code.
    if (!hasTheHashtable.Contains(sICAOToAdd))
        hasTheHashtable.Add(sICAOToAdd, null);
}

private void FG_LoadAnyEXOPSAptICAOsForAFlight(string sEXOPSAltAptICAOs)
{
    // Empty or null input, and input starting with four # characters, adds nothing.
    if (!(Strings.Left(sEXOPSAltAptICAOs, 4) == "####" | string.IsNullOrEmpty(sEXOPSAltAptICAOs)))
    {
        string sTmpIcao;
        int iStartCharPosi;
        int iEnd;
        {
            iStartCharPosi = 1;
            iEnd = Strings.Len(sEXOPSAltAptICAOs);
            // Walks 1-based positions in steps of four, so "EGLLEGKK" yields EGLL and then EGKK.
            for (; iStartCharPosi <= iEnd; iStartCharPosi += 4)
            {
                // A trailing fragment shorter than four characters ends the scan, so "EGLLEG" adds
                // only EGLL.
                sTmpIcao = Strings.Mid(sEXOPSAltAptICAOs, iStartCharPosi, 4);
                if (Strings.Len(sTmpIcao) != 4) // might be something like AMAL.EG other exops (not ####)
                    break;
                AddICAOToHashtable(ref g_htFG_EXOPSICAOsRef, sTmpIcao);
            }
        }
    }
}

protected virtual string ProjectFileGetFullPath(string sFileName, string sTemplateFolder = "")
{
    // in this way we create an absolute path from one that might have been already absolute,
    // and we avoid using app base if a templates folder is passed in
    if (string.IsNullOrEmpty(sTemplateFolder))
        sTemplateFolder = AppDomain.CurrentDomain.BaseDirectory;
    // Path.Combine returns sFileName unchanged when it is rooted. Otherwise "form.pdf" with no
    // folder resolves against the application base directory.
    return System.IO.Path.Combine(sTemplateFolder, sFileName);
}

private void CreateErrorNote(string sItemTypeText)
{
    // Appends an error note to the current document. It draws a centred 14 pt bold block naming
    // the item and flight, then a 10 pt block with origin, flight IDs and the current time.
    var oPdfDoc = g_oFlightInfoDoc;
    oPdfDoc.AddSecondaryErrorPageHeading("");
    var oStrBldr = new System.Text.StringBuilder();
    oStrBldr.Append("\r\n");
    oStrBldr.Append(sItemTypeText);
    oStrBldr.Append("\r\n");
    oStrBldr.Append("\r\n");
    oStrBldr.Append("for");
    oStrBldr.Append("\r\n");
    oStrBldr.Append("\r\n");
    oStrBldr.Append("Flight ");
    oStrBldr.Append(g_sFlightLogID);
    oStrBldr.Append(" (STD ");
    // Shows only the last six characters of StdText; a shorter value is shown whole.
    oStrBldr.Append(Strings.Right(StdText, 6));
    oStrBldr.Append(")");
    var oFont = ceTe.DynamicPDF.Font.HelveticaBold;
    var oColor = ceTe.DynamicPDF.CmykColor.Black;
    oPdfDoc.AddNoteTextArea_PgBreakHandled(oStrBldr.ToString(), ceTe.DynamicPDF.TextAlign.Center, oFont, oColor, 14.0f);
    // Setting Length to 0 empties the builder, so the second block starts fresh.
    oStrBldr.Length = 0;
    oStrBldr.Append("\r\n");
    oStrBldr.Append("\r\n");
    oStrBldr.Append("\r\n");
    oStrBldr.Append("\r\n");
    oStrBldr.Append("Error Origin         :  FltInfoPdf_WS");
    oStrBldr.Append("\r\n");
    oStrBldr.Append("Error Description:  Failed to locate flight ID ");
    oStrBldr.Append(g_sFlightIDInts);
    oStrBldr.Append("\r\n");
    oStrBldr.Append("Time of Error       :  ");
    oStrBldr.Append(Strings.Format(DateTime.Now, "yyyyMMdd HH:mm:ss"));
    oStrBldr.Append(" UTC");
    oPdfDoc.AddNoteTextArea_PgBreakHandled(oStrBldr.ToString(), ceTe.DynamicPDF.TextAlign.Left, oFont, oColor, 10.0f);
}

public AS_PdfDoc CreateErrorNotePdf(string sItemTypeText, string sFltIDInt, string sFltName, string sSTD, string sPPSName, string sCBUser, string sErrTxt)
{
    // Builds a separate AS_PdfDoc instead of writing to g_oFlightInfoDoc, so the error constructor
    // can use it before any document exists. The header matches CreateErrorNote, and the details
    // add PPS name, user name and flight ID.
    var oPdfDoc = new AS_PdfDoc();
    oPdfDoc.AddSecondaryErrorPageHeading("");
    var oStrBldr = new System.Text.StringBuilder();
    oStrBldr.Append("\r\n");
    oStrBldr.Append(sItemTypeText);
    oStrBldr.Append("\r\n");
    oStrBldr.Append("\r\n");
    oStrBldr.Append("for");
    oStrBldr.Append("\r\n");
    oStrBldr.Append("\r\n");
    oStrBldr.Append("Flight ");
    oStrBldr.Append(sFltName);
    oStrBldr.Append(" (STD ");
    oStrBldr.Append(Strings.Right(sSTD, 6));
    oStrBldr.Append(")");
    var oFont = ceTe.DynamicPDF.Font.HelveticaBold;
    var oColor = ceTe.DynamicPDF.CmykColor.Black;
    oPdfDoc.AddNoteTextArea_PgBreakHandled(oStrBldr.ToString(), ceTe.DynamicPDF.TextAlign.Center, oFont, oColor, 14.0f);
    oStrBldr.Length = 0;
    oStrBldr.Append("\r\n");
    oStrBldr.Append("\r\n");
    oStrBldr.Append("\r\n");
    oStrBldr.Append("\r\n");
    oStrBldr.Append("Error Origin      :  CB PdfMaker http handler, AS_FltInfoPdf");
    oStrBldr.Append("\r\n");
    // With no error text, the description falls back to an unknown-error label followed by the
    // flight ID.
    if (string.IsNullOrEmpty(sErrTxt))
    {
        oStrBldr.Append("Error Description :  [Unknown error] ");
        oStrBldr.Append(sFltIDInt);
    }

    else
    {
        oStrBldr.Append("Error Description :  " + sErrTxt);
    }

    oStrBldr.Append("\r\n");
    oStrBldr.Append("Time of Error     :  ");
    oStrBldr.Append(Strings.Format(DateTime.Now, "yyyyMMdd HH:mm:ss"));
    oStrBldr.Append(" UTC");

    oStrBldr.Append("\r\n");
    oStrBldr.Append("PPS Name          :  ");
    oStrBldr.Append(sPPSName);
    oStrBldr.Append("\r\n");
    oStrBldr.Append("CB User Name      :  ");
    oStrBldr.Append(sCBUser);
    oStrBldr.Append("\r\n");
    oStrBldr.Append("FlightIDInt       :  ");
    oStrBldr.Append(sFltIDInt);
    // The detail block switches to Courier, a fixed-width font, so the space-padded labels before
    // the colons line up.
    oFont = ceTe.DynamicPDF.Font.Courier;
    oPdfDoc.AddNoteTextArea_PgBreakHandled(oStrBldr.ToString(), ceTe.DynamicPDF.TextAlign.Left, oFont, oColor, 10.0f);
    return oPdfDoc;
}

public double GetDoubleFromString(string Str)
{
    // Parses a decimal number written with either '.' or ',' by first rewriting the separator to
    // the current culture's. Under a ',' culture, "9.5" becomes "9,5" and yields 9.5; under '.'
    // the reverse happens. Any other culture separator throws at once.
    string tmpDecSep = System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;
    switch (tmpDecSep ?? "")
    {
        case ",":
            {
                if (Information.IsNumeric(Str.Replace(".", ",")))
                {
                    return Conversions.ToDouble(Str.Replace(".", ","));
                }

                break;
            }

        case ".":
            {
                if (Information.IsNumeric(Str.Replace(",", ".")))
                {
                    return Conversions.ToDouble(Str.Replace(",", "."));
                }

                break;
            }

        default:
            {
                throw new Exception("Unknown culture. Can't convert from String to Double");
            }
    }

    // Reached only when the rewritten text failed Information.IsNumeric.
    throw new Exception("Invalid numeric string in current culture. Can't convert from String to Double");
}


#endregion  Subroutines that apply to all info types, or access class-level overrideable methods


//************************************
//*********  MESSAGES  ***************
//************************************

#region  Subroutines that apply to messages

protected virtual void CreateMsgsPdfDoc(bool boUseICAOFlightLogPrefixOnMainPg)
{
}

#endregion  Subroutines that apply to messages

//************************************
//********  FLIGHT LOG  **************
//************************************

#region  Subroutines that apply to flight log

/// <summary>
/// This subroutine is used to handle both CB flight logs and generic PPS text.
/// </summary>
private void CreateFlightLogPdfDoc(string sGeneralTerminalTypeText = "")
{
    // PPS text is laid out in landscape with its own font size and margins

    var oPdfDoc = g_oFlightInfoDoc;

    // Any non-empty general text switches to landscape, 10 pt, bottom margin 0.3 and right margin
    // 0 before parsing. Page-property lines later in the text can still override orientation, font
    // size and the left and top margins.
    if (sGeneralTerminalTypeText.Length > 0)
    {
        oPdfDoc.PageOrientation = AS_PdfDoc.PageOrientations.Landscape;
    }

    if (sGeneralTerminalTypeText.Length > 0)
    {
        oPdfDoc.FontSzInPt = 10.0d;
    }


    if (sGeneralTerminalTypeText.Length > 0)
    {
        oPdfDoc.PageBottomMargin = 0.3f;
    }

    if (sGeneralTerminalTypeText.Length > 0)
    {
        oPdfDoc.PageRightMargin = 0.0f;
    }

    // The text comes from GetStrSrc for a real flight log, or from the caller for general text.
    if (sGeneralTerminalTypeText.Length <= 0) // if we are using an actual flight log
        g_sSrcString = GetStrSrc();
    else
        g_sSrcString = sGeneralTerminalTypeText;
    // Fills g_alSrcTxtLns from g_sSrcString, dropping any leading document-properties block.
    StrSrc2ArrLst();

    bool bReadingCommand = false;
    // Each line is either part of a page-properties block, a **NEW** page break, or text parsed
    // one character at a time.
    foreach (string sTmpStr in g_alSrcTxtLns)
    {
        g_sSrcLn = sTmpStr;
        // handle the command syntax at top
        // First is a set command, second an unset command

        if (Strings.Left(g_sSrcLn, 34) == "Start ServerPdfMaker Page Properti" | bReadingCommand)
        {
            // Only the first 34 characters are compared, so the start marker also matches the full
            // word Properties. Lines between the markers go to ExtractPgProp. Unlike the
            // document-properties block, this block may appear anywhere in the text.
            switch (Strings.Left(g_sSrcLn, 34) ?? "")
            {
                case "Start ServerPdfMaker Page Properti":
                    {
                        bReadingCommand = true;
                        break;
                    }

                case "End ServerPdfMaker Page Properties":
                    {
                        bReadingCommand = false;
                        break;
                    }

                default:
                    {
                        ExtractPgProp(g_sSrcLn);
                        break;
                    }
            }

            // Property lines and their markers are never drawn.
            continue;
        }

        // Handle a **NEW** source string forcing a new page

        if (Strings.Left(g_sSrcLn, 7) == "**NEW**")
        {
            // Anything after **NEW** on the same line is discarded.
            oPdfDoc.NewPage();
        }

        else
        {
            int iSrcLineLen = Strings.Len(g_sSrcLn);
            // g_iSrcChrCtr is 1-based and shared with GetGraphicsCodeLen, which reads ahead from
            // it.
            g_iSrcChrCtr = 1;
            while (g_iSrcChrCtr <= iSrcLineLen)
            {
                g_sRlvtChr = Strings.Mid(g_sSrcLn, g_iSrcChrCtr, 1);
                // The order of these tests is the state machine. A pending format code claims the
                // character first, then ESC (27) opens a code, then an open graphics code consumes
                // the character, then '*' may start a graphics code. An ESC inside a graphics code
                // therefore opens a format code.
                if (g_boReadingCharFormatCode)
                {
                    HandleCharFormatCode();
                }

                else if (Strings.AscW(g_sRlvtChr) == 27)
                {
                    // trigger start of examining character format code
                    g_boReadingCharFormatCode = true;
                }

                else if (g_boReadingGraphicsCode)
                {
                    HandleGraphicsCode();
                }

                else if (g_sRlvtChr == "*") // check for possible start of non char format code command
                {
                    // GetGraphicsCodeLen inspects the text after this '*'. A non-zero length means
                    // the following characters form an image code that HandleGraphicsCode will
                    // swallow; a lone '*' is printed.
                    g_iGraphicsCodeLen = GetGraphicsCodeLen();
                    if (g_iGraphicsCodeLen > 0)
                    {
                        g_boReadingGraphicsCode = true;
                        g_iGraphicsCodeCharPosi = 1;
                    }

                    else
                    {
                        HandlePrintableChar();
                    }
                }

                else
                {
                    HandlePrintableChar();
                }

                // The counter always advances by one, including on the final character of a
                // graphics code.
                g_iSrcChrCtr += 1;
            }

            // add final text area if there are some tex chars accumulated
            if (!string.IsNullOrEmpty(g_sAccumulatingAreaChrs))
            {
                // Flushes the unfinished run with the last-character flag set, which makes
                // AddATextArea add its trailing spacer. Bold, shading and an open ESC code are not
                // reset here, so they carry into the next line.
                g_sStoredAreaChrs = g_sAccumulatingAreaChrs;
                g_bAreaToAddBold = g_bAccumulatingAreaBold;
                g_bAreaToAddShaded = g_bAccumulatingAreaShaded;
                AddATextArea(g_sStoredAreaChrs, g_sAccumulatingAreaCharType, true);
                g_sAccumulatingAreaChrs = "";
                g_sStoredAreaChrs = "";
            }

            // Resets the per-line count of printable characters kept by HandlePrintableChar.
            g_iChrOnLn = 0;
        }
    }

    // Caption is Flight Log, with a Roman group index when g_sFlightGroupBookmarkIndex is set,
    // e.g. "3" gives "Flight Log (III)".
    if (g_sBookmark.Length > 0)
    {
        string sBookmarkcaption = "Flight Log";
        if (!string.IsNullOrEmpty(g_sFlightGroupBookmarkIndex))
        {
            // we need to convert arabic to roman numerals
            sBookmarkcaption = sBookmarkcaption + " (" + ArabicToRomanFlightRelevanceRef(g_sFlightGroupBookmarkIndex) + ")";
        }

        oPdfDoc.AddBookmark(sBookmarkcaption, false);
    }
}

private string ArabicToRomanFlightRelevanceRef(string sFlightRelevanceRef)
{
    // Replaces each digit 1 to 7 with its Roman numeral, so "2" becomes "II" and "7" becomes
    // "VII"; 8, 9 and 0 stay as they are. Each replacement inserts only letters, so earlier steps
    // cannot feed later ones.
    sFlightRelevanceRef = Strings.Replace(sFlightRelevanceRef, "1", "I", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
    sFlightRelevanceRef = Strings.Replace(sFlightRelevanceRef, "2", "II", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
    sFlightRelevanceRef = Strings.Replace(sFlightRelevanceRef, "3", "III", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
    sFlightRelevanceRef = Strings.Replace(sFlightRelevanceRef, "4", "IV", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
    sFlightRelevanceRef = Strings.Replace(sFlightRelevanceRef, "5", "V", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
    sFlightRelevanceRef = Strings.Replace(sFlightRelevanceRef, "6", "VI", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
    sFlightRelevanceRef = Strings.Replace(sFlightRelevanceRef, "7", "VII", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
    return sFlightRelevanceRef;
}

public int GetGraphicsCodeLen()
{
    int iRetVal = 0;
    // Looks at the text after the current '*' and returns how many more characters form a graphics
    // code, or 0. Codes start with a second '*'. "**01" returns 3, "**SIGN" returns 5 when a
    // signature is held, and "**Logo.gif" returns 9, the file name length plus one.
    string sStrToExamine = Strings.Mid(g_sSrcLn, g_iSrcChrCtr + 1);
    if (Strings.Len(sStrToExamine) > 2 & Strings.Mid(g_sSrcLn, g_iSrcChrCtr + 1, 3) == "*01")
    {
        // Without a company logo string, **01 is still a code, but HandleGraphicsCode then falls
        // back to AddImage and the file name held in g_sGraphicsFileName.
        if (!string.IsNullOrEmpty(g_sCompanyLogoBase64))
            g_AddCompanyLogoImage = true;
        iRetVal = 3;
    }

    else if (!string.IsNullOrEmpty(g_sSignatureBase64) & Strings.Len(sStrToExamine) > 2 & Strings.Mid(g_sSrcLn, g_iSrcChrCtr + 1, 5) == "*SIGN")
    {
        // The signature code exists only when a signature string was supplied. Otherwise **SIGN
        // falls through to the file-name test below.
        g_AddSignatureImage = true;
        iRetVal = 5;
    }

    else if (Strings.Len(sStrToExamine) > 7)
    {
        // examine this text to be able to extract 
        // an image filename
        string pattern = @"^([*]{1})([^\\/*?""<>|]{1,20})(\.)(gif|jpg|png|bmp{1})(.?)+";
        // The pattern needs a '*', then 1 to 20 characters free of path and wildcard symbols, a
        // dot and gif, jpg, png or bmp, ignoring case. Text after the extension is allowed. It is
        // tried only when more than seven characters remain.
        if (System.Text.RegularExpressions.Regex.IsMatch(sStrToExamine, pattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase))
        {
            var oMatch = System.Text.RegularExpressions.Regex.Match(sStrToExamine, pattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            // Group 2 is the name and group 4 the extension, both kept in the case written in the
            // source.
            g_sGraphicsFileName = oMatch.Groups[2].ToString() + ".";
            g_sGraphicsFileName += oMatch.Groups[4].ToString();
            // The extra one covers the leading '*' of the examined text.
            iRetVal = Strings.Len(g_sGraphicsFileName) + 1;
        }
    }

    return iRetVal;
}

public string GetStrSrc()
{
    var sRetVal = "";
    // Chooses the text source from LocalDataSources. A missing local file throws, while the
    // database path returns a message string when no row comes back.
    if (!LocalDataSources)
    {
        sRetVal = GetStrSrcFromDB();
    }

    else
    {
        sRetVal = GetStrSrcFromLocalFile();
    }

    return sRetVal;
}

public string GetStrSrcFromDB()
{
    string sRetStr = "Error in AS_FltInfoPdf: Nothing read from database source field 'LogTextPDF'";

    // Runs the as_WebCB_GetPdfLogTxt stored procedure and returns the first column of the first
    // row. Without a row, the initial message is returned and is then laid out as the document
    // text.
    using (var oDBConn = new SqlConnection(DataBase.SqlConnStr(DataBases.CB_PPSData)))
    {
        using (var oCmd = new SqlCommand())
        {
            string sQuery = "as_WebCB_GetPdfLogTxt";
            oCmd.CommandText = sQuery;
            oCmd.Connection = oDBConn;
            oCmd.CommandType = System.Data.CommandType.StoredProcedure;
            // Conversions.ToInteger throws when g_sFlightIDInts does not hold a single integer.
            oCmd.Parameters.AddWithValue("@FlightIDInt", Conversions.ToInteger(g_sFlightIDInts));
            oDBConn.Open();
            using (var DBReader = oCmd.ExecuteReader())
            {
                if (DBReader.Read())
                {
                    sRetStr = DBReader.GetString(0);
                }
            }
        }
    }

    return sRetStr;
}

public string GetStrSrcFromLocalFile()
{
    // Reads PPSText.txt from the PPS-to-PDF temp directory with the system default encoding. The
    // encoding decides which character codes GetChrType later sees.
    string sTmpFileName = System.IO.Path.Combine(MFileLocationsManager.Instance().PPS2PDFTempDir(), "PPSText.txt");
    string sRetStr = $"Error: Nothing read from PPS text source file '{sTmpFileName}'";
    if (new System.IO.FileInfo(sTmpFileName).Exists)
    {
        try
        {
            sRetStr = System.IO.File.ReadAllText(sTmpFileName, System.Text.Encoding.Default);
        }

        catch (Exception ex)
        {
            throw ex;
        }
    }

    else
    {
        // A missing file is an error, not an empty document.
        throw new Exception("PPS text source file not found:" + Constants.vbCrLf + Constants.vbCrLf + "'" + sTmpFileName + "'");
    }

    return sRetStr;
}

public void StrSrc2ArrLst()
{
    // expand empty source string lines so that the subsequent
    // split actually gets them

    g_sSrcString = Strings.Replace(g_sSrcString, "\r" + "\r" + "\r", "\r" + " " + "\r" + " " + "\r", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
    g_sSrcString = Strings.Replace(g_sSrcString, "\r" + "\r", "\r" + " " + "\r", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
    g_sSrcString = Strings.Replace(g_sSrcString, "\n" + "\n" + "\n", "\n" + " " + "\n" + " " + "\n", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
    g_sSrcString = Strings.Replace(g_sSrcString, "\n" + "\n", "\n" + " " + "\n", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
    // Blank lines are padded with one space: "A\r\n\r\nB" turns into "A\r\n \r\nB" and splits into
    // A, a space and B. A one-space line still produces a label, while an empty string would draw
    // nothing in CreateFlightLogPdfDoc.
    g_sSrcString = Strings.Replace(g_sSrcString, "\r\n" + "\r\n" + "\r\n", "\r\n" + " " + "\r\n" + " " + "\r\n", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
    g_sSrcString = Strings.Replace(g_sSrcString, "\r\n" + "\r\n", "\r\n" + " " + "\r\n", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);

    // split it according to vbCrLf
    foreach (var sTmpStrTxt in Strings.Split(g_sSrcString, "\r\n", -1, Microsoft.VisualBasic.CompareMethod.Binary))
        HandleSrcLn(sTmpStrTxt);
}

public void HandleSrcLn(string sReadLn)
{
    // Routes each split line to the document-properties parser or to g_alSrcTxtLns. Only the first
    // lines can form a properties block: once another line is stored or the end marker is seen,
    // g_boSkipChkForServerPDFMakerDocProps stops all further checks. Null lines are ignored.
    if (sReadLn is object)
    {
        // handled logic such that it checks for the server side doc 
        // props before storing anything in the name/value pairs

        if (!g_boSkipChkForServerPDFMakerDocProps)
        {
            // 38 characters reach the truncated word Properti, so the start marker matches both
            // Properti and Properties.
            switch (Strings.Left(sReadLn, 38) ?? "")
            {
                case "Start ServerPdfMaker Document Properti":
                    {
                        g_boReadingDocProps = true;
                        break;
                    }

                case "End ServerPdfMaker Document Properties":
                    {
                        // The end marker itself is never stored. g_boReadingDocProps stays true
                        // but is no longer consulted.
                        g_boSkipChkForServerPDFMakerDocProps = true;
                        break;
                    }

                default:
                    {
                        if (g_boReadingDocProps)
                        {
                            ExtractDocProp(sReadLn);
                        }

                        else
                        {
                            // The first ordinary line closes the chance of a properties block, so
                            // a marker appearing later is kept as text.
                            g_alSrcTxtLns.Add(sReadLn);
                            g_boSkipChkForServerPDFMakerDocProps = true;
                        }

                        break;
                    }
            }
        }

        else
        {
            g_alSrcTxtLns.Add(sReadLn);
        }
    }
}

public void ExtractDocProp(string sDocPropLn)
{
    // Each value starts at the character after its label, assuming the label begins the line:
    // "Document Title: Log" gives "Log".
    if (Strings.InStr(sDocPropLn, "Document Creator: ", Microsoft.VisualBasic.CompareMethod.Binary) > 0)
        g_sDocCreator = Strings.Mid(sDocPropLn, 19);
    if (Strings.InStr(sDocPropLn, "Document Author: ", Microsoft.VisualBasic.CompareMethod.Binary) > 0)
        g_sDocAuthor = Strings.Mid(sDocPropLn, 18);
    if (Strings.InStr(sDocPropLn, "Document Title: ", Microsoft.VisualBasic.CompareMethod.Binary) > 0)
        g_sDocTitle = Strings.Mid(sDocPropLn, 17);
}

public void ExtractPgProp(string sPgPropLn)
{
    var oPdfDoc = g_oFlightInfoDoc;
    // Applies one page-property line to g_oFlightInfoDoc by substring search, so one line may set
    // several properties. Any orientation without the word Landscape becomes Portrait, and any
    // format without Letter becomes A4.
    if (Strings.InStr(sPgPropLn, "Page Orientation", Microsoft.VisualBasic.CompareMethod.Binary) > 0)
    {
        if (Strings.InStr(sPgPropLn, "Landscape", Microsoft.VisualBasic.CompareMethod.Binary) > 0)
        {
            oPdfDoc.PageOrientation = AS_PdfDoc.PageOrientations.Landscape;
        }

        else
        {
            oPdfDoc.PageOrientation = AS_PdfDoc.PageOrientations.Portrait;
        }
    }

    if (Strings.InStr(sPgPropLn, "Page Format", Microsoft.VisualBasic.CompareMethod.Binary) > 0)
    {
        if (Strings.InStr(sPgPropLn, "Letter", Microsoft.VisualBasic.CompareMethod.Binary) > 0)
        {
            oPdfDoc.PaperFormat = AS_PdfDoc.PaperFormats.Letter;
        }

        else
        {
            oPdfDoc.PaperFormat = AS_PdfDoc.PaperFormats.A4;
        }
    }

    if (Strings.InStr(sPgPropLn, "Page Font Size (pt):", Microsoft.VisualBasic.CompareMethod.Binary) > 0)
    {
        // Reads four characters after the label and its space, so "Page Font Size (pt): 9.5" gives
        // "9.5". Values outside 7 to 12 points are ignored. Non-numeric text throws from
        // GetDoubleFromString and stops the build.
        string sFontSzStr = Strings.Mid(sPgPropLn, 22, 4);
        double dFontSz = GetDoubleFromString(sFontSzStr);
        if (dFontSz >= 7.0d & dFontSz <= 12.0d)
        {
            oPdfDoc.FontSzInPt = dFontSz;
        }
    }

    if (Strings.InStr(sPgPropLn, "Page Left Margin (cm):", Microsoft.VisualBasic.CompareMethod.Binary) > 0)
    {
        // "Page Left Margin (cm): 1.5" gives "1.5". The margin must lie between 0.01 and the page
        // width minus 0.01; otherwise it is ignored.
        string sMarginStr = Strings.Mid(sPgPropLn, 24, 4);
        double dMargin = GetDoubleFromString(sMarginStr);
        if (dMargin >= 0.01d & dMargin <= oPdfDoc.PageWidthCm - 0.01d)
        {
            oPdfDoc.PageLeftMargin = (float)dMargin;
        }
    }

    if (Strings.InStr(sPgPropLn, "Page Top Margin (cm):", Microsoft.VisualBasic.CompareMethod.Binary) > 0)
    {
        // Same scheme with a 21-character label, limited by the page height instead.
        string sTopMargStr = Strings.Mid(sPgPropLn, 23, 4);
        double dTopMarg = GetDoubleFromString(sTopMargStr);
        if (dTopMarg >= 0.01d & dTopMarg <= oPdfDoc.PageHeightCm - 0.01d)
        {
            oPdfDoc.PageTopMargin = (float)dTopMarg;
        }
    }
}

public void HandleCharFormatCode()
{
    // Interprets the character after an ESC from its hexadecimal code. A last hex digit of 1 or 4
    // turns bold on, and a Val above 9 on the last two hex digits turns shading on. Code 1 ("1")
    // gives bold only, code 16 ("10") gives shading only, and code 2 matches nothing and is
    // printed. A second ESC does nothing and leaves the code open for the next character.
    if (Strings.AscW(g_sRlvtChr) != 27)
    {
        // Takes the last hex digit, so code 20 is "14" and gives "4". Val("14") is also above 9,
        // so code 20 turns on both bold and shading.
        string sLastHexDigit = Strings.Right(Strings.Format(Conversion.Hex(Strings.AscW(g_sRlvtChr)), ""), 1) ?? "";

        // want to turn on Bold
        if (sLastHexDigit == "1" || sLastHexDigit == "4")
        {
            // examine first whether previous chars were not bold, if so flush them out first as non-bold
            if (!g_bAccumulatingAreaBold & !string.IsNullOrEmpty(g_sAccumulatingAreaChrs))
            {
                // Text collected so far was not bold, so it is flushed with its own attributes
                // before the bold run begins.
                g_bAreaToAddBold = false;
                g_sStoredAreaChrs = g_sAccumulatingAreaChrs;
                g_bAreaToAddBold = g_bAccumulatingAreaBold;
                g_bAreaToAddShaded = g_bAccumulatingAreaShaded;
                AddATextArea(g_sStoredAreaChrs, g_sAccumulatingAreaCharType, false);
                g_sAccumulatingAreaChrs = "";
                g_sStoredAreaChrs = "";
            }

            // Bold now applies to everything collected from here on, and the code character is
            // consumed.
            g_bAccumulatingAreaBold = true;
            g_boReadingCharFormatCode = false;
        }

        // want to turn off Bold - no need in code because we'll flush the accumulated text at every command 
        // want to turn on Shaded
        if (Conversion.Val(Strings.Right(Strings.Format(Conversion.Hex(Strings.AscW(g_sRlvtChr)), ""), 2)) > 9.0d)
        {
            // examine first whether previous chars were not shaded, if so flush them out first as unshaded
            if (!g_bAccumulatingAreaShaded & !string.IsNullOrEmpty(g_sAccumulatingAreaChrs))
            {
                // Same flush rule for shading: an unshaded run is written out before shaded text
                // starts collecting.
                g_bAreaToAddShaded = false;
                g_sStoredAreaChrs = g_sAccumulatingAreaChrs;
                g_bAreaToAddBold = g_bAccumulatingAreaBold;
                g_bAreaToAddShaded = g_bAccumulatingAreaShaded;
                AddATextArea(g_sStoredAreaChrs, g_sAccumulatingAreaCharType, false);
                g_sAccumulatingAreaChrs = "";
                g_sStoredAreaChrs = "";
            }

            g_bAccumulatingAreaShaded = true;
            g_boReadingCharFormatCode = false;
        }

        // want to turn off bold and shaded
        if (Strings.AscW(g_sRlvtChr) == 255)
        {
            // Code 255 (hex "FF") matches neither test above. It flushes a pending bold or shaded
            // run with those attributes; a plain pending run just continues.
            if (g_bAccumulatingAreaBold & !string.IsNullOrEmpty(g_sAccumulatingAreaChrs) | g_bAccumulatingAreaShaded & !string.IsNullOrEmpty(g_sAccumulatingAreaChrs))
            {
                if (g_bAccumulatingAreaBold)
                {
                    g_bAreaToAddBold = true;
                }

                else
                {
                    g_bAreaToAddBold = false;
                }

                if (g_bAccumulatingAreaShaded)
                {
                    g_bAreaToAddShaded = true;
                }

                else
                {
                    g_bAreaToAddShaded = false;
                }

                // flush the accumulated text before turning off the switches for the next
                g_sStoredAreaChrs = g_sAccumulatingAreaChrs;
                AddATextArea(g_sStoredAreaChrs, g_sAccumulatingAreaCharType, false);
                g_sAccumulatingAreaChrs = "";
                g_sStoredAreaChrs = "";
            }

            // clear 'em
            g_bAccumulatingAreaBold = false;
            // Clears both the collecting and the flush flags, so the next run starts plain.
            g_bAccumulatingAreaShaded = false;
            g_bAreaToAddBold = false;
            g_bAreaToAddShaded = false;
            g_boReadingCharFormatCode = false;
        }

        // the code after the Esc char was not recognised: treat it as a printable char
        if (g_boReadingCharFormatCode)
        {
            // The unrecognised code character is drawn as text in the current style, and then the
            // code closes.
            HandlePrintableChar();
            g_boReadingCharFormatCode = false;
        }
    }
}

public void HandleGraphicsCode()
{
    // Called for each character after the '*' of a graphics code; these characters are counted but
    // never drawn. The count starts at 1 on the '*', so for **01 (length 3) it reaches 4 on the
    // final '1', and the image is inserted there.
    bool boAfterAddingLastChar = false;
    g_iGraphicsCodeCharPosi += 1;
    int iLenForComparison = g_iGraphicsCodeCharPosi;
    // True once every character of the code has been read, meaning the count now exceeds
    // g_iGraphicsCodeLen.
    if (iLenForComparison >= g_iGraphicsCodeLen + 1 & iLenForComparison > g_iGraphicsCodeLen)
    {
        try
        {
            if (!IgnoreGraphicsCodes)
            {
                if (g_AddSignatureImage)
                {
                    // The signature uses scale factor 15 and the logo 10 in AddImageFromBase64;
                    // with a 10 pt font these pass 0.67 and 1.0.
                    AddImageFromBase64(g_sSignatureBase64, 15.0d);
                    g_AddSignatureImage = false;
                    boAfterAddingLastChar = true;
                }

                else if (g_AddCompanyLogoImage)
                {
                    AddImageFromBase64(g_sCompanyLogoBase64, 10.0d);
                    g_AddCompanyLogoImage = false;
                }

                else
                {
                    // Any other code draws a file image through the overridable AddImage.
                    AddImage();
                }
            }
            // if it failed don't want to break the whole thing down
        }

        catch (Exception)
        {
            // we could not add the image, but we add a little diagram 'no image' item
            AddIndicationForNoImage();
        }

        finally
        {
            // Runs whether or not the image was added, so a failed image never leaves the parser
            // swallowing later text.
            g_boReadingGraphicsCode = false;
            if (boAfterAddingLastChar)
            {
                // After a signature, one space is printed per code character (six for **SIGN), so
                // the text after the code keeps its column. Logo and file images add no spaces.
                g_sRlvtChr = " ";
                {
                    int loopTo = g_iGraphicsCodeCharPosi;
                    for (int i = 1; i <= loopTo; i++)
                        HandlePrintableChar();
                }
            }

            // Reset for the next code; CreateFlightLogPdfDoc sets it to 1 again on the next code's
            // '*'.
            g_iGraphicsCodeCharPosi = 0;
        }
    }
}

protected virtual void AddImage()
{
    // Builds the path from PPSDir and the captured file name, defaulting to Logo01.gif when none
    // was captured. A missing file surfaces as the exception from AddImageFromFile, which
    // HandleGraphicsCode turns into the no-image marker.
    if (string.IsNullOrEmpty(g_sGraphicsFileName))
    {
        g_sGraphicsFileName = "Logo01.gif";
    }

    AddImageFromFile(PPSDir + @"\" + g_sGraphicsFileName);
}

public void AddImageFromBase64(string sBase64, double scaleFactor)
{
    // An empty string adds nothing. The scale is the font size divided by scaleFactor. The
    // horizontal value is the character width times the characters waiting in the current run, so
    // five pending characters at 6 pt width give 30.
    if (sBase64.Length > 0)
    {
        // The scaling factor is specified in the subroutine signature.
        try
        {
            // convert string to bytes and create a stream out of it
            var binImage = Convert.FromBase64String(sBase64);
            System.IO.MemoryStream binImageStream;
            binImageStream = new System.IO.MemoryStream(binImage);
            g_oFlightInfoDoc.AddImageFromStream(binImageStream, (float)(g_oFlightInfoDoc.FontSzInPt / scaleFactor), (float)(g_oFlightInfoDoc.CharWidthPt_ForPPSTextFormat * Strings.Len(g_sAccumulatingAreaChrs)), 0.0f);
        }
        catch (Exception ex)
        {
            // Invalid Base64 and image errors are rethrown with the original message.
            // HandleGraphicsCode catches them and draws the no-image marker instead.
            throw new Exception("Error adding image from Base64 string to flight" + Constants.vbCrLf + "Exception message:" + Constants.vbCrLf + ex.Message);
        }
    }
}

public void AddIndicationForNoImage()
{
    try
    {
        // Uses the marker image embedded in this assembly. If this also fails, the wrapped
        // exception escapes HandleGraphicsCode's catch and ends the build.
        var binImage = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("SELNOTIX.NoImage.png");
        g_oFlightInfoDoc.AddImageFromStream(binImage, (float)(g_oFlightInfoDoc.FontSzInPt / 10.0d), 0.0f, 0.0f);
    }

    catch (Exception e)
    {
        throw new Exception("Error adding indication for no image from resource stream SELNOTIX.NoImage.png." + Constants.vbCrLf + Constants.vbCrLf + "Exception message:" + Constants.vbCrLf + e.Message);
    }
}

public void AddImageFromDB()
{
    try
    {
        // Reads the PPS logo blob and draws it like a file image. An empty result, a database
        // failure or a DBNull column all lead to the no-image marker.
        var binImage = GetDBImageBLOBAsStream();
        if (binImage is object)
        {
            if (binImage.Length > 0)
            {
                try
                {
                    g_oFlightInfoDoc.AddImageFromStream(binImage, (float)(g_oFlightInfoDoc.FontSzInPt / 10.0d), (float)(g_oFlightInfoDoc.CharWidthPt_ForPPSTextFormat * Strings.Len(g_sAccumulatingAreaChrs)), 0.0f);
                }
                catch (Exception)
                {
                    // a logo that cannot be added is not worth failing the document for
                }
            }

            else
            {
                AddIndicationForNoImage();
            }
        }

        else
        {
            AddIndicationForNoImage();
        }
    }

    catch (Exception)
    {
        AddIndicationForNoImage();
    }
}

public void AddImageFromFile(string sFilePath)
{
    try
    {
        // Same scale and offset rule as AddImageFromBase64 with factor 10, plus
        // GraphicsTargetHeightCm.
        g_oFlightInfoDoc.AddImageFromFile(sFilePath, (float)(g_oFlightInfoDoc.FontSzInPt / 10.0d), (float)(g_oFlightInfoDoc.CharWidthPt_ForPPSTextFormat * Strings.Len(g_sAccumulatingAreaChrs)), 0.0f, GraphicsTargetHeightCm);
    }

    catch (Exception e)
    {
        // this might be a file not found exception
        throw new Exception("Error adding image from file to flight info pdf. File path:" + Constants.vbCrLf + " '" + sFilePath + "'" + Constants.vbCrLf + Constants.vbCrLf + "Exception message:" + Constants.vbCrLf + e.Message);
    }
}

public static byte[] ConvertStreamToByteBuffer(System.IO.Stream theStream)
{
    // Rewinds a seekable stream that was already read from, so the whole content is copied. It
    // then copies one byte at a time until ReadByte returns -1.
    if (theStream.Position > 0L & theStream.CanSeek) theStream.Position = 0L;
    int theByte;
    var theMemStream = new System.IO.MemoryStream();
    for (theByte = theStream.ReadByte(); theByte != -1; theByte = theStream.ReadByte())
    {
        theMemStream.WriteByte((byte)theByte);
    }

    return theMemStream.ToArray();
}

public System.IO.Stream GetDBImageBLOBAsStream()
{
    // Runs as_WebCB_GetFlightLogLogo for g_sPPSName and writes the FlightLogLogoFile bytes of the
    // last returned row into a new MemoryStream. No rows gives an empty stream, and a DBNull
    // column fails the byte[] cast.
    var theStream = new System.IO.MemoryStream();
    string sSpName = "as_WebCB_GetFlightLogLogo";
    using (var oDBConn = new SqlConnection(DataBase.SqlConnStr(DataBases.CB_PPSData)))
    {
        using (var oCmd = new SqlCommand(sSpName, oDBConn))
        {
            oCmd.CommandType = System.Data.CommandType.StoredProcedure;
            oCmd.Parameters.AddWithValue("@PPSName", g_sPPSName);
            using (var DAdapter = new SqlDataAdapter())
            {
                DAdapter.SelectCommand = oCmd;
                var oDBImageSet = new System.Data.DataSet();
                oDBConn.Open();
                DAdapter.Fill(oDBImageSet, "tblImageBLOB");
                int iRecCount = oDBImageSet.Tables["tblImageBLOB"].Rows.Count;
                if (iRecCount > 0)
                {
                    var oDBImage = (byte[])oDBImageSet.Tables["tblImageBLOB"].Rows[iRecCount - 1]["FlightLogLogoFile"];
                    theStream.Write(oDBImage, 0, oDBImage.Length);
                }
            }
        }
    }

    // The stream is returned positioned just after the written bytes.
    return theStream;
}

public void HandlePrintableChar()
{
    // Adds the current character to the pending run, flushing the run first when the character
    // switches between box-drawing and ordinary text. Each run therefore holds one character type
    // and one style; "AB" followed by code 205 gives a text run AB and a box-drawing run.
    g_iChrOnLn += 1;
    g_sCharType = GetChrType(g_sRlvtChr);

    // This is a printable char

    // if we are building a text area continue appending the current char

    if (string.IsNullOrEmpty(g_sAccumulatingAreaChrs))
    {
        // Starts a new run: the stored copy is cleared and the run takes this character's type.
        g_sStoredAreaChrs = "";
        g_sAccumulatingAreaChrs += g_sRlvtChr;
        g_sAccumulatingAreaCharType = g_sCharType;
    }

    // otherwise if there is a type change commit the current text area
    // and start a new one
    else if ((g_sAccumulatingAreaCharType ?? "") != (g_sCharType ?? ""))
    {
        // Writes the finished run with its own attributes, then starts the new run with this
        // character.
        g_sStoredAreaChrs = g_sAccumulatingAreaChrs;
        g_bAreaToAddBold = g_bAccumulatingAreaBold;
        g_bAreaToAddShaded = g_bAccumulatingAreaShaded;
        AddATextArea(g_sStoredAreaChrs, g_sAccumulatingAreaCharType, false);
        g_sAccumulatingAreaChrs = g_sRlvtChr;
        g_sAccumulatingAreaCharType = g_sCharType;
    }

    // otherwise append to the active text area
    else
    {
        g_sAccumulatingAreaChrs += g_sRlvtChr;
    }
}

public string GetChrType(string sRlvtChr)
{
    // Classifies by the code of g_sRlvtChr, the character being parsed: the listed codes give
    // "Boxdraw char" and all others "Non-boxdraw char". HandlePrintableChar and AddATextArea
    // compare these exact strings.
    string sRetVal = "Boxdraw char";
    switch (Strings.AscW(g_sRlvtChr))
    {
        // shading and box drawing characters of code page 437
        case 176:
        case 177:
        case 178:
        case 179:
        case 180:
        case 181:
        case 185:
        case 186:
        case 187:
        case 188:
        case 191:
        case 192:
        case 193:
        case 194:
        case 195:
        case 196:
        case 197:
        case 198:
        case 200:
        case 201:
        case 202:
        case 203:
        case 204:
        case 205:
        case 206:
        case 217:
        case 218:
        case 219:
        case 220:
        case 223:
        case 240:
        case 254:
            {
                break;
            }

        default:
            {
                sRetVal = "Non-boxdraw char";
                break;
            }
    }

    return sRetVal;
}

public object AddATextArea(string sStoredAreaChrs, string sCharType, bool boLastSourceCharOnLine)
{
    // Flush the accumulated text as final label
    // add trailing space with suppressed kerning. We have problems
    // with boxdraw chars, where we need to make sure the vertical borders
    // are lined up

    var iFont = AS_PdfDoc.dpfFontNames.Helvetica;
    // Draws one finished run. Text runs use Helvetica or Helvetica Bold, while box-drawing runs go
    // through AddPPSBoxDrawChars_PgBreakHandled and ignore bold. Both get medium shading when
    // g_bAreaToAddShaded is set.
    var oBoxDrawGrayScale = AS_PdfDoc.BoxDrawGrayScale.None;
    var oPdfDoc = g_oFlightInfoDoc;
    if (Strings.Len(sStoredAreaChrs) > 0)
    {
        if (g_bAreaToAddShaded)
        {
            oBoxDrawGrayScale = AS_PdfDoc.BoxDrawGrayScale.MediumShade;
        }

        // Only text chars carry the bold attribute
        if (sCharType == "Non-boxdraw char")
        {
            if (!g_bAreaToAddBold)
            {
                iFont = AS_PdfDoc.dpfFontNames.Helvetica;
            }

            else
            {
                iFont = AS_PdfDoc.dpfFontNames.HelveticaBold;
            }
        }
    }

    string strTrailingKerningSupessionSpace = " ";
    if (sCharType == "Non-boxdraw char")
    {
        oPdfDoc.AddSingleLineLabel_ForPPSTextFormat_PgBreakHandled(sStoredAreaChrs, iFont, oPdfDoc.CharWidthPt_ForPPSTextFormat, (float)oPdfDoc.FontSzInPt, false, 0.0f, true, true, oBoxDrawGrayScale);
        if (boLastSourceCharOnLine)
        {
            // Only the last run of a source line gets the extra space label.
            oPdfDoc.AddSingleLineLabel_ForPPSTextFormat_PgBreakHandled(strTrailingKerningSupessionSpace, iFont, oPdfDoc.CharWidthPt_ForPPSTextFormat, (float)oPdfDoc.FontSzInPt, false, 1.3f, false, false, oBoxDrawGrayScale);
        }
    }

    else // boxdraw
    {
        oPdfDoc.AddPPSBoxDrawChars_PgBreakHandled(sStoredAreaChrs, true, true, 0.0f, oBoxDrawGrayScale);
        if (boLastSourceCharOnLine)
        {
            oPdfDoc.AddPPSBoxDrawChars_PgBreakHandled(strTrailingKerningSupessionSpace, false, false, 1.3f, oBoxDrawGrayScale);
        }
    }
    return null; // to satisfy return object
}

#endregion  Subroutines that apply to flight log


//*****************************
//*********  WX  **************
//*****************************

#region Subroutines that apply to signle flight WX briefing
protected void CreateWXBriefingPdfDoc(bool boNoCompanyICAOPrefix)
{

}

#endregion

//******************************
//*********  NOTAMs  ***********
//******************************

#region Subroutines that apply to NOTAMs on single flight NOTAM briefing

protected void CreateNOTAMBriefingPdfDoc(bool boNoCompanyICAOPrefix)
{
}

#endregion

//************************************
//********  SHORT ATC  ***************
//************************************

#region  Subroutines that apply to short ATC form

// ============================
// Sets up the short ATC flight plan for a single flight
// or a flight group and creates the document
// ============================
public void ConstructShortATC(string sPPSName, string sFltName, string sSTD, string sFltIDInt, string sMissionID, bool boUseICAOFlightLogPrefixOnMainPg)
{
    // Replaces the current document, sets up a short ATC build, loads the rows and lays them out
    // in one call. It can follow the parameterless constructor, which creates no document.
    g_oFlightInfoDoc = new AS_PdfDoc();
    g_sFlightLogID = sFltName;
    g_enCBInfType = ItemTypes.ATCShort;
    g_sFlightIDInts = sFltIDInt;
    g_sPPSName = sPPSName;
    // FLIGHTGROUP in any letter case marks a group, and a group also keeps the flight name prefix.
    if (Strings.UCase(g_sFlightLogID) == "FLIGHTGROUP")
    {
        g_boFlightGroup = true;
        g_oFlightInfoDoc.FlightGroup = true;
    }

    StdText = sSTD;
    // A mission ID switches g_boUseMissions on; an empty or null one leaves it off.
    if (!string.IsNullOrEmpty(sMissionID))
    {
        g_boUseMissions = true;
        g_sMissionIDInt = sMissionID;
    }

    else
    {
        g_boUseMissions = false;
    }

    g_boUseICAOFlightLogPrefixOnMainPg = boUseICAOFlightLogPrefixOnMainPg;
    // Drops the first three characters, so "ABC1234" becomes "1234". A name shorter than three
    // characters makes Substring throw.
    if (!g_boFlightGroup && !g_boUseICAOFlightLogPrefixOnMainPg)
    {
        // We want to strip out theICAO prefix only if we are not requesting
        // a flight group (if we are we have to use the prefix to tell the
        // flights apart).
        g_sFlightLogID = g_sFlightLogID.Substring(3);
    }

    // Must come before CreateItemType, because the short ATC builder iterates g_dtFlightsData and
    // may use the Telrerex messages.
    GetDataNeeded();

    // ++++++ CALL TO CreateItemType +++++++++
    bool boNoCompanyPrefix2 = false;
    // The builders receive the inverse flag: no company prefix when the main-page prefix is not
    // wanted.
    if (!g_boUseICAOFlightLogPrefixOnMainPg)
        boNoCompanyPrefix2 = true;
    CreateItemType(false, boNoCompanyPrefix2);
}

protected virtual void CreateShortATCPdfDoc(bool boNoCompanyICAOPrefix = false)
{
    // Draws the main heading, then for each row an optional flight heading and the FPL text in a
    // fixed-width font, then an end note. A group is summarised as a list of its flights unless
    // g_boNoFlightGroupInfoCompacting is set.
    var oPdfDoc = g_oFlightInfoDoc;
    oPdfDoc.AddMainHeadingBackgroundBeam();
    string sDocMainHeadingCaption;
    FlightPlanning.Flight oFlight;
    string sATCText;
    // Single flights and uncompacted groups get the singular caption, naming g_sFlightLogID.
    if (!g_boFlightGroup || g_boNoFlightGroupInfoCompacting)
    {
        sDocMainHeadingCaption = "Short ICAO ATC Flight Plan";
        {
            oPdfDoc.AddMainHeadingTextPart(sDocMainHeadingCaption, AS_PdfDoc.MainHeadingFontStyle.HelveticaBold12pt);
            oPdfDoc.AddMainHeadingTextPart(" for flight", AS_PdfDoc.MainHeadingFontStyle.Helvetica10pt);
            oPdfDoc.AddMainHeadingTextPart(" " + g_sFlightLogID + " ", AS_PdfDoc.MainHeadingFontStyle.HelveticaBold12pt);
            oPdfDoc.AddMainHeadingTextPart("(STD " + Strings.Right(StdText, 6) + ")", AS_PdfDoc.MainHeadingFontStyle.Helvetica10pt);
            oPdfDoc.LineSpace(2, 10.0f);
        }
        g_sbLogText.Append("Loaded " + sDocMainHeadingCaption + "for flight log " + g_sFlightLogID + ":" + "\r\n" + "\r\n");
        g_sbLogText.Append(sDocMainHeadingCaption + "for flight " + g_sFlightLogID + "\r\n" + "\r\n");
    }

    else
    {
        sDocMainHeadingCaption = "Short ICAO ATC Flight Plans";
        {
            oPdfDoc.AddMainHeadingTextPart(sDocMainHeadingCaption, AS_PdfDoc.MainHeadingFontStyle.HelveticaBold12pt);
            oPdfDoc.AddMainHeadingTextPart(" for", AS_PdfDoc.MainHeadingFontStyle.Helvetica10pt);
            oPdfDoc.AddMainHeadingTextPart(" Flight Group", AS_PdfDoc.MainHeadingFontStyle.HelveticaBold12pt);
            oPdfDoc.LineSpace(2, 10.0f);

            // Append a summary of flights making up the flight group, one for row
            oPdfDoc.AddSingleLineLabel("Flight group flights:", AS_PdfDoc.dpfFontNames.Helvetica, AS_PdfDoc.dpfAlignOptions.Left, 8.0f, false, 0.0f, false);
            oPdfDoc.VerticalPixelAdvance(5);
            string sFlightsList = "";
            // Writes each flight label from TextFxs.GetFlightsLabels on its own line, with the
            // same prefix rule as the flight headings.
            foreach (string item in TextFxs.GetFlightsLabels(g_dtFlightsData, true, boNoCompanyICAOPrefix))
            {
                oPdfDoc.AddSingleLineLabel(item, AS_PdfDoc.dpfFontNames.Helvetica, AS_PdfDoc.dpfAlignOptions.Left, 8.0f, false, 0.0f, false);
                oPdfDoc.VerticalPixelAdvance(3);
                sFlightsList += item + "\r\n";
            }

            oPdfDoc.LineSpace(1, 10.0f);
        }
        g_sbLogText.Append("Loaded " + sDocMainHeadingCaption + "s for flight group:" + "\r\n" + "\r\n");
        g_sbLogText.Append(sDocMainHeadingCaption + "s for flight group" + "\r\n" + "\r\n");
    }

    sATCText = "";
    foreach (System.Data.DataRow oRow in g_dtFlightsData.Rows)
    {
        // Each row is reloaded as a FlightPlanning.Flight by its ID, to get the flight log ID and
        // STD for headings and for the Telrerex lookup.
        oFlight = new FlightPlanning.Flight(Conversions.ToInteger(oRow["ID"]), false, false, false);
        oPdfDoc.LineSpace(1, 10.0f);
        if (g_boFlightGroup)
        {
            string flightHeading = "Flight " + TextFxs.GetFlightLabel(oFlight.FlightLogID, oFlight.STD, false, boNoCompanyICAOPrefix);
            oPdfDoc.AddSectionHeadingNONApt(flightHeading, 0, "", 10.0f);
            g_sbLogText.Append("\r\n" + flightHeading);
            oPdfDoc.LineSpace(1, 10.0f);
        }

        // A stored Telrerex message is used when one exists for this flight log ID and is
        // non-empty; otherwise the text is generated from the row. The key comes from the Flight
        // object, so it must match the FlightLogID string stored in GetDataNeeded.
        if (g_slTelrerexFPLMsgs is null)
        {
            sATCText = GetShortATCText(oRow);
        }

        else if (g_slTelrerexFPLMsgs.Contains(oFlight.FlightLogID))
        {
            sATCText = Conversions.ToString(g_slTelrerexFPLMsgs[oFlight.FlightLogID]);
            if (string.IsNullOrEmpty(sATCText))
            {
                sATCText = GetShortATCText(oRow);
            }
        }

        else
        {
            sATCText = GetShortATCText(oRow);
        }

        // Each flight's text goes into a fixed-width area that handles page breaks, and is also
        // copied into the log text.
        g_oFlightInfoDoc.AddFixedWidthFontTextArea_PgBreakHandled(sATCText, false, 10.0f, false);
        g_sbLogText.Append(sATCText + "\r\n" + "\r\n");
    }

    // Add final note at the end of the pdf document
    oPdfDoc.AddNoteTextArea_PgBreakHandled("End of " + sDocMainHeadingCaption, ceTe.DynamicPDF.TextAlign.Right, ceTe.DynamicPDF.Font.HelveticaBold, ceTe.DynamicPDF.CmykColor.Black, 8.0f);
    g_sbLogText.Append("End of " + sDocMainHeadingCaption);
    // Caption is Short ATC, with a Roman group index when one is set.
    if (g_sBookmark.Length > 0)
    {
        string sBookmarkcaption = "Short ATC";
        if (!string.IsNullOrEmpty(g_sFlightGroupBookmarkIndex))
        {
            // we need to convert arabic to roman numerals
            sBookmarkcaption = sBookmarkcaption + " (" + ArabicToRomanFlightRelevanceRef(g_sFlightGroupBookmarkIndex) + ")";
        }

        oPdfDoc.AddBookmark(sBookmarkcaption, false);
    }
}

public string GetShortATCText(System.Data.DataRow oRow)
{
    // ALL FIELDS ARE OF type AS STRINGS
    string sATCID = oRow["ATCID"].ToString();
    string sATCRule = oRow["ATCRule"].ToString();
    string sATCType = oRow["ATCType"].ToString();
    string sATCNum = oRow["ATCNum"].ToString();
    string sTOA = oRow["TOA"].ToString();
    string sATCWake = oRow["ATCWake"].ToString();
    string sATCEqui = oRow["ATCEqui"].ToString();
    string sATCSSR = oRow["ATCSSR"].ToString();
    string sATCDep = oRow["ATCDep"].ToString();
    string sATCTime = oRow["ATCTime"].ToString();
    string sATCSpeed = oRow["ATCSpeed"].ToString();
    string sATCFL = oRow["ATCFL"].ToString();
    // Line breaks inside the route and the other information are removed, so each stays on its own
    // FPL line.
    string sATCRoute = Strings.Replace(oRow["ATCRoute"].ToString(), "\r\n", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
    string sATCDest = oRow["ATCDest"].ToString();
    string sATCEET = oRow["ATCEET"].ToString();
    string sATCAlt1 = oRow["ATCAlt1"].ToString();
    string sATCAlt2 = oRow["ATCAlt2"].ToString();
    string sATCInfo = Strings.Replace(oRow["ATCInfo"].ToString(), "\r\n", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
    string sATCEndu = oRow["ATCEndu"].ToString();
    string sATCPers = oRow["ATCPers"].ToString();
    string sATCRadi = Strings.UCase(oRow["ATCRadi"].ToString());
    string sATCSurv = Strings.UCase(oRow["ATCSurv"].ToString());
    string sATCJack = Strings.UCase(oRow["ATCJack"].ToString());
    string sATCDing = oRow["ATCDing"].ToString();
    string sATCCap = oRow["ATCCap"].ToString();
    string sATCCover = Strings.UCase(oRow["ATCCover"].ToString());
    string sATCColo = oRow["ATCColo"].ToString();
    string sATCAcco = oRow["ATCAcco"].ToString();
    string sATCRem = oRow["ATCRem"].ToString();
    string sATCPIC = oRow["ATCPIC"].ToString();
    // --------------------------------------

    if (string.IsNullOrEmpty(sATCInfo))
    {
        sATCInfo = "0";
    }

    string returnStr = string.Empty;
    returnStr = returnStr + "(FPL-" + sATCID + "-" + sATCRule + sATCType + "\r\n" + "-" + sATCNum + sTOA + "/" + sATCWake + "-" + sATCEqui + "/" + sATCSSR + "\r\n" + "-" + sATCDep + sATCTime + "\r\n" + "-" + sATCSpeed + sATCFL + " " + sATCRoute + "\r\n" + "-" + sATCDest + sATCEET + " " + sATCAlt1 + " " + sATCAlt2 + "\r\n" + "-" + Strings.RTrim(sATCInfo) + "\r\n" + "-E/" + sATCEndu + " P/";
    // Persons are zero padded to three digits, so "5" gives "005" and "42" gives "042". Empty,
    // three-digit and longer values pass through unchanged.
    switch (Strings.Len(sATCPers))
    {
        case 1:
            {
                sATCPers = "00" + sATCPers;
                break;
            }

        case 2:
            {
                sATCPers = "0" + sATCPers;
                break;
            }

        case 0:
            {
                break;
            }

        case 3:
            {
                break;
            }
    }

    // Radio equipment
    returnStr += sATCPers + " R/" + sATCRadi;

    // Surveillance equipment
    bool boMarkAsSurveillanceEquip = false;
    // The S/ item is written only when at least one of P, D, M or J is present; other letters
    // alone leave it out.
    if (!string.IsNullOrEmpty(sATCSurv))
    {
        if (Strings.InStr(sATCSurv, "P", Microsoft.VisualBasic.CompareMethod.Binary) > 0)
        {
            boMarkAsSurveillanceEquip = true;
        }

        if (Strings.InStr(sATCSurv, "D", Microsoft.VisualBasic.CompareMethod.Binary) > 0)
        {
            boMarkAsSurveillanceEquip = true;
        }

        if (Strings.InStr(sATCSurv, "M", Microsoft.VisualBasic.CompareMethod.Binary) > 0)
        {
            boMarkAsSurveillanceEquip = true;
        }

        if (Strings.InStr(sATCSurv, "J", Microsoft.VisualBasic.CompareMethod.Binary) > 0)
        {
            boMarkAsSurveillanceEquip = true;
        }
    }

    if (boMarkAsSurveillanceEquip)
    {
        returnStr += " S/" + sATCSurv;
    }

    // Jackets
    bool boMarkAsJacket = false;
    // Same rule for the J/ item, triggered by L, F, U, V or J.
    if (!string.IsNullOrEmpty(sATCJack))
    {
        if (Strings.InStr(sATCJack, "L", Microsoft.VisualBasic.CompareMethod.Binary) > 0)
        {
            boMarkAsJacket = true;
        }

        if (Strings.InStr(sATCJack, "F", Microsoft.VisualBasic.CompareMethod.Binary) > 0)
        {
            boMarkAsJacket = true;
        }

        if (Strings.InStr(sATCJack, "U", Microsoft.VisualBasic.CompareMethod.Binary) > 0)
        {
            boMarkAsJacket = true;
        }

        if (Strings.InStr(sATCJack, "V", Microsoft.VisualBasic.CompareMethod.Binary) > 0)
        {
            boMarkAsJacket = true;
        }

        if (Strings.InStr(sATCJack, "J", Microsoft.VisualBasic.CompareMethod.Binary) > 0)
        {
            boMarkAsJacket = true;
        }
    }

    if (boMarkAsJacket)
    {
        returnStr += " J/" + sATCJack;
    }

    // D/ section - dinghies, rigth after Jacket equipment 
    bool boNoLifeBoat = false;
    string sNumberOfLifeBoat = "";
    // Blank, "0" and "00" mean no dinghies and leave out the D/ item; "3" becomes "03".
    switch (Strings.Len(Strings.Trim(sATCDing)))
    {

        // no dinghies
        case 0:
            {
                boNoLifeBoat = true;
                break;
            }

        case 1:
            {
                if (sATCDing != "0")
                {
                    // a single digit number of dinghies is zero padded
                    sNumberOfLifeBoat = "0" + sATCDing;
                }

                else
                {
                    boNoLifeBoat = true;
                }

                break;
            }

        case 2:
            {
                if (sATCDing != "00")
                {
                    sNumberOfLifeBoat = sATCDing;
                }

                else
                {
                    boNoLifeBoat = true;
                }

                break;
            }
    }

    // -----------------------------------------------
    if (!boNoLifeBoat)
    {
        string sATCCap3CharMin = "";
        // Capacity is padded to three digits, so "12" gives "012". Empty or longer values leave
        // this part blank.
        switch (Strings.Len(Strings.Trim(sATCCap)))
        {
            case 1:
                {
                    sATCCap3CharMin = "00" + sATCCap;
                    break;
                }

            case 2:
                {
                    sATCCap3CharMin = "0" + sATCCap;
                    break;
                }

            case 3:
                {
                    sATCCap3CharMin = sATCCap;
                    break;
                }

            case 0:
                {
                    break;
                }
        }

        string sUseCoverageForthSlotForNumber = "";
        // Cover code C adds " C " before the colour, and any other code writes only the colour.
        // With 2 dinghies, capacity 12, cover C and colour ORANGE, the item reads " D/02 012 C
        // ORANGE".
        if (sATCCover == "C")
        {
            sUseCoverageForthSlotForNumber = " C " + sATCColo;
        }

        else
        {
            // if sATCCover=W
            sUseCoverageForthSlotForNumber = " " + sATCColo;
        }

        returnStr += " D/" + sNumberOfLifeBoat + " " + sATCCap3CharMin + sUseCoverageForthSlotForNumber;
    }

    // the last three are mandatory in the FPL as as is
    // Not further checked in the item
    // There is a final newline for the remarks, which are optional but have a '\r\n'
    // at the start irrespectively of whether they are there or not
    returnStr += "\r\n" + "A/" + sATCAcco;

    // Optional remarks
    string sFPLRmrks = "";
    // Remarks add an N/ item with a trailing space only when present. An empty PIC becomes "0", so
    // the closing line is at least "C/0)".
    if (!string.IsNullOrEmpty(sATCRem))
    {
        sFPLRmrks = " N/" + sATCRem + " ";
    }

    // PIC is mandatory in the original data model
    if (string.IsNullOrEmpty(sATCPIC))
    {
        sATCPIC = "0";
    }

    returnStr += "\r\n" + sFPLRmrks + "C/" + sATCPIC + ")";
    return returnStr;
}

#endregion  Subroutines that apply to short ATC form


//**********************************************************************
//*********  FULL ATC PROCEDURES FOR CAA and FAA FORMS  ****************
//**********************************************************************
#region  Subroutines which are shared by both ATC outputs

protected void CreateFullATCFormPdfDoc()
{
    string sATCID;
    string sATCRule;
    string sATCType;
    string sATCNum;
    string sTOA;
    string sATCWake;
    string sATCEqui;
    string sATCSSR;
    string sATCDep;
    string sATCTime;
    string sATCSpeed;
    string sATCFL;
    string sATCRoute = null;
    string sATCDest;
    string sATCEET;
    string sATCAlt1;
    string sATCAlt2;
    string sATCInfo;
    string sATCEndu;
    string sATCPers;
    string sATCRadi;
    string sATCSurv;
    string sATCJack;
    string sATCDing;
    string sATCCap;
    string sATCCover;
    string sATCColo;
    string sATCAcco;
    string sATCRem;
    string sATCPIC;
    string sPDFTemplate;
    string sPDFTemplateFolder;
    // Fills the ICAO flight plan form from the first flight row only. It loads the template page,
    // then draws each field character by character into its boxes, 0.5 apart. Long texts flow over
    // several lines, and boxes for equipment not carried are crossed out.
    var oRow = g_dtFlightsData.Rows[0];
    sATCID = oRow["ATCID"].ToString();
    sATCRule = oRow["ATCRule"].ToString();
    sATCType = oRow["ATCType"].ToString();
    sATCNum = oRow["ATCNum"].ToString();
    sTOA = oRow["TOA"].ToString();
    sATCWake = oRow["ATCWake"].ToString();
    sATCEqui = oRow["ATCEqui"].ToString();
    sATCSSR = oRow["ATCSSR"].ToString();
    sATCDep = oRow["ATCDep"].ToString();
    sATCTime = oRow["ATCTime"].ToString();
    sATCSpeed = oRow["ATCSpeed"].ToString();
    sATCFL = oRow["ATCFL"].ToString();
    sATCRoute = Strings.Trim(sATCRoute);
    // Route line breaks are stripped, so the text breaks only where the text areas wrap it.
    sATCRoute = oRow["ATCRoute"].ToString();
    sATCRoute = Strings.Replace(sATCRoute, "\r", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
    sATCRoute = Strings.Replace(sATCRoute, "\n", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
    sATCDest = oRow["ATCDest"].ToString();
    sATCEET = oRow["ATCEET"].ToString();
    sATCAlt1 = oRow["ATCAlt1"].ToString();
    sATCAlt2 = oRow["ATCAlt2"].ToString();
    sATCInfo = oRow["ATCInfo"].ToString();
    sATCEndu = oRow["ATCEndu"].ToString();
    sATCPers = oRow["ATCPers"].ToString();
    sATCRadi = Strings.UCase(oRow["ATCRadi"].ToString());
    sATCSurv = Strings.UCase(oRow["ATCSurv"].ToString());
    sATCJack = Strings.UCase(oRow["ATCJack"].ToString());
    sATCDing = oRow["ATCDing"].ToString();
    sATCCap = oRow["ATCCap"].ToString();
    sATCCover = Strings.UCase(oRow["ATCCover"].ToString());
    sATCColo = oRow["ATCColo"].ToString();
    sATCAcco = oRow["ATCAcco"].ToString();
    sATCRem = Strings.Trim(oRow["ATCRem"].ToString());
    sATCPIC = oRow["ATCPIC"].ToString();
    sPDFTemplate = oRow["PDFTemplate"].ToString();
    sPDFTemplateFolder = oRow["PDFTemplateFolder"].ToString();

    // Load the ICAO flight plan form template, then write the flight plan items onto it
    var oPdfDoc = g_oFlightInfoDoc;
    // Without a template name in the row, the configured FullICAOATCForm_PDF_FileName is used. An
    // empty PDFTemplateFolder makes ProjectFileGetFullPath resolve the name against the
    // application base.
    if (string.IsNullOrEmpty(sPDFTemplate))
    {
        sPDFTemplate = SELNOTIX.My.MySettingsProperty.Settings.FullICAOATCForm_PDF_FileName;
    }

    oPdfDoc.AddPageFromExistingPDFFile(ProjectFileGetFullPath(sPDFTemplate, sPDFTemplateFolder), 1);

    // Now decode the ATC information and add strings to it
    if (Strings.Len(sATCID) > 0) // ATCID
    {
        // Up to seven identification characters, one per box. Strings.Mid past the end yields an
        // empty string, so a shorter ID leaves later boxes blank, and extra characters are
        // dropped.
        oPdfDoc.AddFullICAOATC_CharLabel(Strings.Left(sATCID, 1), 6.5f, 3.86f);
        oPdfDoc.AddFullICAOATC_CharLabel(Strings.Mid(sATCID, 2, 1), 7.0f, 3.86f);
        oPdfDoc.AddFullICAOATC_CharLabel(Strings.Mid(sATCID, 3, 1), 7.5f, 3.86f);
        oPdfDoc.AddFullICAOATC_CharLabel(Strings.Mid(sATCID, 4, 1), 8.0f, 3.86f);
        oPdfDoc.AddFullICAOATC_CharLabel(Strings.Mid(sATCID, 5, 1), 8.5f, 3.86f);
        oPdfDoc.AddFullICAOATC_CharLabel(Strings.Mid(sATCID, 6, 1), 9.0f, 3.86f);
        oPdfDoc.AddFullICAOATC_CharLabel(Strings.Mid(sATCID, 7, 1), 9.5f, 3.86f);
    }

    if (Strings.Len(sATCRule) > 0) // ATCRule
    {
        oPdfDoc.AddFullICAOATC_CharLabel(sATCRule, 13.5f, 3.86f);
    }

    if (Strings.Len(sATCType) > 0) // ATCType
    {
        oPdfDoc.AddFullICAOATC_CharLabel(sATCType, 17.5f, 3.86f);
    }

    // Number of aircraft
    switch (Strings.Len(sATCNum))
    {
        // A one-digit count is zero padded, so "2" is drawn as 0 and 2; more than two digits draws
        // nothing.
        case 1:
            {
                oPdfDoc.AddFullICAOATC_CharLabel("0", 2.0f, 4.86f);
                oPdfDoc.AddFullICAOATC_CharLabel(sATCNum, 2.5f, 4.86f);
                break;
            }

        case 2:
            {
                oPdfDoc.AddFullICAOATC_CharLabel(Strings.Left(sATCNum, 1), 2.0f, 4.86f);
                oPdfDoc.AddFullICAOATC_CharLabel(Strings.Right(sATCNum, 1), 2.5f, 4.86f);
                break;
            }

        case 0:
            {
                break;
            }
    }

    float fWritePosiX;
    // Type of aircraft, one char per box
    if (Strings.Len(sTOA) > 0)
    {
        // Four boxes for the aircraft type; longer type codes are cut to four characters.
        fWritePosiX = 3.9f;
        oPdfDoc.AddFullICAOATC_CharLabel(Strings.Left(sTOA, 1), fWritePosiX, 4.86f);
        oPdfDoc.AddFullICAOATC_CharLabel(Strings.Mid(sTOA, 2, 1), fWritePosiX + 0.5f, 4.86f);
        oPdfDoc.AddFullICAOATC_CharLabel(Strings.Mid(sTOA, 3, 1), fWritePosiX + 1.0f, 4.86f);
        oPdfDoc.AddFullICAOATC_CharLabel(Strings.Mid(sTOA, 4, 1), fWritePosiX + 1.5f, 4.86f);
    }
    // Wake turbulence category
    if (Strings.Len(sATCWake) > 0)
    {
        fWritePosiX = 7.7f;
        oPdfDoc.AddFullICAOATC_CharLabel(sATCWake, fWritePosiX, 4.86f);
    }

    // Equipment and SSR, font size reduced for longer text
    float fEquipFontSz = 11.0f;
    // Equipment and SSR share one label as "equipment/SSR", and SSR is written only when equipment
    // is present.
    bool boEquipTooLong = false;
    if (Strings.Len(sATCEqui) > 0)
    {
        fWritePosiX = 9.95f;
        sATCEqui = sATCEqui + "/";
        if (Strings.Len(sATCSSR) > 0)
        {
            sATCEqui = sATCEqui + sATCSSR;
        }

        int iTotLenOfEquipAndSSRStrings = sATCEqui.Length;
        // Up to 33 characters use 11 pt, 34 to 36 use 10 pt and 37 to 40 use 9 pt. Over 40 shows a
        // red insufficient-space message instead.
        if (iTotLenOfEquipAndSSRStrings > 33)
        {
            if (iTotLenOfEquipAndSSRStrings < 37)
            {
                fEquipFontSz = 10.0f;
            }

            else if (iTotLenOfEquipAndSSRStrings < 41)
            {
                fEquipFontSz = 9.0f;
            }

            else if (iTotLenOfEquipAndSSRStrings > 40)
            {
                boEquipTooLong = true;
            }
        }

        if (boEquipTooLong)
        {
            string sTmpMsg = string.Format(SELNOTIX.My.Resources.TextResources.FltInfoPdf_InsufficientSpace_Message_Equipment, Environment.NewLine);
            oPdfDoc.AddFullICAOATC_TextLabel(sTmpMsg, fWritePosiX, 4.86f, 42.0f, ceTe.DynamicPDF.Font.CourierBold, 11.0f, ceTe.DynamicPDF.CmykColor.Red);
        }

        else
        {
            oPdfDoc.AddFullICAOATC_TextLabel(sATCEqui, fWritePosiX, 4.86f, 11.0f, ceTe.DynamicPDF.Font.CourierBold, fEquipFontSz, ceTe.DynamicPDF.CmykColor.Black);
        }
    }

    boEquipTooLong = false;

    // Departure aerodrome
    if (Strings.Len(sATCDep) > 0)
    {
        oPdfDoc.AddFullICAOATC_CharLabel(Strings.Left(sATCDep, 1), 3.5f, 5.86f);
        oPdfDoc.AddFullICAOATC_CharLabel(Strings.Mid(sATCDep, 2, 1), 4.0f, 5.86f);
        oPdfDoc.AddFullICAOATC_CharLabel(Strings.Mid(sATCDep, 3, 1), 4.5f, 5.86f);
        oPdfDoc.AddFullICAOATC_CharLabel(Strings.Mid(sATCDep, 4, 1), 5.0f, 5.86f);
    }

    // Departure time
    if (Strings.Len(sATCTime) > 0)
    {
        oPdfDoc.AddFullICAOATC_CharLabel(Strings.Left(sATCTime, 1), 8.0f, 5.86f);
        oPdfDoc.AddFullICAOATC_CharLabel(Strings.Mid(sATCTime, 2, 1), 8.5f, 5.86f);
        oPdfDoc.AddFullICAOATC_CharLabel(Strings.Mid(sATCTime, 3, 1), 9f, 5.86f);
        oPdfDoc.AddFullICAOATC_CharLabel(Strings.Mid(sATCTime, 4, 1), 9.5f, 5.86f);
    }
    // Speed
    if (Strings.Len(sATCSpeed) > 0)
    {
        oPdfDoc.AddFullICAOATC_CharLabel(Strings.Left(sATCSpeed, 1), 2.0f, 6.86f);
        oPdfDoc.AddFullICAOATC_CharLabel(Strings.Mid(sATCSpeed, 2, 1), 2.5f, 6.86f);
        oPdfDoc.AddFullICAOATC_CharLabel(Strings.Mid(sATCSpeed, 3, 1), 3.0f, 6.86f);
        oPdfDoc.AddFullICAOATC_CharLabel(Strings.Mid(sATCSpeed, 4, 1), 3.5f, 6.86f);
        oPdfDoc.AddFullICAOATC_CharLabel(Strings.Mid(sATCSpeed, 5, 1), 4.0f, 6.86f);
    }
    // Level
    if (Strings.Len(sATCFL) > 0)
    {
        oPdfDoc.AddFullICAOATC_CharLabel(Strings.Left(sATCFL, 1), 5.0f, 6.86f);
        oPdfDoc.AddFullICAOATC_CharLabel(Strings.Mid(sATCFL, 2, 1), 5.5f, 6.86f);
        oPdfDoc.AddFullICAOATC_CharLabel(Strings.Mid(sATCFL, 3, 1), 6f, 6.86f);
        oPdfDoc.AddFullICAOATC_CharLabel(Strings.Mid(sATCFL, 4, 1), 6.5f, 6.86f);
        oPdfDoc.AddFullICAOATC_CharLabel(Strings.Mid(sATCFL, 5, 1), 7f, 6.86f);
    }
    // Route
    double iOptimRouteTextAreaFont = 9.0d;
    double yRouteTextArea = 6.9d;
    var xRouteTextArea = 11.6f;
    // The first route line starts to the right of the level boxes. The returned string is the
    // remainder, which each following line continues.
    string oTmpStr = oPdfDoc.AddFullICAOATC_TextArea(sATCRoute, 8.0f, (float)yRouteTextArea, xRouteTextArea, (float)iOptimRouteTextAreaFont);
    int iRouteTextIndent = 0;
    // Five continuation lines follow at y 7.4, 7.9, 8.4, 8.9 and 9.4, each moved 0.5 lower by
    // AddHalfLineHeight.
    for (iRouteTextIndent = 0; iRouteTextIndent <= 4; iRouteTextIndent++) // we might need to add more lines, continuing the route
    {
        yRouteTextArea = AddHalfLineHeight(yRouteTextArea); // advance to next line
        oTmpStr = oPdfDoc.AddFullICAOATC_TextArea(oTmpStr, 1.5f, (float)yRouteTextArea, 18.1f, (float)iOptimRouteTextAreaFont);
    }

    yRouteTextArea = AddHalfLineHeight(yRouteTextArea); // advance to next line
    // The last route line, at y 9.9, is narrower. If more than 86 characters remain, the red
    // insufficient-space message replaces it.
    if (oTmpStr.Length <= 86)
    {
        oPdfDoc.AddFullICAOATC_TextArea(oTmpStr, 1.5f, (float)yRouteTextArea, 16.4f, (float)iOptimRouteTextAreaFont);
    }

    else
    {
        oPdfDoc.AddFullICAOATC_TextLabel(SELNOTIX.My.Resources.TextResources.FltInfoPdf_InsufficientSpace_Message, 1.5f, (float)yRouteTextArea, 16.4f, ceTe.DynamicPDF.Font.HelveticaBold, (float)iOptimRouteTextAreaFont, ceTe.DynamicPDF.CmykColor.Red);
    }

    // Destination APT
    if (Strings.Len(sATCDest) > 0)
    {
        oPdfDoc.AddFullICAOATC_CharLabel(Strings.Left(sATCDest, 1), 3.5f, 11.16f);
        oPdfDoc.AddFullICAOATC_CharLabel(Strings.Mid(sATCDest, 2, 1), 4.0f, 11.16f);
        oPdfDoc.AddFullICAOATC_CharLabel(Strings.Mid(sATCDest, 3, 1), 4.5f, 11.16f);
        oPdfDoc.AddFullICAOATC_CharLabel(Strings.Mid(sATCDest, 4, 1), 5.0f, 11.16f);
    }
    // Destination APT - EET
    if (Strings.Len(sATCEET) > 0)
    {
        oPdfDoc.AddFullICAOATC_CharLabel(Strings.Left(sATCEET, 1), 8.0f, 11.16f);
        oPdfDoc.AddFullICAOATC_CharLabel(Strings.Mid(sATCEET, 2, 1), 8.5f, 11.16f);
        oPdfDoc.AddFullICAOATC_CharLabel(Strings.Mid(sATCEET, 3, 1), 9f, 11.16f);
        oPdfDoc.AddFullICAOATC_CharLabel(Strings.Mid(sATCEET, 4, 1), 9.5f, 11.16f);
    }
    // Destination APT -  Alternate APT no. 1
    if (Strings.Len(sATCAlt1) > 0)
    {
        oPdfDoc.AddFullICAOATC_CharLabel(Strings.Left(sATCAlt1, 1), 12.0f, 11.16f);
        oPdfDoc.AddFullICAOATC_CharLabel(Strings.Mid(sATCAlt1, 2, 1), 12.5f, 11.16f);
        oPdfDoc.AddFullICAOATC_CharLabel(Strings.Mid(sATCAlt1, 3, 1), 13.0f, 11.16f);
        oPdfDoc.AddFullICAOATC_CharLabel(Strings.Mid(sATCAlt1, 4, 1), 13.5f, 11.16f);
    }
    // Destination APT -  Alternate APT no. 2
    if (Strings.Len(sATCAlt2) > 0)
    {
        oPdfDoc.AddFullICAOATC_CharLabel(Strings.Left(sATCAlt2, 1), 16.01f, 11.16f);
        oPdfDoc.AddFullICAOATC_CharLabel(Strings.Mid(sATCAlt2, 2, 1), 16.51f, 11.16f);
        oPdfDoc.AddFullICAOATC_CharLabel(Strings.Mid(sATCAlt2, 3, 1), 17.01f, 11.16f);
        oPdfDoc.AddFullICAOATC_CharLabel(Strings.Mid(sATCAlt2, 4, 1), 17.51f, 11.16f);
    }

    // other information
    yRouteTextArea = 12.23d;
    var iOptimRemarksTextAreaFont = 9.0f;
    // Other information starts at y 12.23 and continues on four lines down to 14.23. The final
    // line at 14.73 has the same 86-character limit.
    oTmpStr = oPdfDoc.AddFullICAOATC_TextArea(sATCInfo, 1.99f, (float)yRouteTextArea, 17.6f, iOptimRemarksTextAreaFont);
    int Indent;
    {
        for (Indent = 0; Indent <= 3; Indent++) // we might need to add more lines, continuing the text
        {
            yRouteTextArea = AddHalfLineHeight(yRouteTextArea); // advance to next line
            oTmpStr = oPdfDoc.AddFullICAOATC_TextArea(oTmpStr, 1.5f, (float)yRouteTextArea, 18.1f, iOptimRemarksTextAreaFont);
        }
    }
    yRouteTextArea = AddHalfLineHeight(yRouteTextArea); // advance to next line
    if (oTmpStr.Length <= 86)
    {
        oPdfDoc.AddFullICAOATC_TextArea(oTmpStr, 1.5f, (float)yRouteTextArea, 16.4f, iOptimRemarksTextAreaFont);
    }

    else
    {
        oPdfDoc.AddFullICAOATC_TextLabel(SELNOTIX.My.Resources.TextResources.FltInfoPdf_InsufficientSpace_Message, 1.5f, (float)yRouteTextArea, 16.4f, ceTe.DynamicPDF.Font.HelveticaBold, iOptimRemarksTextAreaFont, ceTe.DynamicPDF.CmykColor.Red);
    }

    // endurance
    if (Strings.Len(sATCEndu) > 0)
    {
        oPdfDoc.AddFullICAOATC_CharLabel(Strings.Left(sATCEndu, 1), 3.5f, 16.37f);
        oPdfDoc.AddFullICAOATC_CharLabel(Strings.Mid(sATCEndu, 2, 1), 4.0f, 16.37f);
        oPdfDoc.AddFullICAOATC_CharLabel(Strings.Mid(sATCEndu, 3, 1), 4.5f, 16.37f);
        oPdfDoc.AddFullICAOATC_CharLabel(Strings.Mid(sATCEndu, 4, 1), 5.0f, 16.37f);
    }
    // Persons on board, zero padded to three digits
    switch (Strings.Len(sATCPers))
    {
        // Persons fill three boxes with leading zeros, so "7" is drawn as 0 0 7; longer values are
        // not drawn.
        case 1:
            {
                oPdfDoc.AddFullICAOATC_CharLabel("0", 8.0f, 16.37f);
                oPdfDoc.AddFullICAOATC_CharLabel("0", 8.5f, 16.37f);
                oPdfDoc.AddFullICAOATC_CharLabel(sATCPers, 9.0f, 16.37f);
                break;
            }

        case 2:
            {
                oPdfDoc.AddFullICAOATC_CharLabel("0", 8.0f, 16.37f);
                oPdfDoc.AddFullICAOATC_CharLabel(Strings.Left(sATCPers, 1), 8.5f, 16.37f);
                oPdfDoc.AddFullICAOATC_CharLabel(Strings.Right(sATCPers, 1), 9.0f, 16.37f);
                break;
            }

        case 3:
            {
                oPdfDoc.AddFullICAOATC_CharLabel(Strings.Left(sATCPers, 1), 8.0f, 16.37f);
                oPdfDoc.AddFullICAOATC_CharLabel(Strings.Mid(sATCPers, 2, 1), 8.5f, 16.37f);
                oPdfDoc.AddFullICAOATC_CharLabel(Strings.Right(sATCPers, 1), 9.0f, 16.37f);
                break;
            }

        case 0:
            {
                break;
            }
    }

    // Radio equipment: cross out the boxes of equipment not carried
    if (Strings.InStr(sATCRadi, "U", Microsoft.VisualBasic.CompareMethod.Binary) <= 0)
    {
        // A box is crossed out when its letter is absent, so an empty code crosses out all three.
        oPdfDoc.CrossOutBox(15.01f, 16.29f); // UHF
    }

    if (Strings.InStr(sATCRadi, "V", Microsoft.VisualBasic.CompareMethod.Binary) <= 0)
    {
        oPdfDoc.CrossOutBox(16.51f, 16.29f); // VHF
    }

    if (Strings.InStr(sATCRadi, "E", Microsoft.VisualBasic.CompareMethod.Binary) <= 0)
    {
        oPdfDoc.CrossOutBox(18f, 16.29f); // ELT
    }

    // Survival equipment CROSS OUT signs
    bool boMarkAsSurveillanceEquip = false;
    if (!string.IsNullOrEmpty(sATCSurv))
    {
        if (Strings.InStr(sATCSurv, "P", Microsoft.VisualBasic.CompareMethod.Binary) > 0)
        {
            boMarkAsSurveillanceEquip = true;
        }

        if (Strings.InStr(sATCSurv, "D", Microsoft.VisualBasic.CompareMethod.Binary) > 0)
        {
            boMarkAsSurveillanceEquip = true;
        }

        if (Strings.InStr(sATCSurv, "M", Microsoft.VisualBasic.CompareMethod.Binary) > 0)
        {
            boMarkAsSurveillanceEquip = true;
        }

        if (Strings.InStr(sATCSurv, "J", Microsoft.VisualBasic.CompareMethod.Binary) > 0)
        {
            boMarkAsSurveillanceEquip = true;
        }
    }

    // With none of P, D, M or J present, the whole survival group is crossed as well as each
    // individual box.
    if (!boMarkAsSurveillanceEquip)
    {
        // none provided, CROSS OUT the whole group
        oPdfDoc.CrossOutBox(3.51f, 17.68f); // all
    }

    // Each survival box is crossed separately when its letter is missing.
    if (Strings.InStr(sATCSurv, "P", Microsoft.VisualBasic.CompareMethod.Binary) <= 0)
    {
        oPdfDoc.CrossOutBox(5f, 17.68f);
    }

    if (Strings.InStr(sATCSurv, "D", Microsoft.VisualBasic.CompareMethod.Binary) <= 0)
    {
        oPdfDoc.CrossOutBox(6.51f, 17.68f);
    }

    if (Strings.InStr(sATCSurv, "M", Microsoft.VisualBasic.CompareMethod.Binary) <= 0)
    {
        oPdfDoc.CrossOutBox(8f, 17.68f);
    }

    if (Strings.InStr(sATCSurv, "J", Microsoft.VisualBasic.CompareMethod.Binary) <= 0)
    {
        oPdfDoc.CrossOutBox(9.51f, 17.68f);
    }

    // Jackets CROSS OUT signs
    bool boMarkAsJacket = false;
    if (!string.IsNullOrEmpty(sATCJack))
    {
        if (Strings.InStr(sATCJack, "L", Microsoft.VisualBasic.CompareMethod.Binary) > 0)
        {
            boMarkAsJacket = true;
        }

        if (Strings.InStr(sATCJack, "F", Microsoft.VisualBasic.CompareMethod.Binary) > 0)
        {
            boMarkAsJacket = true;
        }

        if (Strings.InStr(sATCJack, "U", Microsoft.VisualBasic.CompareMethod.Binary) > 0)
        {
            boMarkAsJacket = true;
        }

        if (Strings.InStr(sATCJack, "V", Microsoft.VisualBasic.CompareMethod.Binary) > 0)
        {
            boMarkAsJacket = true;
        }

        if (Strings.InStr(sATCJack, "J", Microsoft.VisualBasic.CompareMethod.Binary) > 0)
        {
            boMarkAsJacket = true;
        }
    }

    // Letter J counts as carrying jackets but has no box of its own; only L, F, U and V are
    // crossed individually.
    if (!boMarkAsJacket)
    {
        // didn't provide any Jacket equipment, CROSS OUT all Jacket equipment
        oPdfDoc.CrossOutBox(12.0f, 17.68f); // all
    }

    if (Strings.InStr(sATCJack, "L", Microsoft.VisualBasic.CompareMethod.Binary) <= 0)
    {
        oPdfDoc.CrossOutBox(13.5f, 17.68f);
    }

    if (Strings.InStr(sATCJack, "F", Microsoft.VisualBasic.CompareMethod.Binary) <= 0)
    {
        oPdfDoc.CrossOutBox(15.01f, 17.68f);
    }

    if (Strings.InStr(sATCJack, "U", Microsoft.VisualBasic.CompareMethod.Binary) <= 0)
    {
        oPdfDoc.CrossOutBox(16.5f, 17.68f);
    }

    if (Strings.InStr(sATCJack, "V", Microsoft.VisualBasic.CompareMethod.Binary) <= 0)
    {
        oPdfDoc.CrossOutBox(18.01f, 17.68f);
    }

    // Dinghies 
    bool boNoLifeBoat = false;
    // Same dinghy rules as GetShortATCText, drawn into two boxes. A value of three or more
    // characters draws nothing but still counts as carrying dinghies.
    switch (Strings.Len(Strings.Trim(sATCDing)))
    {

        // no dinghies
        case 0:
            {
                boNoLifeBoat = true;
                break;
            }

        case 1:
            {
                if (sATCDing != "0")
                {
                    // a single digit number of dinghies is zero padded
                    oPdfDoc.AddFullICAOATC_CharLabel("0", 3.5f, 19.12f);
                    oPdfDoc.AddFullICAOATC_CharLabel(sATCDing, 4.0f, 19.12f);
                }

                else
                {
                    boNoLifeBoat = true;
                }

                break;
            }

        case 2:
            {
                if (sATCDing != "00")
                {
                    oPdfDoc.AddFullICAOATC_CharLabel(Strings.Left(sATCDing, 1), 3.5f, 19.12f);
                    oPdfDoc.AddFullICAOATC_CharLabel(Strings.Right(sATCDing, 1), 4.0f, 19.12f);
                }

                else
                {
                    boNoLifeBoat = true;
                }

                break;
            }
    }

    // No dinghies crosses out the dinghy section.
    if (boNoLifeBoat)
    {
        oPdfDoc.CrossOutBox(2.51f, 19.06f);
    }

    if (!boNoLifeBoat)
    {
        // Dinghy capacity, zero padded to three digits
        switch (Strings.Len(sATCCap))
        {
            // Capacity is padded to three boxes only when dinghies are carried; longer values are
            // not drawn.
            case 0:
                {
                    break;
                }

            case 1:
                {
                    oPdfDoc.AddFullICAOATC_CharLabel("0", 5.05f, 19.12f);
                    oPdfDoc.AddFullICAOATC_CharLabel("0", 5.55f, 19.12f);
                    oPdfDoc.AddFullICAOATC_CharLabel(sATCCap, 6.05f, 19.12f);
                    break;
                }

            case 2:
                {
                    oPdfDoc.AddFullICAOATC_CharLabel("0", 5.05f, 19.12f);
                    oPdfDoc.AddFullICAOATC_CharLabel(Strings.Left(sATCCap, 1), 5.55f, 19.12f);
                    oPdfDoc.AddFullICAOATC_CharLabel(Strings.Right(sATCCap, 1), 6.05f, 19.12f);
                    break;
                }

            case 3:
                {
                    oPdfDoc.AddFullICAOATC_CharLabel(Strings.Left(sATCCap, 1), 5.05f, 19.12f);
                    oPdfDoc.AddFullICAOATC_CharLabel(Strings.Mid(sATCCap, 2, 1), 5.55f, 19.12f);
                    oPdfDoc.AddFullICAOATC_CharLabel(Strings.Right(sATCCap, 1), 6.05f, 19.12f);
                    break;
                }
        }
    }

    // Dinghy cover
    if (!(sATCCover == "C" & !boNoLifeBoat))
    {
        // The cover box is crossed unless the cover code is C and dinghies are carried.
        oPdfDoc.CrossOutBox(7f, 19.04f);
    }

    // Dinghy colour
    if (!boNoLifeBoat && Strings.Len(sATCColo) > 0)
    {
        // Colour text is cut to 18 characters for its line.
        oPdfDoc.AddFullICAOATC_TextLabel(Strings.Left(sATCColo, 18), 8.0f, 19.12f, 11.0f, ceTe.DynamicPDF.Font.CourierBold, 11.0f, ceTe.DynamicPDF.CmykColor.Black);
    }

    // Aircraft colour and markings
    if (Strings.Len(sATCAcco) > 0)
    {
        // Aircraft colour and markings are cut to 68 characters.
        oPdfDoc.AddFullICAOATC_TextLabel(Strings.Left(sATCAcco, 68), 3.5f, 20.12f, 11.0f, ceTe.DynamicPDF.Font.CourierBold, 11.0f, ceTe.DynamicPDF.CmykColor.Black);
    }

    // Remarks
    if (Strings.Len(sATCRem) > 0)
    {
        // A remark of "0" counts as none and crosses out the remarks box; other remarks are cut to
        // 61 characters.
        if (sATCRem != "0")
        {
            oPdfDoc.AddFullICAOATC_TextLabel(Strings.Left(sATCRem, 61), 3.5f, 21.12f, 11.0f, ceTe.DynamicPDF.Font.CourierBold, 11.0f, ceTe.DynamicPDF.CmykColor.Black);
        }

        else
        {
            // Cross out if no remarks
            oPdfDoc.CrossOutBox(2.5f, 21.05f);
        }
    }
    else
    {
        // Cross out if no remarks
        oPdfDoc.CrossOutBox(2.5f, 21.05f);
    }

    // Pilot in command
    if (Strings.Len(sATCPIC) > 0)
    {
        oPdfDoc.AddFullICAOATC_TextLabel(sATCPIC, 3.5f, 22.12f, 11.0f, ceTe.DynamicPDF.Font.CourierBold, 11.0f, ceTe.DynamicPDF.CmykColor.Black);
    }

    // Add bookmark
    if (g_sBookmark.Length > 0)
    {
        // Caption is Full ATC, with a Roman group index when one is set.
        string sBookmarkcaption = "Full ATC";
        if (!string.IsNullOrEmpty(g_sFlightGroupBookmarkIndex))
        {
            // we need to convert arabic to roman numerals
            sBookmarkcaption = sBookmarkcaption + " (" + ArabicToRomanFlightRelevanceRef(g_sFlightGroupBookmarkIndex) + ")";
        }

        oPdfDoc.AddBookmark(sBookmarkcaption, false);
    }
}

private double AddHalfLineHeight(double positionY)
{
    // Moves down half a unit, so 6.9 becomes 7.4, in the same units as every form position.
    return positionY + 0.5d;
}

#endregion  Subroutines which are shared by both ATC outputs


//***********************************
//*********  FULL ATC CAA    ********
//***********************************

#region  Subroutines that apply to full ATC CAA PDF form

#endregion  Subroutines that apply to full ATC CAA PDF form


//***********************************
//********  FULL ATC FAA   **********
//***********************************

#region  Subroutines that apply to short ATC FAA form

protected void CreateFullATCFormFAAPdfDoc()
{
    // ---------------------------------------------------
    // Uses the same FPL data model as the standard 
    // ATC Full form, but output is on the FAA flight plan form
    // ---------------------------------------------------
    string sATCID;
    string sATCRule;
    string sTOA;
    string sATCDep;
    string sATCTime;
    string sATCSpeed;
    string sATCFL;
    string sATCRoute = null;
    string sATCDest;
    string sATCEET;
    string sATCAlt1;
    string sATCAlt2;
    string sATCInfo;
    string sATCEndu;
    string sATCPers;
    string sATCColo;
    string sATCAcco;
    string sATCRem;
    string sATCPIC;
    string sATCFAAEquip;
    string sATCPICPhone;
    // Fills the FAA flight plan form from the first row, using the same columns as the ICAO form
    // plus ATCFAAEquip and ATCPICPhone. Blocks that would overflow show a red error label, or are
    // left empty, instead of the text.
    var oRow = g_dtFlightsData.Rows[0];
    sATCID = oRow["ATCID"].ToString();
    sATCRule = oRow["ATCRule"].ToString();
    oRow["ATCType"].ToString(); // ignored, but FPL data model
    oRow["ATCNum"].ToString(); // ignored
    sTOA = oRow["TOA"].ToString();
    oRow["ATCWake"].ToString(); // ignored
    oRow["ATCEqui"].ToString(); // ignored
    oRow["ATCSSR"].ToString(); // ignored
    sATCDep = oRow["ATCDep"].ToString();
    sATCTime = oRow["ATCTime"].ToString();
    sATCSpeed = oRow["ATCSpeed"].ToString();
    sATCFL = oRow["ATCFL"].ToString();
    sATCRoute = oRow["ATCRoute"].ToString();
    sATCRoute = Strings.Trim(sATCRoute);
    sATCRoute = Strings.Replace(sATCRoute, "\r", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
    sATCRoute = Strings.Replace(sATCRoute, "\n", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
    sATCDest = oRow["ATCDest"].ToString();
    sATCEET = oRow["ATCEET"].ToString();
    sATCAlt1 = oRow["ATCAlt1"].ToString();
    sATCAlt2 = oRow["ATCAlt2"].ToString();
    sATCInfo = oRow["ATCInfo"].ToString();
    sATCEndu = oRow["ATCEndu"].ToString();
    sATCPers = oRow["ATCPers"].ToString();
    string sATCRadi = Strings.UCase(oRow["ATCRadi"].ToString());
    string sATCSurv = Strings.UCase(oRow["ATCSurv"].ToString());
    string sATCJack = Strings.UCase(oRow["ATCJack"].ToString());
    string sATCDing = oRow["ATCDing"].ToString();
    string sATCCap = oRow["ATCCap"].ToString();
    string sATCCover = Strings.UCase(oRow["ATCCover"].ToString());
    sATCColo = oRow["ATCColo"].ToString();
    sATCAcco = oRow["ATCAcco"].ToString();
    sATCRem = Strings.Trim(oRow["ATCRem"].ToString());
    sATCPIC = oRow["ATCPIC"].ToString(); // on the FAA form this is the pilot's name, followed by the telephone number
    sATCFAAEquip = oRow["ATCFAAEquip"].ToString();
    sATCPICPhone = oRow["ATCPICPhone"].ToString();
    var oPdfDoc = g_oFlightInfoDoc;
    // The template is always FullFAAATCForm_PDF_FileName in the application base directory; the
    // row's PDFTemplate columns are not consulted.
    oPdfDoc.AddPageFromExistingPDFFile(ProjectFileGetFullPath(SELNOTIX.My.MySettingsProperty.Settings.FullFAAATCForm_PDF_FileName, ""), 1);

    // Checkbox - Flying rules: DVFR / IFR / VFR
    if (Strings.Len(sATCRule) > 0)
    {
        switch (Strings.UCase(sATCRule)) // We need standard FPL char codes passed in
        {
            case "V":
            case "Z":
            case "Y":
                {
                    // Visual flight rules (VFR) or flight rules combining VFR and IFR
                    oPdfDoc.AddFullFAAATC_CheckMark("VFR");
                    break;
                }

            case "I":
                {
                    // Instrument flight rules (IFR)
                    oPdfDoc.AddFullFAAATC_CheckMark("IFR");
                    break;
                }

            case "D":
                {
                    // Defense VFR
                    oPdfDoc.AddFullFAAATC_CheckMark("DVFR");
                    break;
                }
        }
    }

    // Aircraft Ident
    if (Strings.Len(sATCID) > 0)
    {
        oPdfDoc.AddFullFAAATC_TextArea(sATCID, 2.7160494f, 3.633157f, 2.2f, 1.0f);
    }
    // Aircraft type / special equipment
    string sADJEquipAndPICTel = "";
    // Type and equipment combine as "type/equipment", so AB12 and G give "AB12/G". With no type,
    // only the equipment is written.
    if (Strings.Len(sTOA) > 0)
    {
        sADJEquipAndPICTel = sTOA + "/";
    }

    if (Strings.Len(sATCFAAEquip) > 0)
    {
        sADJEquipAndPICTel = sADJEquipAndPICTel + sATCFAAEquip;
    }

    if (Strings.Len(sADJEquipAndPICTel) > 0)
    {
        // More than 22 characters shows a red error label in place of the text.
        if (Strings.Len(sADJEquipAndPICTel) <= 22)
        {
            oPdfDoc.AddFullFAAATC_TextArea(sADJEquipAndPICTel, 5.3615522f, 3.633157f, 2.7f, 1.0f);
        }

        else
        {
            oPdfDoc.AddFullICAOATC_TextLabel("ERROR: Not room for text.", 5.3968253f, 3.633157f, 11.0f, ceTe.DynamicPDF.Font.HelveticaBold, 11f, ceTe.DynamicPDF.CmykColor.Red);
        }
    }
    // Block: True airspeed
    if (Strings.Len(sATCSpeed) > 0)
    {
        // Drops a leading N, then removes leading zeros while at least one character remains:
        // "N0450" becomes "450" and "N0000" becomes "0".
        if (Strings.Left(Strings.UCase(sATCSpeed), 1) == "N")
        {
            sATCSpeed = Strings.Mid(sATCSpeed, 2);
        }

        while (Strings.Left(Strings.UCase(sATCSpeed), 1) == "0" & Strings.Len(sATCSpeed) > 1)
            sATCSpeed = Strings.Mid(sATCSpeed, 2);
        oPdfDoc.AddFullFAAATC_TextArea(sATCSpeed, 8.289242f, 3.633157f, 1.45f, 0.8f);
    }
    // Block: Departure point
    if (Strings.Len(sATCDep) > 0)
    {
        oPdfDoc.AddFullFAAATC_TextArea(sATCDep, 10.1587305f, 3.633157f, 1.45f, 0.8f);
    }

    // Block: Proposed departure time
    if (Strings.Len(sATCTime) > 0)
    {
        oPdfDoc.AddFullFAAATC_TextArea(sATCTime, 13.897707f, 3.9506173f, 1.6f, 0.8f);
    }

    // Block: Cruising altitude
    if (Strings.Len(sATCFL) > 0)
    {
        oPdfDoc.AddFullFAAATC_TextArea(sATCFL, 17.777779f, 3.633157f, 1.75f, 0.8f);
    }

    // Block: Route of flight
    const int iMaxLenRouteTextAreaMain = 395;
    // Routes longer than 395 characters are not drawn; a red error label is drawn in their place.
    if (Strings.Len(sATCRoute) <= iMaxLenRouteTextAreaMain)
    {
        oPdfDoc.AddFullFAAATC_TextArea(sATCRoute, 1.1992946f, 5.0793653f, 18.5f, 2.7f);
    }

    else
    {
        oPdfDoc.AddFullICAOATC_TextLabel("ERROR: Not room for text.", 8.0f, 9.3f, 11.0f, ceTe.DynamicPDF.Font.HelveticaBold, 11f, ceTe.DynamicPDF.CmykColor.Red);
    }

    // Block: Destination
    if (Strings.Len(sATCDest) > 0)
    {
        oPdfDoc.AddFullFAAATC_TextArea(sATCDest, 1.3051146f, 8.253968f, 1.6f, 3.3f);
    }

    // Block: Estimated time en route, hours and minutes
    switch (Strings.Len(sATCEET))
    {
        // Two characters fill only the minutes box. Four characters split into hours and minutes,
        // so "0130" gives 01 and 30. Other lengths draw nothing.
        case 2:
            {
                oPdfDoc.AddFullFAAATC_TextArea(Strings.Right(sATCEET, 2), 6.984127f, 8.430335f, 1f, 1.35f);
                break;
            }

        case 4:
            {
                oPdfDoc.AddFullFAAATC_TextArea(Strings.Left(sATCEET, 2), 5.4497356f, 8.430335f, 1f, 1.35f);
                oPdfDoc.AddFullFAAATC_TextArea(Strings.Right(sATCEET, 2), 6.984127f, 8.430335f, 1f, 1.35f);
                break;
            }
    }

    // Block: Remarks, other information followed by the remarks
    string sRemarksBlock = "";
    // Other information and remarks share one block, joined by a line break. Info may use up to
    // 144 characters. Remarks fit only if the info has at most 96 and both together at most 144.
    bool boCanFitRemarks = true;
    if (Strings.Len(sATCInfo) > 0)
    {
        if (Strings.Len(sATCInfo) <= 144)
        {
            sRemarksBlock = sATCInfo;
        }

        else
        {
            boCanFitRemarks = false;
        }
    }

    if (Strings.Len(sATCRem) > 0 & boCanFitRemarks)
    {
        // With 100 characters of info and any remark this test fails, and the whole block, not
        // just the remark, is replaced by the error label.
        if (Strings.Len(sATCInfo) <= 96 & Strings.Len(sATCInfo + sATCRem) <= 144)
        {
            if (Strings.Len(sRemarksBlock) > 0)
            {
                sRemarksBlock = sRemarksBlock + "\r\n";
            }

            sRemarksBlock = sRemarksBlock + sATCRem;
        }

        else
        {
            boCanFitRemarks = false;
        }
    }

    // now print 
    if (Strings.Len(sRemarksBlock) > 0)
    {
        if (boCanFitRemarks)
        {
            oPdfDoc.AddFullFAAATC_TextArea(sRemarksBlock, 8.465609f, 8.077601f, 11.25f, 1.6f);
        }

        else
        {
            oPdfDoc.AddFullICAOATC_TextLabel("ERROR: Not room for text.", 8.571428f, 8.077601f, 11.0f, ceTe.DynamicPDF.Font.HelveticaBold, 11f, ceTe.DynamicPDF.CmykColor.Red);
        }
    }
    // Block: Fuel on board, hours and minutes
    switch (Strings.Len(sATCEndu))
    {
        case 2:
            {
                oPdfDoc.AddFullFAAATC_TextArea(Strings.Right(sATCEndu, 2), 2.910053f, 10.511464f, 1f, 1.35f);
                break;
            }

        case 4:
            {
                oPdfDoc.AddFullFAAATC_TextArea(Strings.Left(sATCEndu, 2), 1.4638448f, 10.511464f, 1f, 1.35f);
                oPdfDoc.AddFullFAAATC_TextArea(Strings.Right(sATCEndu, 2), 2.910053f, 10.511464f, 1f, 1.35f);
                break;
            }
    }

    // Block: Alternate airports
    string sAlternates = "";
    // Alternates are joined with two spaces, or a single one is shown alone.
    if (Strings.Len(sATCAlt1) > 0)
    {
        sAlternates = sATCAlt1;
    }

    if (Strings.Len(sATCAlt2) > 0)
    {
        if (Strings.Len(sAlternates) > 0)
        {
            sAlternates = sAlternates + "  ";
        }

        sAlternates = sAlternates + sATCAlt2;
    }

    if (Strings.Len(sAlternates) > 0)
    {
        oPdfDoc.AddFullFAAATC_TextArea(sAlternates, 4.5149913f, 10.123457f, 3.5f, 1.35f);
    }

    // Block: Pilot's name and phone number
    string sBlock16PilotNameTel = "";
    bool boCanFitBlock16Name = true;
    // Name and phone are joined with a comma. If either step would pass 78 characters, the block
    // is not drawn at all.
    if (Strings.Len(sATCPIC) > 0)
    {
        if (Strings.Len(sATCPIC) <= 78)
        {
            sBlock16PilotNameTel = sATCPIC;
        }

        else
        {
            boCanFitBlock16Name = false;
        }
    }

    if (Strings.Len(sATCPICPhone) > 0 & boCanFitBlock16Name)
    {
        if (Strings.Len(sBlock16PilotNameTel + "," + sATCPICPhone) <= 78)
        {
            sBlock16PilotNameTel = sBlock16PilotNameTel + "," + sATCPICPhone;
        }

        else
        {
            boCanFitBlock16Name = false;
        }
    }
    // now print, on two lines if needed
    if (Strings.Len(sBlock16PilotNameTel) > 0)
    {
        if (boCanFitBlock16Name && Strings.Len(sBlock16PilotNameTel) <= 78)
        {
            // Up to 39 characters go on one line with height 1.0. Longer text is split at 39, so
            // 50 characters print as 39 and then 11 on two lines of height 0.5.
            if (Strings.Len(sBlock16PilotNameTel) <= 39)
            {
                oPdfDoc.AddFullFAAATC_TextArea(sBlock16PilotNameTel, 8.500882f, 10.05291f, 9.25f, 1.0f);
            }

            else
            {
                oPdfDoc.AddFullFAAATC_TextArea(Strings.Left(sBlock16PilotNameTel, 39), 8.500882f, 10.05291f, 9.25f, 0.5f);
                oPdfDoc.AddFullFAAATC_TextArea(Strings.Mid(sBlock16PilotNameTel, 40), 8.500882f, 10.440917f, 9.25f, 0.5f);
            }
        }
    }
    // Block: Number aboard
    if (Strings.Len(sATCPers) > 0)
    {
        oPdfDoc.AddFullFAAATC_TextArea(sATCPers, 17.883598f, 10.405643f, 1.65f, 1.15f);
    }
    // Block: Colour of aircraft
    if (Strings.Len(sATCAcco) > 0)
    {
        oPdfDoc.AddFullFAAATC_TextArea(sATCAcco, 1.1992946f, 12.204585f, 4.25f, 1.4f);
    }

    // Add bookmark
    if (g_sBookmark.Length > 0)
    {
        // Caption is Full ATC FAA Form, with a Roman group index when one is set.
        string sBookmarkcaption = "Full ATC FAA Form";
        if (!string.IsNullOrEmpty(g_sFlightGroupBookmarkIndex))
        {
            // we need to convert arabic to roman numerals
            sBookmarkcaption = sBookmarkcaption + " (" + ArabicToRomanFlightRelevanceRef(g_sFlightGroupBookmarkIndex) + ")";
        }

        oPdfDoc.AddBookmark(sBookmarkcaption, false);
    }
}

public void AdHocFlt_CreateDataTableRecord_ATC(Hashtable htAllParams)
{
    // Builds g_dtFlightsData as a single row from the hashtable, so the ATC form builders can read
    // it exactly like a database row. Each value is assigned by index right after its column is
    // added, so the index must equal the column's position. Inserting a column means shifting
    // every later index.
    g_dtFlightsData = new System.Data.DataTable();
    var dataTable = g_dtFlightsData;
    var oNewDataRow = dataTable.NewRow();
    var oColumn = new System.Data.DataColumn("ID", typeof(int));
    dataTable.Columns.Add(oColumn);
    // ID 1 and an empty FlightLogID are fixed values for an ad hoc flight.
    oNewDataRow[0] = 1;
    oColumn = new System.Data.DataColumn("FlightLogID", System.Type.GetType("System.String"));
    dataTable.Columns.Add(oColumn);
    oNewDataRow[1] = "";
    oColumn = new System.Data.DataColumn("PPSName", System.Type.GetType("System.String"));
    dataTable.Columns.Add(oColumn);
    // Required keys call ToString on the looked-up value, so a missing key throws
    // NullReferenceException.
    oNewDataRow[2] = htAllParams["sPPSName"].ToString();
    oColumn = new System.Data.DataColumn("DepApt", System.Type.GetType("System.String"));
    dataTable.Columns.Add(oColumn);
    oNewDataRow[3] = htAllParams["sDepAPT"].ToString();
    oColumn = new System.Data.DataColumn("DestApt", System.Type.GetType("System.String"));
    dataTable.Columns.Add(oColumn);
    oNewDataRow[4] = htAllParams["sDestAPT"].ToString();
    oColumn = new System.Data.DataColumn("SchTimeDep", System.Type.GetType("System.String"));
    dataTable.Columns.Add(oColumn);
    oNewDataRow[5] = htAllParams["sSTD"].ToString();
    oColumn = new System.Data.DataColumn("CurAlternApt", System.Type.GetType("System.String"));
    dataTable.Columns.Add(oColumn);
    oNewDataRow[6] = "";
    oColumn = new System.Data.DataColumn("CurFIR", System.Type.GetType("System.String"));
    dataTable.Columns.Add(oColumn);
    oNewDataRow[7] = "";
    oColumn = new System.Data.DataColumn("CurAdeqApt", System.Type.GetType("System.String"));
    dataTable.Columns.Add(oColumn);
    oNewDataRow[8] = "";
    oColumn = new System.Data.DataColumn("Crew", System.Type.GetType("System.String"));
    dataTable.Columns.Add(oColumn);
    oNewDataRow[9] = "";
    oColumn = new System.Data.DataColumn("MinFL", System.Type.GetType("System.String"));
    dataTable.Columns.Add(oColumn);
    oNewDataRow[10] = "";
    oColumn = new System.Data.DataColumn("MaxFL", System.Type.GetType("System.String"));
    dataTable.Columns.Add(oColumn);
    oNewDataRow[11] = "";
    oColumn = new System.Data.DataColumn("TOA", System.Type.GetType("System.String"));
    dataTable.Columns.Add(oColumn);
    oNewDataRow[12] = htAllParams["sTOA"].ToString();
    // Short ATC form fields
    oColumn = new System.Data.DataColumn("ATCID", System.Type.GetType("System.String"));
    dataTable.Columns.Add(oColumn);
    oNewDataRow[13] = htAllParams["sATCID"].ToString();
    oColumn = new System.Data.DataColumn("ATCRule", System.Type.GetType("System.String"));
    dataTable.Columns.Add(oColumn);
    oNewDataRow[14] = htAllParams["sATCRule"].ToString();
    oColumn = new System.Data.DataColumn("ATCType", System.Type.GetType("System.String"));
    dataTable.Columns.Add(oColumn);
    oNewDataRow[15] = htAllParams["sATCType"].ToString();
    oColumn = new System.Data.DataColumn("ATCNum", System.Type.GetType("System.String"));
    dataTable.Columns.Add(oColumn);
    oNewDataRow[16] = htAllParams["sATCNum"].ToString();
    oColumn = new System.Data.DataColumn("ATCWake", System.Type.GetType("System.String"));
    dataTable.Columns.Add(oColumn);
    oNewDataRow[17] = htAllParams["sATCWake"].ToString();
    oColumn = new System.Data.DataColumn("ATCEqui", System.Type.GetType("System.String"));
    dataTable.Columns.Add(oColumn);
    oNewDataRow[18] = htAllParams["sATCEqui"].ToString();
    oColumn = new System.Data.DataColumn("ATCSSR", System.Type.GetType("System.String"));
    dataTable.Columns.Add(oColumn);
    oNewDataRow[19] = htAllParams["sATCSSR"].ToString();
    oColumn = new System.Data.DataColumn("ATCDep", System.Type.GetType("System.String"));
    dataTable.Columns.Add(oColumn);
    oNewDataRow[20] = htAllParams["sATCDep"].ToString();
    oColumn = new System.Data.DataColumn("ATCTime", System.Type.GetType("System.String"));
    dataTable.Columns.Add(oColumn);
    oNewDataRow[21] = htAllParams["sATCTime"].ToString();
    oColumn = new System.Data.DataColumn("ATCSpeed", System.Type.GetType("System.String"));
    dataTable.Columns.Add(oColumn);
    oNewDataRow[22] = htAllParams["sATCSpeed"].ToString();
    oColumn = new System.Data.DataColumn("ATCFL", System.Type.GetType("System.String"));
    dataTable.Columns.Add(oColumn);
    oNewDataRow[23] = htAllParams["sATCFL"].ToString();
    oColumn = new System.Data.DataColumn("ATCRoute", System.Type.GetType("System.String"));
    dataTable.Columns.Add(oColumn);
    oNewDataRow[24] = htAllParams["sATCRoute"].ToString();
    oColumn = new System.Data.DataColumn("ATCDest", System.Type.GetType("System.String"));
    dataTable.Columns.Add(oColumn);
    oNewDataRow[25] = htAllParams["sATCDest"].ToString();
    oColumn = new System.Data.DataColumn("ATCEET", System.Type.GetType("System.String"));
    dataTable.Columns.Add(oColumn);
    oNewDataRow[26] = htAllParams["sATCEET"].ToString();
    oColumn = new System.Data.DataColumn("ATCAlt1", System.Type.GetType("System.String"));
    dataTable.Columns.Add(oColumn);
    oNewDataRow[27] = htAllParams["sATCAlt1"].ToString();
    oColumn = new System.Data.DataColumn("ATCAlt2", System.Type.GetType("System.String"));
    dataTable.Columns.Add(oColumn);
    oNewDataRow[28] = htAllParams["sATCAlt2"].ToString();
    oColumn = new System.Data.DataColumn("ATCInfo", System.Type.GetType("System.String"));
    dataTable.Columns.Add(oColumn);
    oNewDataRow[29] = htAllParams["sATCInfo"].ToString();
    oColumn = new System.Data.DataColumn("ATCEndu", System.Type.GetType("System.String"));
    dataTable.Columns.Add(oColumn);
    oNewDataRow[30] = htAllParams["sATCEndu"].ToString();
    oColumn = new System.Data.DataColumn("ATCPers", System.Type.GetType("System.String"));
    dataTable.Columns.Add(oColumn);
    oNewDataRow[31] = htAllParams["sATCPers"].ToString();
    oColumn = new System.Data.DataColumn("ATCRadi", System.Type.GetType("System.String"));
    dataTable.Columns.Add(oColumn);
    oNewDataRow[32] = htAllParams["sATCRadi"].ToString();
    oColumn = new System.Data.DataColumn("ATCSurv", System.Type.GetType("System.String"));
    dataTable.Columns.Add(oColumn);
    oNewDataRow[33] = htAllParams["sATCSurv"].ToString();
    oColumn = new System.Data.DataColumn("ATCJack", System.Type.GetType("System.String"));
    dataTable.Columns.Add(oColumn);
    oNewDataRow[34] = htAllParams["sATCJack"].ToString();
    oColumn = new System.Data.DataColumn("ATCDing", System.Type.GetType("System.String"));
    dataTable.Columns.Add(oColumn);
    oNewDataRow[35] = htAllParams["sATCDing"].ToString();
    oColumn = new System.Data.DataColumn("ATCCap", System.Type.GetType("System.String"));
    dataTable.Columns.Add(oColumn);
    oNewDataRow[36] = htAllParams["sATCCap"].ToString();
    oColumn = new System.Data.DataColumn("ATCCover", System.Type.GetType("System.String"));
    dataTable.Columns.Add(oColumn);
    oNewDataRow[37] = htAllParams["sATCCover"].ToString();
    oColumn = new System.Data.DataColumn("ATCColo", System.Type.GetType("System.String"));
    dataTable.Columns.Add(oColumn);
    oNewDataRow[38] = htAllParams["sATCColo"].ToString();
    oColumn = new System.Data.DataColumn("ATCAcco", System.Type.GetType("System.String"));
    dataTable.Columns.Add(oColumn);
    oNewDataRow[39] = htAllParams["sATCAcco"].ToString();
    oColumn = new System.Data.DataColumn("ATCRem", System.Type.GetType("System.String"));
    dataTable.Columns.Add(oColumn);
    oNewDataRow[40] = htAllParams["sATCRem"].ToString();
    oColumn = new System.Data.DataColumn("ATCPIC", System.Type.GetType("System.String"));
    dataTable.Columns.Add(oColumn);
    oNewDataRow[41] = htAllParams["sATCPIC"].ToString();
    oColumn = new System.Data.DataColumn("PDFTemplate", System.Type.GetType("System.String"));
    dataTable.Columns.Add(oColumn);
    // These last four keys are optional: Conversions.ToString of a missing entry gives null, which
    // ?? turns into an empty string.
    oNewDataRow[42] = Conversions.ToString(htAllParams["sPdfTemplate"]) ?? "";
    oColumn = new System.Data.DataColumn("PDFTemplateFolder", System.Type.GetType("System.String"));
    dataTable.Columns.Add(oColumn);
    oNewDataRow[43] = Conversions.ToString(htAllParams["sPdfTemplateFolder"]) ?? "";
    // The FAA form also reads its equipment code and the pilot's telephone number.
    oColumn = new System.Data.DataColumn("ATCFAAEquip", System.Type.GetType("System.String"));
    dataTable.Columns.Add(oColumn);
    oNewDataRow[44] = Conversions.ToString(htAllParams["sATCFAAEquip"]) ?? "";
    oColumn = new System.Data.DataColumn("ATCPICPhone", System.Type.GetType("System.String"));
    dataTable.Columns.Add(oColumn);
    oNewDataRow[45] = Conversions.ToString(htAllParams["sATCPICPhone"]) ?? "";
    // AcceptChanges leaves the single row in the Unchanged state.
    dataTable.Rows.Add(oNewDataRow);
    dataTable.AcceptChanges();
}

#endregion  Subroutines that apply to short ATC FAA form

//***********************************
//********  DISPOSE THE MESS  *******
//***********************************

#region  Cleanup

protected virtual void Dispose(bool disposing)
{
    // Disposes only the DataSet and DataTable fields. The null checks cover g_dtFlightsData when
    // no rows were ever loaded.
    if (disposing)
    {
        g_dsAllIncludedNOTAMs?.Dispose();
        dtable?.Dispose();
        g_dtFlightsData?.Dispose();
    }
}

public void Dispose()
{
    // Do not change this code. Put cleanup code in Dispose(disposing As Boolean) above.
    Dispose(true);
    GC.SuppressFinalize(this);
}



#endregion

//************************************************
//********  MEMBER VARIABLES FOR WS2PDF  *********
//************************************************

#region  Member variables for PPS2 pdf creator websvc


private string g_sDocCreator;
/// <summary>
/// Creator, author and title are filled by ExtractDocProp from the leading properties block.
/// </summary>
private string g_sDocAuthor;
private string g_sDocTitle;
/// <summary>
/// Current source line and the 1-based position of the character being parsed.
/// </summary>
private string g_sSrcLn;
private int g_iSrcChrCtr;
/// <summary>
/// The current character as a one-character string. HandleGraphicsCode overwrites it with a space
/// to print padding.
/// </summary>
private string g_sRlvtChr;
/// <summary>
/// Printable characters seen on the current line, reset at each line end.
/// </summary>
private int g_iChrOnLn;
private string g_sSrcString = "";
/// <summary>
/// Source lines left after the properties header. Lines are only ever appended, never cleared.
/// </summary>
private ArrayList g_alSrcTxtLns = new ArrayList();
private string g_sCharType = "";

/// <summary>
/// Indicates that we have found an Esc char 
/// (Ascii char code 27) in the PPS text source and we are
/// are reading what follows to try to figure
/// out what the following code indicates
/// (e.g. boldface etc...)
/// </summary>
private bool g_boReadingCharFormatCode;
/// <summary>
/// True while the characters of an asterisk graphics code are being consumed.
/// </summary>
private bool g_boReadingGraphicsCode;
private int g_iGraphicsCodeCharPosi; // this is used to hold reading length for a graphics code at each posi, in order to count chars and detect the string end when len leads actual is read in reading chr by chr source code
/// <summary>
/// The Accumulating flags give the style of the run being collected. The AreaToAdd flags give the
/// style AddATextArea uses for the run being flushed.
/// </summary>
private bool g_bAccumulatingAreaBold;
private bool g_bAreaToAddBold;

private bool g_bAccumulatingAreaShaded;
private bool g_bAreaToAddShaded;
/// <summary>
/// Type, characters and flush copy of the pending run. The type is one of the two strings returned
/// by GetChrType.
/// </summary>
private string g_sAccumulatingAreaCharType;
private string g_sAccumulatingAreaChrs;
private string g_sStoredAreaChrs;

/// <summary>
/// Once true, HandleSrcLn stores every further line without looking for the document-properties
/// markers.
/// </summary>
private bool g_boSkipChkForServerPDFMakerDocProps;
/// <summary>
/// True from the document-properties start marker onwards, while lines are still checked for
/// markers.
/// </summary>
private bool g_boReadingDocProps;

#endregion Member variables for PPS2 pdf creator websvc
} // END OF CLASS
} // END OF NAMESPACE
