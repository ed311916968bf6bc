namespace Common.Enums
{
	/// <summary>
	/// The kinds of database the wizard can connect to; each has its own connection screen.
	/// </summary>
	public enum DBTypes
	{
		SQLSERVER,
		SQLSERVER_FILE,
		ACCESS,
		EXCEL,
		ODBC,
		ORACLE
	}

	/// <summary>
	/// The ADO.NET provider that opens a connection string.
	/// </summary>
	public enum DBProviders
	{
		SQLSERVER,
		OLEDB,
		ODBC,
		ORACLE
	}
}
