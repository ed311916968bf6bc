using System;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;

namespace QueryBuilder
{
	/// <summary>
	/// Base of the connection screens: lays out captioned fields over OK and Cancel, and on OK
	/// hands the connection string that the screen builds to its host.
	/// </summary>
	public abstract class cntDataProvider : UserControl
	{
		#region Fields

		private Button btnOK;
		private Button btnCancel;
		private int nextTop = 12;

		#endregion

		#region Methods

		protected cntDataProvider()
		{
			this.Size = new Size(559, 528);
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.btnOK.Anchor = this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnOK.Location = new Point(390, 490);
			this.btnOK.Name = "btnOK";
			this.btnOK.Text = "OK";
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			this.btnCancel.Location = new Point(475, 490);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
		}

		/// <summary>
		/// Builds the connection string from the screen's fields.
		/// </summary>
		protected abstract string BuildConnectionString();

		/// <summary>
		/// Adds a control with its caption below the fields already on the screen.
		/// </summary>
		protected T AddField<T>(string caption, T control) where T : Control
		{
			Label label = new Label();
			label.AutoSize = true;
			label.Location = new Point(12, nextTop + 3);
			label.Text = caption;
			control.Location = new Point(160, nextTop);
			control.Width = 380;
			this.Controls.Add(label);
			this.Controls.Add(control);
			nextTop += 30;
			return control;
		}

		/// <summary>
		/// Adds a captioned text box named <paramref name="name"/>.
		/// </summary>
		protected TextBox AddText(string caption, string name, bool password = false)
		{
			TextBox textBox = new TextBox();
			textBox.Name = name;
			textBox.UseSystemPasswordChar = password;
			return AddField(caption, textBox);
		}

		/// <summary>
		/// Joins keyword and value pairs into a connection string, leaving out blank values.
		/// </summary>
		protected static string Join(params string[] keywordsAndValues)
		{
			DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
			for (int i = 0; i < keywordsAndValues.Length; i += 2)
			{
				if (keywordsAndValues[i + 1] != string.Empty)
					builder[keywordsAndValues[i]] = keywordsAndValues[i + 1];
			}
			return builder.ConnectionString;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			IDataProviderForm host = (IDataProviderForm)ParentForm;
			host.ConnectionString = BuildConnectionString();
			host.ControlResult(DialogResult.OK);
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			((IDataProviderForm)ParentForm).ControlResult(DialogResult.Cancel);
		}

		#endregion
	}
}
