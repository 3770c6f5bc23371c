// Stand-in for the maker's screen framework Fensanix.Foundation.SboGui.Data: user data sources, choose-from
// lists and data tables that run their query on the add-on's connection.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Fensanix.Foundation.SboGui.Data
{
	/// <summary>
	/// A value of the form that items are bound to.
	/// </summary>
	public class SboUserDataSource
	{
		private readonly List<Action<string>> m_bound = new List<Action<string>>();
		private string m_value = "";

		public string Value
		{
			get { return m_value; }
			set
			{
				if (m_value != value)
				{
					m_value = value ?? "";
					m_bound.ForEach(a => a(m_value));
				}
			}
		}

		internal void Bind(Action<string> show) { m_bound.Add(show); }

		internal void Set(string value) { m_value = value; }
	}

	public class SboUserDataSources : Dictionary<string, SboUserDataSource>
	{
		public SboUserDataSource Add(string uniqueID, int length)
		{
			return this[uniqueID] = new SboUserDataSource();
		}

		public SboUserDataSource Add(string uniqueID, SboUserDataSourceDataType type)
		{
			return this[uniqueID] = new SboUserDataSource();
		}
	}

	/// <summary>
	/// A list of business partners to choose from, shown as a dialog.
	/// </summary>
	public class SboChooseFromList
	{
		public SboBusinessObjectType ObjectType { get; set; }

		/// <summary>
		/// Shows the records whose code starts with the prefix; returns the chosen code and name, or null.
		/// </summary>
		public Tuple<string, string> Show(SboForm form, string prefix)
		{
			var table = new DataTable();
			// Any object type other than items lists business partners in this stub, while the SAP
			// Business One client's choose-from-list lists the records of whatever object type it
			// was set up for.
			using (var cmd = form.Parent.SboConnection.CreateCommand(ObjectType == SboBusinessObjectType.BoItems
				? "SELECT \"ItemCode\" AS \"Code\", \"ItemName\" AS \"Name\" FROM \"OITM\" WHERE \"ItemCode\" LIKE @prefix ORDER BY 1"
				: "SELECT \"CardCode\" AS \"Code\", \"CardName\" AS \"Name\" FROM \"OCRD\" WHERE \"CardCode\" LIKE @prefix ORDER BY 1"))
			{
				cmd.Parameters.AddWithValue("prefix", prefix + "%");
				using (var reader = cmd.ExecuteReader())
				{
					table.Load(reader);
				}
			}
			using (var dialog = new System.Windows.Forms.Form { Text = "Choose from list", Width = 400, Height = 300 })
			{
				var grid = new DataGridView { Dock = DockStyle.Fill, DataSource = table, ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
				grid.CellDoubleClick += (s, e) => dialog.DialogResult = DialogResult.OK;
				dialog.Controls.Add(grid);
				if (dialog.ShowDialog() == DialogResult.OK && grid.CurrentRow != null)
				{
					return Tuple.Create(Convert.ToString(grid.CurrentRow.Cells[0].Value), Convert.ToString(grid.CurrentRow.Cells[1].Value));
				}
			}
			return null;
		}
	}

	public class SboChooseFromLists : Dictionary<string, SboChooseFromList>
	{
		public SboChooseFromList Add(string uniqueID, SboBusinessObjectType objectType, bool multiSelection)
		{
			// The multiSelection argument is dropped, so the dialog hands back one row at most; in
			// the SAP Business One client a multi-selection choose-from-list can return several
			// rows.
			return this[uniqueID] = new SboChooseFromList { ObjectType = objectType };
		}
	}

	public class SboDataTables : Dictionary<string, SboDataTable>
	{
		private readonly SboAddOn m_addOn;

		public SboDataTables(SboAddOn addOn) { m_addOn = addOn; }

		public SboDataTable Add(string uniqueID)
		{
			return this[uniqueID] = new SboDataTable(m_addOn);
		}
	}

	public class SboDataColumn
	{
		public SboDataColumn(string uniqueID) { UniqueID = uniqueID; }

		public string UniqueID { get; }
	}

	/// <summary>
	/// The result of a query, held by the form. Empty values read as "" (text), 0 (numbers) or null (dates).
	/// </summary>
	public class SboDataTable
	{
		private readonly SboAddOn m_addOn;

		public SboDataTable(SboAddOn addOn) { m_addOn = addOn; }

		public DataTable Table { get; private set; } = new DataTable();

		public List<SboDataColumn> Columns { get { return Table.Columns.Cast<DataColumn>().Select(c => new SboDataColumn(c.ColumnName)).ToList(); } }

		public List<SboDataTableRow> Rows { get { return Table.Rows.Cast<DataRow>().Select(r => new SboDataTableRow(r)).ToList(); } }

		public void ExecuteQuery(string query)
		{
			var table = new DataTable();
			using (var cmd = m_addOn.SboConnection.CreateCommand(query))
			using (var reader = cmd.ExecuteReader())
			{
				table.Load(reader);
			}
			foreach (DataColumn column in table.Columns)
			{
				column.ReadOnly = false;
			}
			Table = table;
		}

		public void Clear()
		{
			Table = new DataTable();
		}

		public object GetValue(string column, int row)
		{
			return new SboDataTableRow(Table.Rows[row])[column];
		}
	}

	public class SboDataTableRow
	{
		private readonly DataRow m_row;

		public SboDataTableRow(DataRow row) { m_row = row; }

		public object this[string column]
		{
			get
			{
				object value = m_row[column];
				if (value is DBNull)
				{
					Type type = m_row.Table.Columns[column].DataType;
					return type == typeof(string) ? "" : type == typeof(DateTime) ? null : Convert.ChangeType(0, type);
				}
				return value;
			}
			set { m_row[column] = value ?? DBNull.Value; }
		}
	}
}
