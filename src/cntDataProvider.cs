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

		private int nextTop = 12;

		#endregion

		#region Methods

		protected cntDataProvider()
		{
			this.Size = new Size(559, 528);
			AddButton(this, "btnOK", "OK", 390, new EventHandler(this.btnOK_Click));
			AddButton(this, "btnCancel", "Cancel", 475, new EventHandler(this.btnCancel_Click));
		}

		/// <summary>
		/// Adds a button at the bottom right of a step's screen.
		/// </summary>
		internal static void AddButton(Control screen, string name, string text, int left, EventHandler click)
		{
			Button button = new Button();
			button.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			button.Location = new Point(left, 490);
			button.Name = name;
			button.Text = text;
			button.Click += click;
			screen.Controls.Add(button);
		}

		/// <summary>
		/// Adds a caption at the left of a screen's row.
		/// </summary>
		internal static void AddCaption(Control screen, string caption, int top)
		{
			Label label = new Label();
			label.AutoSize = true;
			label.Location = new Point(12, top + 3);
			label.Text = caption;
			screen.Controls.Add(label);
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
			AddCaption(this, caption, nextTop);
			control.Location = new Point(160, nextTop);
			control.Width = 380;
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
