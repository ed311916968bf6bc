/*
 * Drives the wizard and the query builder dialog through their controls by name, as a user would,
 * and checks the provider, connection string, query and query name they hand back. A static
 * constructor points ODBC at a fresh SQLite file holding one table, so the builder tests run
 * against a real database. Parallel runs are off because every test shares that file and the
 * process's ODBCINI variable.
 */
using System;
using System.Data.Odbc;
using System.IO;
using System.Windows.Forms;
using Common;
using Common.Enums;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QueryBuilder.Tests
{
	/// <summary>
	/// Opens the dialogs as the report designer does; ODBC reaches a SQLite file through the DSN QbTest.
	/// </summary>
	public class WizardTests : IDesignerForm
	{
		/// <summary>
		/// Deletes any earlier database, writes an ini that defines DSN QbTest for the SQLite3
		/// driver, and sets ODBCINI before connecting so the DSN resolves. The table's column order
		/// id, name, city is relied on by index later.
		/// </summary>
		static WizardTests()
		{
			string db = Path.Combine(Path.GetTempPath(), "qbtest.db");
			string ini = Path.Combine(Path.GetTempPath(), "qbtest.odbc.ini");
			File.Delete(db);
			File.WriteAllText(ini, "[QbTest]\nDriver=SQLite3\nDatabase=" + db + "\n");
			Environment.SetEnvironmentVariable("ODBCINI", ini);
			using (OdbcConnection connection = new OdbcConnection("Dsn=QbTest"))
			{
				connection.Open();
				new OdbcCommand("CREATE TABLE customers (id INTEGER, name TEXT, city TEXT)", connection).ExecuteNonQuery();
			}
		}

		private static Control Screen(Form form)
		{
			// The wizard shows the current step as the first control of its pnlMain panel.
			return form.Controls["pnlMain"].Controls[0];
		}

		private static void Click(Control screen, string button)
		{
			((Button)screen.Controls[button]).PerformClick();
		}

		/// <summary>
		/// Opens the dialog alone on ODBC and returns its builder. Show raises the builder's load,
		/// which uses the connection string set just before.
		/// </summary>
		private static Control OpenDialog(string connectionString, string query)
		{
			dlgQueryBuilder dialog = new dlgQueryBuilder();
			dialog.ConnectionString = connectionString;
			dialog.DbProvider = DBProviders.ODBC;
			dialog.QueryString = query;
			dialog.Show();
			return dialog.Controls["cntQueryBuilder1"];
		}

		/// <summary>
		/// Picks the type's button by its rdo name and presses Next, which leaves the form on that
		/// type's connection screen.
		/// </summary>
		private frmMain Open(DBTypes type, bool specifyQuery)
		{
			frmMain form = new frmMain(this);
			form.SpecifyQuery = specifyQuery;
			form.Show();
			((RadioButton)Screen(form).Controls["rdo" + type]).Checked = true;
			Click(Screen(form), "btnNext");
			return form;
		}

		/// <summary>
		/// Each row fills named fields as name=value pairs split by |, then expects one provider
		/// and one exact connection string. A blank user gives integrated security.
		/// </summary>
		[Theory]
		[InlineData(DBTypes.SQLSERVER, "txtServer=srv|txtDatabase=Sales|txtUser=sa|txtPassword=pw", DBProviders.SQLSERVER, "Data Source=srv;Initial Catalog=Sales;User ID=sa;Password=pw")]
		[InlineData(DBTypes.SQLSERVER, "txtServer=srv|txtDatabase=Sales", DBProviders.SQLSERVER, "Data Source=srv;Initial Catalog=Sales;Integrated Security=True")]
		[InlineData(DBTypes.SQLSERVER_FILE, @"txtFile=C:\data\Sales.mdf", DBProviders.SQLSERVER, @"Data Source=.\SQLEXPRESS;AttachDbFilename=C:\data\Sales.mdf;Integrated Security=True;User Instance=True")]
		[InlineData(DBTypes.ACCESS, @"txtFile=C:\data\Sales.mdb", DBProviders.OLEDB, @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\data\Sales.mdb")]
		[InlineData(DBTypes.EXCEL, @"txtFile=C:\data\Sales.xls", DBProviders.OLEDB, @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\data\Sales.xls;Extended Properties=""Excel 8.0;HDR=Yes""")]
		[InlineData(DBTypes.EXCEL, @"txtFile=C:\data\Sales.xls|chkHeader=False", DBProviders.OLEDB, @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\data\Sales.xls;Extended Properties=""Excel 8.0;HDR=No""")]
		[InlineData(DBTypes.ODBC, "txtDsn=Sales|txtUser=sa", DBProviders.ODBC, "Dsn=Sales;Uid=sa")]
		[InlineData(DBTypes.ORACLE, "txtDataSource=ORCL|txtUser=scott|txtPassword=tiger", DBProviders.ORACLE, "Data Source=ORCL;User ID=scott;Password=tiger")]
		public void ConnectionScreenGivesItsConnection(DBTypes type, string fields, DBProviders provider, string expected)
		{
			frmMain form = Open(type, false);
			foreach (string field in fields.Split('|'))
			{
				string[] pair = field.Split('=');
				Control control = Screen(form).Controls[pair[0]];
				if (control is CheckBox)
					((CheckBox)control).Checked = bool.Parse(pair[1]);
				else
					control.Text = pair[1];
			}
			Click(Screen(form), "btnOK");
			Assert.Equal(DialogResult.OK, form.DialogResult);
			Assert.Equal(provider, form.DbProvider);
			Assert.Equal(expected, form.ConnectionString);
		}

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void CancelGivesNoConnection(bool onConnectionScreen)
		{
			// With no type picked, the first button, SQL Server, stays checked, so Next leads to
			// the screen with txtServer.
			frmMain form = new frmMain(this);
			form.Show();
			if (onConnectionScreen)
			{
				Click(Screen(form), "btnNext");
				Screen(form).Controls["txtServer"].Text = "srv";
			}
			Click(Screen(form), "btnCancel");
			Assert.Equal(DialogResult.Cancel, form.DialogResult);
			Assert.Equal(string.Empty, form.ConnectionString);
		}

		[Fact]
		public void WizardBuildsNamedQuery()
		{
			frmMain form = Open(DBTypes.ODBC, true);
			Screen(form).Controls["txtDsn"].Text = "QbTest";
			Click(Screen(form), "btnOK");
			// With SpecifyQuery on, OK on the connection screen moves on to the query builder
			// instead of closing.
			Control builder = Screen(form);
			builder.Controls["cboTable"].Text = "customers";
			Assert.Equal("SELECT * FROM customers", builder.Controls["txtQuery"].Text);
			CheckedListBox columns = (CheckedListBox)builder.Controls["clbColumns"];
			// Ticking city (index 2) and then id (index 0) gives "id, city", because the query
			// follows list order, not the order of ticking.
			columns.SetItemChecked(2, true);
			columns.SetItemChecked(0, true);
			builder.Controls["txtQueryName"].Text = "Cities";
			Click(builder, "btnOK");
			Assert.Equal(DialogResult.OK, form.DialogResult);
			Assert.Equal("SELECT id, city FROM customers", form.CurrentQuery);
			Assert.Equal("Cities", form.QueryName);
		}

		[Fact]
		public void DialogEditsTheCallersQuery()
		{
			// Nothing changes the table here, so the caller's query stays as given and comes back
			// on OK.
			Control builder = OpenDialog("Dsn=QbTest", "SELECT name FROM customers");
			dlgQueryBuilder dialog = (dlgQueryBuilder)builder.Parent;
			Assert.Equal("SELECT name FROM customers", builder.Controls["txtQuery"].Text);
			builder.Controls["txtQueryName"].Text = "Names";
			Click(builder, "btnOK");
			Assert.Equal(DialogResult.OK, dialog.DialogResult);
			Assert.Equal("SELECT name FROM customers", dialog.QueryString);
			Assert.Equal("Names", dialog.QueryName);
		}

		[Fact]
		public void UnknownDsnIsShownAsError()
		{
			Control builder = OpenDialog("Dsn=NoSuchDsn", string.Empty);
			builder.Controls["cboTable"].Text = "customers";
			Assert.Empty(((CheckedListBox)builder.Controls["clbColumns"]).Items);
			// IM002 is the ODBC state for a data source name that is not found. The failed column
			// lookup leaves the list empty and shows the driver's message.
			Assert.Contains("IM002", builder.Controls["lblError"].Text);
			builder.FindForm().Close();
		}
	}
}
