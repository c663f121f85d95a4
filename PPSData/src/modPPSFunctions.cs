/*
 * Declares the enums shared by the routing data code, such as the session mode stored in
 * StartData.StartUpMode and the distance method in StartData.DistCalcMethod.
 */
using PPSClasses;
using static SelnoTix.Legacy.clsSQLConnection;
using PPSData;
using PPSData.FastroutingData;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace PPSData
{
    public enum FastroutingMode
	{
		Normal,
		ShowAirway,
		ShowRoute,
		FastRoute,
		AR_Flex,
		PriceCalc,
		Fastdraw,
		Airway,
		Direct,
		BuildRoute
	}


	public enum RWYLoadMethod
	{
		/// <summary>
		/// Numbering starts at 1, so Serialized is 2 and Vista is 3; a default value of 0 matches
		/// no member.
		/// </summary>
		Binary = 1,
		Serialized,
		Vista
	}

	public enum FPLMessageType
	{
		FPL,
		DLA,
		CNL,
		CHG,
		ACK,
		REJ,
		SAM,
		SRM,
		RRP
	}


	public enum ETOPSType
	{
		ETOPSa = 0,
		ETOPSb,
		ETOPSc
	}


	public enum StoredRouteImportFields
	{
		Adep,
		Dest,
		Route,
		Flightlevel,
		RouteName,
		RouteType,
		RouteVariant,
		ValidFrom,
		ValidTo,
		Alt1,
		Alt1FL,
		Alt2,
		Alt2FL,
		Remarks,
		MinFL,
		MaxFL,
		DOW,
		DOLF,
		Dist
	}


	/// <summary>
	/// Distance is 1 and CALVELIA is 2, so an unset CalcMethod field holds 0, which is neither.
	/// </summary>
	public enum CalcMethod
	{
		Distance = 1,
		CALVELIA
	}


	public enum ToolTipArea
	{
		Small = 2,
		Medium = 10,
		Large = 25
	}

	public enum StartupMode
	{
		SQL,
		PPSFile
	}
}
