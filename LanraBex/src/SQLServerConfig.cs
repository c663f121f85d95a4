namespace LanraBex
{
	/// <summary>
	/// The PPSClient XML file's SQL Server connection (read with XmlSerializer).
	/// </summary>
	public class SQLServerConfig
	{
		public string SERVER;
		public string USER;
		public string PASSWORD;
	}
}
