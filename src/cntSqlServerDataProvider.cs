using System.Windows.Forms;

namespace QueryBuilder
{
	/// <summary>
	/// Connection screen for a database on a SQL Server.
	/// </summary>
	public class cntSqlServerDataProvider : cntDataProvider
	{
		private TextBox txtServer;
		private TextBox txtDatabase;
		private TextBox txtUser;
		private TextBox txtPassword;

		public cntSqlServerDataProvider()
		{
			this.txtServer = AddText("Server:", "txtServer");
			this.txtDatabase = AddText("Database:", "txtDatabase");
			this.txtUser = AddText("User:", "txtUser");
			this.txtPassword = AddText("Password:", "txtPassword", true);
		}

		/// <summary>
		/// A blank user gives integrated security.
		/// </summary>
		protected override string BuildConnectionString()
		{
			if (txtUser.Text == string.Empty)
				return Join("Data Source", txtServer.Text, "Initial Catalog", txtDatabase.Text, "Integrated Security", "True");
			return Join("Data Source", txtServer.Text, "Initial Catalog", txtDatabase.Text, "User ID", txtUser.Text, "Password", txtPassword.Text);
		}
	}
}
