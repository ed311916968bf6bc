using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.OracleClient;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using Common.Enums;

namespace QueryBuilder
{
	/// <summary>
	/// Builds a named query on the connection of its host: lists the tables, the columns of the
	/// chosen table, and writes a SELECT of the ticked columns into the editable query box.
	/// </summary>
	public class cntQueryBuilder : UserControl
	{
		#region Fields

		private ComboBox cboTable;
		private CheckedListBox clbColumns;
		private TextBox txtQuery;
		private TextBox txtQueryName;
		private Label lblError;

		#endregion

		#region Properties

		/// <summary>
		/// The query in the query box.
		/// </summary>
		public string Query
		{
			get
			{
				return txtQuery.Text;
			}
			set
			{
				txtQuery.Text = value;
			}
		}

		/// <summary>
		/// The name given to the query.
		/// </summary>
		public string QueryName
		{
			get
			{
				return txtQueryName.Text;
			}
		}

		#endregion

		#region Methods

		public cntQueryBuilder()
		{
			this.Size = new Size(559, 528);
			this.cboTable = new ComboBox();
			this.clbColumns = new CheckedListBox();
			this.txtQuery = new TextBox();
			this.txtQueryName = new TextBox();
			this.lblError = new Label();
			cntDataProvider.AddCaption(this, "Table:", 12);
			this.cboTable.Location = new Point(100, 12);
			this.cboTable.Name = "cboTable";
			this.cboTable.Width = 440;
			this.cboTable.TextChanged += new EventHandler(this.cboTable_TextChanged);
			cntDataProvider.AddCaption(this, "Columns:", 42);
			this.clbColumns.CheckOnClick = true;
			this.clbColumns.Location = new Point(100, 42);
			this.clbColumns.Name = "clbColumns";
			this.clbColumns.Size = new Size(440, 200);
			this.clbColumns.ItemCheck += new ItemCheckEventHandler(this.clbColumns_ItemCheck);
			cntDataProvider.AddCaption(this, "Query:", 252);
			this.txtQuery.Location = new Point(100, 252);
			this.txtQuery.Multiline = true;
			this.txtQuery.Name = "txtQuery";
			this.txtQuery.ScrollBars = ScrollBars.Vertical;
			this.txtQuery.Size = new Size(440, 150);
			cntDataProvider.AddCaption(this, "Query name:", 412);
			this.txtQueryName.Location = new Point(100, 412);
			this.txtQueryName.Name = "txtQueryName";
			this.txtQueryName.Width = 440;
			this.lblError.ForeColor = Color.Red;
			this.lblError.Location = new Point(12, 442);
			this.lblError.Name = "lblError";
			this.lblError.Size = new Size(528, 40);
			this.Controls.AddRange(new Control[] { this.cboTable, this.clbColumns, this.txtQuery, this.txtQueryName, this.lblError });
			cntDataProvider.AddButton(this, "btnOK", "OK", 390, new EventHandler(this.btnOK_Click));
			cntDataProvider.AddButton(this, "btnCancel", "Cancel", 475, new EventHandler(this.btnCancel_Click));
		}

		/// <summary>
		/// Makes a connection of the host's provider on the host's connection string.
		/// </summary>
		private DbConnection CreateConnection()
		{
			IDataProviderForm host = (IDataProviderForm)ParentForm;
			switch (host.DbProvider)
			{
				case DBProviders.SQLSERVER:
					return new SqlConnection(host.ConnectionString);
				case DBProviders.OLEDB:
					return new OleDbConnection(host.ConnectionString);
				case DBProviders.ODBC:
					return new OdbcConnection(host.ConnectionString);
				default:
					return new OracleConnection(host.ConnectionString);
			}
		}

		/// <summary>
		/// Lists the tables of the host's connection; an error is shown, and the table can still be typed.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			try
			{
				using (DbConnection connection = CreateConnection())
				{
					connection.Open();
					foreach (DataRow table in connection.GetSchema("Tables").Rows)
						cboTable.Items.Add(table["TABLE_NAME"]);
				}
			}
			catch (Exception ex)
			{
				lblError.Text = ex.Message;
			}
			base.OnLoad(e);
		}

		/// <summary>
		/// Lists the columns of the table that was picked or typed.
		/// </summary>
		private void cboTable_TextChanged(object sender, EventArgs e)
		{
			clbColumns.Items.Clear();
			lblError.Text = string.Empty;
			try
			{
				using (DbConnection connection = CreateConnection())
				using (DbCommand command = connection.CreateCommand())
				{
					connection.Open();
					command.CommandText = "SELECT * FROM " + cboTable.Text;
					using (DbDataReader reader = command.ExecuteReader(CommandBehavior.SchemaOnly))
					{
						for (int i = 0; i < reader.FieldCount; i++)
							clbColumns.Items.Add(reader.GetName(i));
					}
				}
				WriteQuery(new List<string>());
			}
			catch (Exception ex)
			{
				lblError.Text = ex.Message;
			}
		}

		/// <summary>
		/// Writes the SELECT of the columns that are ticked once this check has changed.
		/// </summary>
		private void clbColumns_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			List<string> columns = new List<string>();
			for (int i = 0; i < clbColumns.Items.Count; i++)
			{
				if (i == e.Index ? e.NewValue == CheckState.Checked : clbColumns.GetItemChecked(i))
					columns.Add((string)clbColumns.Items[i]);
			}
			WriteQuery(columns);
		}

		private void WriteQuery(List<string> columns)
		{
			txtQuery.Text = "SELECT " + (columns.Count == 0 ? "*" : string.Join(", ", columns)) + " FROM " + cboTable.Text;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			((IDataProviderForm)ParentForm).ControlResult(DialogResult.OK);
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			((IDataProviderForm)ParentForm).ControlResult(DialogResult.Cancel);
		}

		#endregion
	}
}
