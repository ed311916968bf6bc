/*
 * Asks for a DSN, user and password and joins them as Dsn, Uid and Pwd. Blank fields are left out,
 * so DSN Sales with user sa and no password gives Dsn=Sales;Uid=sa.
 */
using System.Windows.Forms;

namespace QueryBuilder
{
	/// <summary>
	/// Connection screen for an ODBC data source name.
	/// </summary>
	public class cntODBC : cntDataProvider
	{
		private TextBox txtDsn;
		private TextBox txtUser;
		private TextBox txtPassword;

		public cntODBC()
		{
			this.txtDsn = AddText("Data source name (DSN):", "txtDsn");
			this.txtUser = AddText("User:", "txtUser");
			this.txtPassword = AddText("Password:", "txtPassword", true);
		}

		protected override string BuildConnectionString()
		{
			return Join("Dsn", txtDsn.Text, "Uid", txtUser.Text, "Pwd", txtPassword.Text);
		}
	}
}
