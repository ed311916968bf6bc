/*
 * Lets the user name an Access .mdb file, which the base screen's OK button turns into a Jet OLE
 * DB connection string for its host.
 */
using System.Windows.Forms;
using Common;

namespace QueryBuilder
{
	/// <summary>
	/// Connection screen for a Microsoft Access database (.mdb).
	/// </summary>
	public class cntAccess : cntDataProvider
	{
		private IDesignerForm designer;
		private TextBox txtFile;

		public cntAccess(IDesignerForm designer)
		{
			this.designer = designer;
			this.txtFile = AddText("Database file (.mdb):", "txtFile");
		}

		protected override string BuildConnectionString()
		{
			// Join drops blank values, so an empty file box yields just the Provider pair, with no
			// Data Source.
			return Join("Provider", "Microsoft.Jet.OLEDB.4.0", "Data Source", txtFile.Text);
		}
	}
}
