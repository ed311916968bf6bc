/*
 * Runs the connection wizard with query choice on and prints what it returned. Only when the
 * wizard ends with OK does it open the query builder dialog, seeded with the wizard's provider,
 * connection string and query.
 */
using System;
using System.Windows.Forms;
using Common;
using QueryBuilder;

namespace Example
{
	/// <summary>
	/// Stands for the report designer that opens the query builder's dialogs.
	/// </summary>
	public class Designer : IDesignerForm
	{
		[STAThread]
		public static void Main()
		{
			Application.EnableVisualStyles();
			frmMain wizard = new frmMain(new Designer());
			wizard.SpecifyQuery = true;
			wizard.ShowDialog();
			Console.WriteLine("Wizard: {0}, {1}, {2}", wizard.DialogResult, wizard.DbProvider, wizard.ConnectionString);
			Console.WriteLine("Query {0}: {1}", wizard.QueryName, wizard.CurrentQuery);
			if (wizard.DialogResult != DialogResult.OK)
				return;
			// These are set before ShowDialog because the builder inside the dialog lists tables
			// from its host's connection when it loads.
			dlgQueryBuilder dialog = new dlgQueryBuilder();
			dialog.ConnectionString = wizard.ConnectionString;
			dialog.DbProvider = wizard.DbProvider;
			dialog.QueryString = wizard.CurrentQuery;
			dialog.ShowDialog();
			Console.WriteLine("Dialog: {0}; query {1}: {2}", dialog.DialogResult, dialog.QueryName, dialog.QueryString);
		}
	}
}
