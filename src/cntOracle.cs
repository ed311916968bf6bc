/*
 * Asks for a TNS data source, user and password, joins them under Data Source, User ID and
 * Password, and leaves out blank fields. The password box hides what is typed.
 */
using System.Windows.Forms;

namespace QueryBuilder
{
	/// <summary>
	/// Connection screen for an Oracle database named in TNS.
	/// </summary>
	public class cntOracle : cntDataProvider
	{
		private TextBox txtDataSource;
		private TextBox txtUser;
		private TextBox txtPassword;

		public cntOracle()
		{
			this.txtDataSource = AddText("Data source (TNS name):", "txtDataSource");
			this.txtUser = AddText("User:", "txtUser");
			this.txtPassword = AddText("Password:", "txtPassword", true);
		}

		protected override string BuildConnectionString()
		{
			return Join("Data Source", txtDataSource.Text, "User ID", txtUser.Text, "Password", txtPassword.Text);
		}
	}
}
