// Stand-in for the maker's framework providers (Fensanix.Foundation.Data.Sbo.Providers and helpers):
// business objects read and written through their attributes on PostgreSQL, user fields, user queries
// and formatted searches.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Fensanix.Foundation.Data.Sbo.Attributes;
using Fensanix.Foundation.Data.Sbo.BusinessObjects;
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Base;
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions;
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Generics;
using Fensanix.Foundation.Diagnostics;
using Npgsql;

namespace Fensanix.Foundation.Data.Sbo.Providers
{
	/// <summary>
	/// Reads and writes business objects of one class, keyed by one column.
	/// </summary>
	public class TordeniaBusinessObjectProvider<T> where T : TordeniaBusinessObject, new()
	{
		private readonly string m_keyColumn;

		public TordeniaBusinessObjectProvider(TordeniaDbConnection conn, string keyColumn)
		{
			Connection = conn;
			m_keyColumn = keyColumn;
		}

		protected TordeniaDbConnection Connection { get; }

		protected BusinessObjectMapping Mapping { get { return BusinessObjectMapping.Get(typeof(T)); } }

		public virtual T GetNewBO()
		{
			return new T();
		}

		public T GetBO(object key)
		{
			return GetBOs("\"" + m_keyColumn + "\" = @key", new NpgsqlParameter("key", key)).FirstOrDefault();
		}

		internal List<T> GetBOs(string where, params NpgsqlParameter[] parameters)
		{
			return Query<T>(Connection, "SELECT * FROM \"" + Mapping.Table + "\" WHERE " + where, parameters);
		}

		internal static List<TBo> Query<TBo>(TordeniaDbConnection conn, string sql, params NpgsqlParameter[] parameters) where TBo : new()
		{
			var result = new List<TBo>();
			using (var cmd = conn.CreateCommand(sql))
			{
				cmd.Parameters.AddRange(parameters);
				using (var reader = cmd.ExecuteReader())
				{
					while (reader.Read())
					{
						var bo = new TBo();
						BusinessObjectMapping.Get(typeof(TBo)).Read(bo, reader);
						result.Add(bo);
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Inserts the object's columns (an unset key column is left to the database) and returns the key.
		/// </summary>
		public virtual object AddBO(T bo)
		{
			return Insert(Connection, bo, m_keyColumn);
		}

		internal static object Insert(TordeniaDbConnection conn, object bo, string keyColumn)
		{
			BusinessObjectMapping mapping = BusinessObjectMapping.Get(bo.GetType());
			var columns = mapping.Columns.Where(c => !(c.Value.Name == keyColumn && (c.Key.GetValue(bo) == null || Equals(c.Key.GetValue(bo), 0)))).ToList();
			using (var cmd = conn.CreateCommand(string.Format("INSERT INTO \"{0}\" ({1}) VALUES ({2}) RETURNING \"{3}\"", mapping.Table,
				string.Join(", ", columns.Select(c => "\"" + c.Value.Name + "\"")), string.Join(", ", columns.Select((c, i) => "@p" + i)), keyColumn)))
			{
				for (int i = 0; i < columns.Count; i++)
				{
					cmd.Parameters.AddWithValue("p" + i, mapping.ToColumn(columns[i], bo));
				}
				return cmd.ExecuteScalar();
			}
		}

		public void UpdateBO(T bo)
		{
			Update(Connection, bo, new[] { m_keyColumn });
		}

		internal static int Update(TordeniaDbConnection conn, object bo, string[] keyColumns)
		{
			BusinessObjectMapping mapping = BusinessObjectMapping.Get(bo.GetType());
			var keys = mapping.Columns.Where(c => keyColumns.Contains(c.Value.Name)).ToList();
			var values = mapping.Columns.Except(keys).ToList();
			using (var cmd = conn.CreateCommand(string.Format("UPDATE \"{0}\" SET {1} WHERE {2}", mapping.Table,
				string.Join(", ", values.Select((c, i) => "\"" + c.Value.Name + "\" = @v" + i)), string.Join(" AND ", keys.Select((c, i) => "\"" + c.Value.Name + "\" = @k" + i)))))
			{
				for (int i = 0; i < values.Count; i++)
				{
					cmd.Parameters.AddWithValue("v" + i, mapping.ToColumn(values[i], bo));
				}
				for (int i = 0; i < keys.Count; i++)
				{
					cmd.Parameters.AddWithValue("k" + i, mapping.ToColumn(keys[i], bo));
				}
				return cmd.ExecuteNonQuery();
			}
		}
	}

	/// <summary>
	/// Business objects keyed by their internal key.
	/// </summary>
	public class TordeniaInternalKeyProvider<T> : TordeniaBusinessObjectProvider<T> where T : TordeniaDataInternalKey, new()
	{
		public TordeniaInternalKeyProvider(TordeniaDbConnection conn) : base(conn, "InternalKey") { }

		public T GetBO(int internalKey)
		{
			return base.GetBO(internalKey);
		}
	}

	/// <summary>
	/// Documents with lines: the header row keyed by DocEntry, its lines by DocEntry and LineNum.
	/// Every update raises the header's Version.
	/// </summary>
	public class TordeniaBasicDocumentProvider<TDoc, TLine> : TordeniaBusinessObjectProvider<TDoc>
		where TDoc : TordeniaBasicDocument<TLine>, new()
		where TLine : TordeniaBasicDocumentLine, new()
	{
		public TordeniaBasicDocumentProvider(TordeniaDbConnection conn) : base(conn, "DocEntry") { }

		public override TDoc GetNewBO()
		{
			TDoc bo = base.GetNewBO();
			bo.ObjType = Mapping.Table;
			bo.DocStatus = TordeniaDocumentStatus.Open;
			return bo;
		}

		public TDoc GetBO(int docEntry)
		{
			TDoc bo = base.GetBO(docEntry);
			if (bo != null)
			{
				bo.Lines.AddRange(Query<TLine>(Connection, "SELECT * FROM \"" + BusinessObjectMapping.Get(typeof(TLine)).Table + "\" WHERE \"DocEntry\" = @key ORDER BY \"LineNum\"", new NpgsqlParameter("key", docEntry)));
			}
			return bo;
		}

		public TLine GetNewAddedLine(TDoc bo)
		{
			var line = new TLine { DocEntry = bo.DocEntry, LineNum = bo.Lines.Count == 0 ? 0 : bo.Lines.Max(l => l.LineNum ?? 0) + 1 };
			bo.Lines.Add(line);
			return line;
		}

		public override object AddBO(TDoc bo)
		{
			bo.ObjType = bo.ObjType ?? Mapping.Table;
			bo.Version = 1;
			bo.DocEntry = Convert.ToInt32(base.AddBO(bo));
			SaveLines(bo);
			return bo.DocEntry;
		}

		public void UpdateBO(TDoc bo, bool unused1, bool unused2)
		{
			bo.Version = (bo.Version ?? 0) + 1;
			UpdateBO(bo);
			SaveLines(bo);
		}

		public void CloseDocument(TDoc bo)
		{
			bo.DocStatus = TordeniaDocumentStatus.Closed;
			foreach (TLine line in bo.Lines)
			{
				line.LineStatus = "C";
			}
			UpdateBO(bo, false, false);
		}

		private void SaveLines(TDoc bo)
		{
			int next = 0;
			foreach (TLine line in bo.Lines)
			{
				next = Math.Max(next, (line.DocEntry == bo.DocEntry ? line.LineNum ?? -1 : -1) + 1);
			}
			foreach (TLine line in bo.Lines)
			{
				if (line.DocEntry != bo.DocEntry || line.LineNum == null)
				{
					line.DocEntry = bo.DocEntry;
					line.LineNum = next++;
				}
				if (Update(Connection, line, new[] { "DocEntry", "LineNum" }) == 0)
				{
					Insert(Connection, line, "DocEntry");
				}
			}
		}
	}

	/// <summary>
	/// Adds user fields to standard tables: the column itself and its record in CUFD/UFD1.
	/// </summary>
	public class SboUserFieldMDProvider
	{
		private readonly TordeniaDbConnection m_conn;

		public SboUserFieldMDProvider(TordeniaDbConnection conn) { m_conn = conn; }

		public void AddUpdateUserfield(string table, SboColumnDefinitionAttribute field)
		{
			string name = field.Name.StartsWith("U_") ? field.Name.Substring(2) : field.Name;
			string type;
			switch (field.FieldType)
			{
				case SboFieldType.db_Numeric: type = "integer"; break;
				case SboFieldType.db_Float: type = "numeric(19,6)"; break;
				case SboFieldType.db_Date: type = "timestamp"; break;
				case SboFieldType.db_Memo: type = "text"; break;
				default: type = "varchar(" + Math.Max(field.Size, 1) + ")"; break;
			}
			Execute(string.Format("ALTER TABLE \"{0}\" ADD COLUMN IF NOT EXISTS \"U_{1}\" {2}", table, name, type));
			Execute(string.Format("ALTER TABLE \"{0}\" ALTER COLUMN \"U_{1}\" SET DEFAULT {2}", table, name, field.DefaultValue == null ? "NULL" : "'" + field.DefaultValue.Replace("'", "''") + "'"));
			Execute("DELETE FROM \"UFD1\" WHERE \"TableID\" = @t AND \"FieldName\" = @f", table, name);
			Execute("DELETE FROM \"CUFD\" WHERE \"TableID\" = @t AND \"AliasID\" = @f", table, name);
			Execute("INSERT INTO \"CUFD\" (\"TableID\", \"AliasID\", \"Descr\", \"TypeID\", \"EditSize\", \"SubType\", \"Dflt\", \"NotNull\") VALUES (@t, @f, @d, @ty, @s, @st, @df, @nn)",
				table, name, field.Description, field.FieldType.ToString(), field.Size, field.SubType.ToString(), field.DefaultValue, field.IsMandatory ? "Y" : "N");
			foreach (SboValidValue value in field.ValidColumnValues ?? new SboValidValue[0])
			{
				Execute("INSERT INTO \"UFD1\" (\"TableID\", \"FieldName\", \"FldValue\", \"Descr\") VALUES (@t, @f, @v, @d)", table, name, value.Value, value.Description);
			}
		}

		private void Execute(string sql, params object[] values)
		{
			using (var cmd = m_conn.CreateCommand(sql))
			{
				string[] names = { "t", "f", "d", "ty", "s", "st", "df", "nn" };
				if (sql.Contains("@v"))
				{
					names = new[] { "t", "f", "v", "d" };
				}
				for (int i = 0; i < values.Length; i++)
				{
					cmd.Parameters.AddWithValue(names[i], values[i] ?? DBNull.Value);
				}
				cmd.ExecuteNonQuery();
			}
		}
	}

	/// <summary>
	/// A user query (OUQR).
	/// </summary>
	[SboTableDefinition("OUQR")]
	public class SboUserQuery : TordeniaDataInternalKey
	{
		[SboColumnDefinition("QName")]
		public string Name { get; set; }

		[SboColumnDefinition("QString")]
		public string Query { get; set; }
	}

	public class SboUserQueryProvider : TordeniaInternalKeyProvider<SboUserQuery>
	{
		public SboUserQueryProvider(TordeniaDbConnection conn) : base(conn) { }

		public SboUserQuery GetUserQueryByName(string name)
		{
			return GetBOs("\"QName\" = @name", new NpgsqlParameter("name", name)).FirstOrDefault();
		}
	}

	public enum SboFormattedSearchAction
	{
		None,
		Query,
		Refresh
	}

	/// <summary>
	/// A formatted search (CSHS): the user query attached to a field of a form.
	/// </summary>
	[SboTableDefinition("CSHS")]
	public class SboFormattedSearch : TordeniaDataInternalKey
	{
		[SboColumnDefinition("FormID")]
		public string FormType { get; set; }

		[SboColumnDefinition("ItemID")]
		public string ItemID { get; set; }

		[SboColumnDefinition("ColID")]
		public string ColumnID { get; set; }

		[SboColumnDefinition("QueryId")]
		public int UserQueryID { get; set; }

		[SboColumnDefinition("Action")]
		public SboFormattedSearchAction ActionType { get; set; }
	}

	public class SboFormattedSearchProvider : TordeniaInternalKeyProvider<SboFormattedSearch>
	{
		public SboFormattedSearchProvider(TordeniaDbConnection conn) : base(conn) { }

		public SboFormattedSearch GetFormattedSearchIndex(string formType, string itemId, string columnId)
		{
			return GetBOs("\"FormID\" = @f AND \"ItemID\" = @i AND \"ColID\" IS NOT DISTINCT FROM @c",
				new NpgsqlParameter("f", formType), new NpgsqlParameter("i", itemId), new NpgsqlParameter("c", NpgsqlTypes.NpgsqlDbType.Varchar) { Value = (object)columnId ?? DBNull.Value }).FirstOrDefault();
		}

		public void UpdateBO(SboFormattedSearch bo, bool unused1, bool unused2)
		{
			UpdateBO(bo);
		}
	}
}

namespace Fensanix.Foundation.Data.Sbo.Utilities
{
	using Fensanix.Foundation.Data.Sbo.Providers;

	public static class TordeniaInternalBusinessObjectHelper
	{
		/// <summary>
		/// Loads up to maxRows objects of the type whose rows meet the where clause, in the given order.
		/// </summary>
		public static void GetBOsByWhereClause(ILog log, TordeniaDbConnection conn, Type type, string whereClause, string orderBy, int maxRows, bool unused, IList result)
		{
			string sql = string.Format("SELECT \"DocEntry\" FROM \"{0}\"{1}{2} LIMIT {3}", BusinessObjectMapping.Get(type).Table,
				string.IsNullOrEmpty(whereClause) ? "" : " WHERE " + whereClause, string.IsNullOrEmpty(orderBy) ? "" : " ORDER BY " + orderBy, maxRows);
			log.Debug(sql);
			var keys = new List<int>();
			using (var cmd = conn.CreateCommand(sql))
			using (var reader = cmd.ExecuteReader())
			{
				while (reader.Read())
				{
					keys.Add(reader.GetInt32(0));
				}
			}
			var provider = Activator.CreateInstance(type.GetCustomAttributes(typeof(SboBusinessObjectAttribute), true).Cast<SboBusinessObjectAttribute>().First().ProviderType, conn);
			foreach (int key in keys)
			{
				result.Add(provider.GetType().GetMethod("GetBO", new[] { typeof(int) }).Invoke(provider, new object[] { key }));
			}
		}
	}
}
