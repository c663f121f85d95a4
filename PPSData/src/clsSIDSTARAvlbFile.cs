using System;
using SelnoTix.Legacy.NavItems;
using ASInterfaces.UserInterfaces;

namespace PPSData
{
	public class clsSIDSTARAvlbFile
	{
		private IUser m_CurrentUser;

		public clsSIDSTARAvlbFile(IUser User)
		{
			m_CurrentUser = User;
		}

		/// <summary>
		/// This method will load SIDSTAR availaibility data based on the given load method.
		/// Only the CSV format is supported; any other method returns nothing.
		/// </summary>
		/// <param name="Method"> This is ENUM to find the type of file format used in setting </param>
		/// <returns>SID/STAR availability records</returns>
		/// <remarks></remarks>
		public System.Collections.Generic.List<clsSIDSTARClosure> Load(FastroutingData.Enums.NAVLoadMethod Method)
		{
			try
			{
				if (Method == FastroutingData.Enums.NAVLoadMethod.CSV)
				{
					clsSIDSTARAvlbCSV oCSV = new clsSIDSTARAvlbCSV(m_CurrentUser);
					return oCSV.Load();
				}
				else
				{
					return null;
				}
			}
			catch (Exception ex)
			{
				throw new Exception("PPSData - clsNAVData", ex);
			}
		}
	}
}
