// Stand-in for the maker's screen framework Fensanix.Foundation.SboGui.Controls.Matrix: a matrix on a
// DataGridView whose columns are bound to columns of the form's data tables.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Fensanix.Foundation.SboGui.Controls;

namespace Fensanix.Foundation.SboGui.Controls.Matrix
{
	public enum SboMatrixSelectionMode { ssmNone, ssmSingleSelection }

	/// <summary>
	/// Row is 1-based; 0 is the header.
	/// </summary>
	public class SboMatrixEventArgs : EventArgs
	{
		public int Row { get; set; }
		public string ColumnUID { get; set; }
		public bool BeforeAction { get; set; }
		public bool Cancel { get; set; }
	}

	public class SboMatrixEditTextCell
	{
		public bool Active { get; set; }
		public string Value { get; set; }
	}

	public abstract class SboMatrixColumn
	{
		internal SboMatrix Matrix;
		internal DataGridViewColumn GridColumn;
		internal string DataTableID;
		internal string DataColumn;

		public string UniqueID { get; internal set; }
		public string Title { get { return GridColumn.HeaderText; } set { GridColumn.HeaderText = value; } }
		public int Width { get { return GridColumn.Width; } set { GridColumn.Width = Math.Max(value, GridColumn.MinimumWidth); } }
		public bool Editable { get { return !GridColumn.ReadOnly; } set { GridColumn.ReadOnly = !value; } }
		public bool Visible { get { return GridColumn.Visible; } set { GridColumn.Visible = value; } }

		public bool RightJustified
		{
			get { return GridColumn.DefaultCellStyle.Alignment == DataGridViewContentAlignment.MiddleRight; }
			set { GridColumn.DefaultCellStyle.Alignment = value ? DataGridViewContentAlignment.MiddleRight : DataGridViewContentAlignment.MiddleLeft; }
		}

		internal abstract DataGridViewColumn CreateGridColumn();

		public void BindDataTable(string dataTableID, string column)
		{
			DataTableID = dataTableID;
			DataColumn = column;
		}

		internal virtual object ToCell(object value)
		{
			return value is DateTime d ? d.ToString("d", CultureInfo.CurrentCulture) : value is IFormattable f ? f.ToString(null, CultureInfo.CurrentCulture) : Convert.ToString(value);
		}

		internal virtual object FromCell(object value, Type type)
		{
			return value == null || value as string == "" && type != typeof(string) ? DBNull.Value : Convert.ChangeType(value, type, CultureInfo.CurrentCulture);
		}
	}

	public class SboMatrixEditTextColumn : SboMatrixColumn
	{
		internal override DataGridViewColumn CreateGridColumn() { return new DataGridViewTextBoxColumn(); }
	}

	public class SboMatrixLinkedButtonColumn : SboMatrixEditTextColumn
	{
		public SboBusinessObjectType LinkedBusinessObject { get; set; }
	}

	/// <summary>
	/// Shows "Y" as ticked; the cells hold booleans, which is what Mono's check box cell draws and stores.
	/// </summary>
	public class SboMatrixCheckBoxColumn : SboMatrixColumn
	{
		internal override DataGridViewColumn CreateGridColumn() { return new DataGridViewCheckBoxColumn(); }

		internal override object ToCell(object value) { return Convert.ToString(value) == "Y"; }

		internal override object FromCell(object value, Type type) { return true.Equals(value) ? "Y" : "N"; }
	}

	public class SboMatrixColumns : List<SboMatrixColumn>
	{
		private readonly SboMatrix m_matrix;

		public SboMatrixColumns(SboMatrix matrix) { m_matrix = matrix; }

		public new T Add<T>(string uniqueID) where T : SboMatrixColumn, new()
		{
			var column = new T { UniqueID = uniqueID, Matrix = m_matrix };
			column.GridColumn = column.CreateGridColumn();
			column.GridColumn.Name = uniqueID;
			m_matrix.Grid.Columns.Add(column.GridColumn);
			base.Add(column);
			return column;
		}
	}

	public class SboMatrix : SboControl
	{
		public SboMatrix() { Columns = new SboMatrixColumns(this); }

		public SboMatrixColumns Columns { get; }
		public SboMatrixSelectionMode SelectionMode { get; set; }
		public event EventHandler<SboMatrixEventArgs> LinkPressed;
		public event EventHandler<SboMatrixEventArgs> Click;
		public event EventHandler<SboMatrixEventArgs> DoubleClick;

		internal DataGridView Grid { get { return (DataGridView)Control; } }

		protected override Control CreateControl()
		{
			var grid = new DataGridView { AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
			grid.CellClick += (s, e) => PerformClick(Click, e.RowIndex + 1, e.ColumnIndex);
			grid.CellDoubleClick += (s, e) => PerformClick(DoubleClick, e.RowIndex + 1, e.ColumnIndex);
			// Mono raises no cell event on the column headers
			grid.MouseDoubleClick += (s, e) =>
			{
				DataGridView.HitTestInfo hit = grid.HitTest(e.X, e.Y);
				if (hit.Type == DataGridViewHitTestType.ColumnHeader)
				{
					PerformClick(DoubleClick, 0, hit.ColumnIndex);
				}
			};
			return grid;
		}

		/// <summary>
		/// Raises the event before and, unless cancelled, after the action on the given row (0: header).
		/// </summary>
		public void PerformClick(EventHandler<SboMatrixEventArgs> handler, int row, int column = 0)
		{
			string uid = column >= 0 && column < Columns.Count ? Columns[column].UniqueID : null;
			var e = new SboMatrixEventArgs { Row = row, ColumnUID = uid, BeforeAction = true };
			handler?.Invoke(this, e);
			if (!e.Cancel)
			{
				handler?.Invoke(this, new SboMatrixEventArgs { Row = row, ColumnUID = uid });
			}
		}

		public void PerformClick(int row) { PerformClick(Click, row); }

		public void PerformDoubleClick(int row) { PerformClick(DoubleClick, row); }

		public int RowCount { get { return Grid.Rows.Count; } }

		public object ActiveCell
		{
			get
			{
				DataGridViewCell cell = Grid.CurrentCell;
				return cell == null ? null : new SboMatrixEditTextCell { Active = true, Value = Convert.ToString(cell.Value) };
			}
		}

		public object GetCell(string columnID, int row)
		{
			return new SboMatrixEditTextCell { Value = Convert.ToString(Grid.Rows[row - 1].Cells[columnID].Value) };
		}

		public void SetCellValue(string columnID, int row, object value)
		{
			Grid.Rows[row - 1].Cells[columnID].Value = value;
		}

		public void SelectRow(int row)
		{
			if (row > 0 && row <= Grid.Rows.Count)
			{
				Grid.ClearSelection();
				Grid.Rows[row - 1].Selected = true;
			}
		}

		private DataTable BoundTable()
		{
			SboMatrixColumn bound = Columns.FirstOrDefault(c => c.DataTableID != null);
			return bound == null ? null : Form.DataTables[bound.DataTableID].Table;
		}

		/// <summary>
		/// Shows the rows of the bound data table.
		/// </summary>
		public void LoadFromDataSource()
		{
			Grid.Rows.Clear();
			DataTable table = BoundTable();
			if (table == null)
			{
				return;
			}
			foreach (DataRow row in table.Rows)
			{
				var values = Columns.Select(c => c.DataColumn != null && table.Columns.Contains(c.DataColumn) ? c.ToCell(row[c.DataColumn]) : null).ToArray();
				Grid.Rows.Add(values);
			}
		}

		/// <summary>
		/// Writes the editable columns back into the bound data table.
		/// </summary>
		public void FlushToDataSource()
		{
			Grid.EndEdit();
			DataTable table = BoundTable();
			if (table == null)
			{
				return;
			}
			for (int i = 0; i < Grid.Rows.Count && i < table.Rows.Count; i++)
			{
				foreach (SboMatrixColumn column in Columns.Where(c => c.Editable && c.DataColumn != null && table.Columns.Contains(c.DataColumn)))
				{
					table.Rows[i][column.DataColumn] = column.FromCell(Grid.Rows[i].Cells[column.UniqueID].Value, table.Columns[column.DataColumn].DataType);
				}
			}
		}
	}
}
