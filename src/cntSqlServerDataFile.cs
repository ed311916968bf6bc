using System.Windows.Forms;

namespace QueryBuilder
{
	/// <summary>
	/// Connection screen for a SQL Server database file (.mdf) attached to a local instance.
	/// </summary>
	public class cntSqlServerDataFile : cntDataProvider
	{
		private TextBox txtInstance;
		private TextBox txtFile;

		public cntSqlServerDataFile()
		{
			this.txtInstance = AddText("SQL Server instance:", "txtInstance");
			this.txtInstance.Text = @".\SQLEXPRESS";
			this.txtFile = AddText("Database file (.mdf):", "txtFile");
		}

		protected override string BuildConnectionString()
		{
			return Join("Data Source", txtInstance.Text, "AttachDbFilename", txtFile.Text, "Integrated Security", "True", "User Instance", "True");
		}
	}
}
