/*
 * Asks for an .xls workbook path and whether its first row holds column names, then builds a Jet
 * OLE DB connection string from them.
 */
using System.Windows.Forms;

namespace QueryBuilder
{
	/// <summary>
	/// Connection screen for a Microsoft Excel workbook (.xls).
	/// </summary>
	public class cntExcel : cntDataProvider
	{
		private TextBox txtFile;
		private CheckBox chkHeader;

		public cntExcel()
		{
			this.txtFile = AddText("Workbook (.xls):", "txtFile");
			this.chkHeader = new CheckBox();
			this.chkHeader.Name = "chkHeader";
			this.chkHeader.Text = "The first row holds the column names";
			this.chkHeader.Checked = true;
			AddField(string.Empty, this.chkHeader);
		}

		protected override string BuildConnectionString()
		{
			// HDR=Yes or HDR=No goes into Extended Properties. The builder quotes that value
			// because it contains a semicolon.
			return Join("Provider", "Microsoft.Jet.OLEDB.4.0", "Data Source", txtFile.Text,
				"Extended Properties", "Excel 8.0;HDR=" + (chkHeader.Checked ? "Yes" : "No"));
		}
	}
}
