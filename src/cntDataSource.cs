/*
 * Shows one radio button per database type above Next and Cancel, with the first button checked.
 * Next hands the checked button's type to the hosting wizard and asks it to change screens. Cancel
 * ends the wizard with Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Common.Enums;

namespace QueryBuilder
{
	/// <summary>
	/// The wizard's first screen: the type of database to connect to.
	/// </summary>
	public class cntDataSource : UserControl
	{
		#region Fields

		/// <summary>
		/// Captions are indexed by DBTypes value, so their order must match the enum: index 2 is
		/// cast to DBTypes.ACCESS and captioned "Microsoft Access".
		/// </summary>
		private static readonly string[] captions = { "SQL Server", "SQL Server database file", "Microsoft Access", "Microsoft Excel", "ODBC", "Oracle" };

		#endregion

		#region Methods

		public cntDataSource()
		{
			this.Size = new Size(559, 528);
			for (int i = 0; i < captions.Length; i++)
			{
				RadioButton rdoType = new RadioButton();
				rdoType.AutoSize = true;
				rdoType.Checked = i == 0;
				rdoType.Location = new Point(24, 24 + i * 30);
				// The name is "rdo" plus the enum name, such as rdoODBC, and callers find each
				// button by it.
				rdoType.Name = "rdo" + (DBTypes)i;
				rdoType.Tag = (DBTypes)i;
				rdoType.Text = captions[i];
				this.Controls.Add(rdoType);
			}
			cntDataProvider.AddButton(this, "btnNext", "Next >", 390, new EventHandler(this.btnNext_Click));
			cntDataProvider.AddButton(this, "btnCancel", "Cancel", 475, new EventHandler(this.btnCancel_Click));
		}

		/// <summary>
		/// Hands the chosen type to the wizard, which then shows that type's screen.
		/// </summary>
		private void btnNext_Click(object sender, EventArgs e)
		{
			frmMain host = (frmMain)ParentForm;
			foreach (Control control in this.Controls)
			{
				RadioButton rdoType = control as RadioButton;
				if (rdoType != null && rdoType.Checked)
					host.DbType = (DBTypes)rdoType.Tag;
			}
			host.ChangeControl();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			((frmMain)ParentForm).ControlResult(DialogResult.Cancel);
		}

		#endregion
	}
}
