// Stand-in for the maker's framework data layer (Fensanix.Foundation.Data.*): connections from the
// SBO connection string on PostgreSQL through Npgsql, TransactionScope enlistment, recordsets,
// query builder and the XML table definitions turned into real tables.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Transactions;
using System.Xml;
using Fensanix.Foundation.Data.DbClient;
using Fensanix.Foundation.Data.DbClient.DbTool;
using Fensanix.Foundation.Diagnostics;
using Npgsql;

namespace Fensanix.Foundation.Data.Sbo
{
	public enum TordeniaDbConnectionType
	{
		SMALL,
		SboConnection
	}

	/// <summary>
	/// A connection to the company database. CompanyDB is the PostgreSQL database, ExtraDb a schema in it.
	/// Inside a TransactionScope all connections of that transaction share one physical connection.
	/// </summary>
	public class TordeniaDbConnection : IDisposable
	{
		private static readonly Dictionary<Transaction, NpgsqlConnection> s_shared = new Dictionary<Transaction, NpgsqlConnection>();
		private readonly Dictionary<string, string> m_settings = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		private NpgsqlConnection m_connection;
		private bool m_ownsConnection;
		private DbToolHelper m_dbTool;

		public TordeniaDbConnection(string connectionString)
		{
			ConnectionString = connectionString;
			foreach (string part in connectionString.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
			{
				int pos = part.IndexOf('=');
				m_settings[part.Substring(0, pos).Trim()] = part.Substring(pos + 1).Trim();
			}
			DbCultureInfo = new CultureInfo(Setting("DBCultureInfo") ?? "en-US");
		}

		public string ConnectionString { get; }

		public CultureInfo DbCultureInfo { get; }

		/// <summary>
		/// Internal key (OUSR.USERID) of the SBO user of the connection string.
		/// </summary>
		public int InternalKeySboUser { get; private set; }

		public DbToolHelper DbTool
		{
			get { return m_dbTool ?? (m_dbTool = new DbToolHelper(this)); }
		}

		internal NpgsqlConnection Connection
		{
			get { return m_connection; }
		}

		internal string Setting(string key)
		{
			string value;
			return m_settings.TryGetValue(key, out value) ? value : null;
		}

		/// <summary>
		/// Returns a scope (read committed) in which the connections opened enlist.
		/// </summary>
		public static TransactionScope GetNewTransactionScope()
		{
			return new TransactionScope(TransactionScopeOption.Required, new TransactionOptions { IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted });
		}

		public virtual void Open()
		{
			Transaction tx = Transaction.Current;
			if (tx != null)
			{
				lock (s_shared)
				{
					if (!s_shared.TryGetValue(tx, out m_connection))
					{
						m_connection = OpenPhysical();
						s_shared[tx] = m_connection;
						new Enlistment(m_connection, tx, () => { lock (s_shared) { s_shared.Remove(tx); } });
					}
				}
			}
			else
			{
				m_connection = OpenPhysical();
				m_ownsConnection = true;
			}
			using (var cmd = CreateCommand("SELECT \"USERID\" FROM \"OUSR\" WHERE \"USER_CODE\" = @user"))
			{
				cmd.Parameters.AddWithValue("user", Setting("UserName") ?? "");
				object key = cmd.ExecuteScalar();
				InternalKeySboUser = key == null ? 0 : Convert.ToInt32(key);
			}
		}

		private NpgsqlConnection OpenPhysical()
		{
			var builder = new NpgsqlConnectionStringBuilder
			{
				Host = Setting("Server") ?? "localhost",
				Database = Setting("CompanyDB"),
				Username = Setting("DbUserName"),
				Password = Setting("DbPassword"),
				Enlist = false,
				Pooling = false,
				SearchPath = "\"" + (Setting("ExtraDb") ?? "public") + "\", public"
			};
			var conn = new NpgsqlConnection(builder.ConnectionString);
			conn.Open();
			return conn;
		}

		/// <summary>
		/// Takes part in the given transaction with this connection's own physical connection.
		/// </summary>
		public void EnlistTransaction(Transaction transaction)
		{
			new Enlistment(m_connection, transaction, null);
		}

		public NpgsqlCommand CreateCommand(string sql)
		{
			return new NpgsqlCommand(sql, m_connection);
		}

		public void Close()
		{
			if (m_ownsConnection && m_connection != null)
			{
				m_connection.Dispose();
			}
			m_connection = null;
		}

		public void Dispose()
		{
			Close();
		}

		/// <summary>
		/// Volatile enlistment that commits the database transaction in the prepare phase, so a failing
		/// commit rolls the whole scope back.
		/// </summary>
		private class Enlistment : IEnlistmentNotification
		{
			private readonly NpgsqlTransaction m_transaction;
			private readonly Action m_done;

			public Enlistment(NpgsqlConnection connection, Transaction tx, Action done)
			{
				m_transaction = connection.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);
				m_done = done;
				tx.EnlistVolatile(this, EnlistmentOptions.None);
			}

			public void Prepare(PreparingEnlistment preparingEnlistment)
			{
				try
				{
					m_transaction.Commit();
					Finish();
					preparingEnlistment.Prepared();
				}
				catch (Exception ex)
				{
					Finish();
					preparingEnlistment.ForceRollback(ex);
				}
			}

			public void Commit(System.Transactions.Enlistment enlistment) { enlistment.Done(); }

			public void Rollback(System.Transactions.Enlistment enlistment)
			{
				try
				{
					if (m_transaction.Connection != null)
					{
						m_transaction.Rollback();
					}
				}
				finally
				{
					Finish();
					enlistment.Done();
				}
			}

			public void InDoubt(System.Transactions.Enlistment enlistment) { Rollback(enlistment); }

			private void Finish()
			{
				if (m_done != null)
				{
					NpgsqlConnection conn = m_transaction.Connection;
					m_done();
					conn?.Dispose();
				}
			}
		}
	}

	/// <summary>
	/// Connection of the SBO data interface (same database in this stand-in).
	/// </summary>
	public class SboConnection : TordeniaDbConnection
	{
		public SboConnection(string connectionString) : base(connectionString) { }
	}

	/// <summary>
	/// Plain SQL connection to the company database.
	/// </summary>
	public class TordeniaDbConnectionSql : TordeniaDbConnection
	{
		public TordeniaDbConnectionSql(string connectionString, bool useExtraDb) : base(connectionString) { }
	}

	/// <summary>
	/// Hands out open connections with the connection string of the logged-on company.
	/// </summary>
	public class TordeniaDbConnectionMgr
	{
		public static TordeniaDbConnectionMgr GI { get; } = new TordeniaDbConnectionMgr();

		/// <summary>
		/// Set by the client when it logs on.
		/// </summary>
		public string ConnectionString { get; set; }

		public TordeniaDbConnection GetOpenDbConnection(TordeniaDbConnectionType type)
		{
			TordeniaDbConnection conn = type == TordeniaDbConnectionType.SboConnection ? new SboConnection(ConnectionString) : new TordeniaDbConnectionSql(ConnectionString, true);
			conn.Open();
			return conn;
		}

		public SboConnection GetOpenSboConnection()
		{
			var conn = new SboConnection(ConnectionString);
			conn.Open();
			return conn;
		}
	}
}

namespace Fensanix.Foundation.Data.SqlClient
{
	public static class SqlCommandHelper
	{
		/// <summary>
		/// Formats a value as an SQL literal: numbers and dates invariant, text quoted with its quotes doubled.
		/// </summary>
		public static string FormatAndEscapeColumnValue(object value, CultureInfo culture)
		{
			switch (value)
			{
				case null:
					return "NULL";
				case string s:
					return "'" + s.Replace("'", "''") + "'";
				case DateTime d:
					return "'" + d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'";
				case bool b:
					return b ? "'Y'" : "'N'";
				default:
					return Convert.ToString(value, CultureInfo.InvariantCulture);
			}
		}
	}
}

namespace Fensanix.Foundation.Data.DbClient
{
	/// <summary>
	/// Builds SQL fragments with escaped names.
	/// </summary>
	public class DbQueryBuilder
	{
		private readonly StringBuilder m_sql = new StringBuilder();

		public DbQueryBuilder EscTableColumnName(string table, string column)
		{
			return Append("\"" + table + "\".\"" + column + "\"");
		}

		public DbQueryBuilder Lt { get { return Append(" < "); } }

		public DbQueryBuilder Gt { get { return Append(" > "); } }

		public DbQueryBuilder Desc { get { return Append(" DESC"); } }

		public DbQueryBuilder Append(string sql)
		{
			m_sql.Append(sql);
			return this;
		}

		public override string ToString()
		{
			return m_sql.ToString();
		}
	}
}

namespace Fensanix.Foundation.Data.DbClient.DbTool
{
	[Flags]
	public enum TableParts
	{
		Columns = 1,
		Keys = 2,
		Indexes = 4,
		All = 7
	}

	/// <summary>
	/// Creates and updates tables from the TableDefXml of a table definition class and of the class it inherits.
	/// </summary>
	public class DbToolHelper
	{
		private readonly Sbo.TordeniaDbConnection m_conn;

		public DbToolHelper(Sbo.TordeniaDbConnection conn) { m_conn = conn; }

		public DbQueryBuilder GetQueryBuilder(bool unused)
		{
			return new DbQueryBuilder();
		}

		public void CreateUpdateTableNotInTransaction(Type tableDefinition, TableParts parts)
		{
			var doc = new XmlDocument();
			doc.LoadXml((string)tableDefinition.GetField("TableDefXml").GetValue(null));
			XmlElement root = doc.DocumentElement;
			string table = root.GetAttribute("name");
			var defs = new List<XmlElement>();
			Type inherited = (Type)tableDefinition.GetField("InheritedType")?.GetValue(null);
			XmlElement baseRoot = null;
			if (inherited != null)
			{
				var baseDoc = new XmlDocument();
				baseDoc.LoadXml((string)inherited.GetField("TableDefXml").GetValue(null));
				baseRoot = baseDoc.DocumentElement;
				defs.AddRange(baseRoot.SelectNodes("columnDef").Cast<XmlElement>());
			}
			foreach (XmlElement col in root.SelectNodes("columnDef"))
			{
				defs.RemoveAll(d => d.GetAttribute("name") == col.GetAttribute("name"));
				defs.Add(col);
			}
			Execute("CREATE TABLE IF NOT EXISTS \"" + table + "\" ()");
			foreach (XmlElement col in defs)
			{
				Execute(string.Format("ALTER TABLE \"{0}\" ADD COLUMN IF NOT EXISTS \"{1}\" {2}", table, col.GetAttribute("name"), ColumnType(col)));
			}
			XmlElement pk = (XmlElement)(root.SelectSingleNode("primaryKey[column]") ?? baseRoot?.SelectSingleNode("primaryKey"));
			if ((parts & TableParts.Keys) != 0 && pk != null)
			{
				Execute(string.Format("DO $$ BEGIN IF NOT EXISTS (SELECT 1 FROM pg_constraint WHERE conname = '{0}_pk') THEN ALTER TABLE \"{0}\" ADD CONSTRAINT \"{0}_pk\" PRIMARY KEY ({1}); END IF; END $$", table, Names(pk)));
				int n = 0;
				foreach (XmlElement fk in root.SelectNodes("foreignKey"))
				{
					var cols = fk.SelectNodes("column").Cast<XmlElement>();
					Execute(string.Format("DO $$ BEGIN IF NOT EXISTS (SELECT 1 FROM pg_constraint WHERE conname = '{0}_fk{1}') THEN ALTER TABLE \"{0}\" ADD CONSTRAINT \"{0}_fk{1}\" FOREIGN KEY ({2}) REFERENCES \"{3}\" ({4}); END IF; END $$",
						table, n++, string.Join(", ", cols.Select(c => "\"" + c.GetAttribute("from") + "\"")), fk.GetAttribute("referencedTable"), string.Join(", ", cols.Select(c => "\"" + c.GetAttribute("to") + "\""))));
				}
			}
			if ((parts & TableParts.Indexes) != 0)
			{
				int n = 0;
				foreach (XmlElement index in root.SelectNodes("index"))
				{
					Execute(string.Format("CREATE {0}INDEX IF NOT EXISTS \"{1}_ix{2}\" ON \"{1}\" ({3})", index.GetAttribute("unique") == "true" ? "UNIQUE " : "", table, n++, Names(index)));
				}
			}
		}

		private static string Names(XmlElement element)
		{
			return string.Join(", ", element.SelectNodes("column").Cast<XmlElement>().Select(c => "\"" + c.GetAttribute("name") + "\""));
		}

		private static string ColumnType(XmlElement col)
		{
			string type;
			switch (col.GetAttribute("type"))
			{
				case "CHAR": type = "char(" + col.GetAttribute("length") + ")"; break;
				case "NVARCHAR": type = "varchar(" + col.GetAttribute("length") + ")"; break;
				case "INTEGER": type = "integer"; break;
				case "TIMESTAMP": type = "timestamp"; break;
				case "DECIMAL": type = "numeric(" + col.GetAttribute("precision") + "," + col.GetAttribute("scale") + ")"; break;
				default: type = "text"; break;
			}
			if (col.GetAttribute("identity") == "true")
			{
				type += " GENERATED BY DEFAULT AS IDENTITY";
			}
			if (col.HasAttribute("default"))
			{
				type += " DEFAULT " + SqlClient.SqlCommandHelper.FormatAndEscapeColumnValue(col.GetAttribute("default"), CultureInfo.InvariantCulture);
			}
			if (col.GetAttribute("nullable") != "true" && col.HasAttribute("default"))
			{
				type += " NOT NULL";
			}
			return type;
		}

		private void Execute(string sql)
		{
			using (var cmd = m_conn.CreateCommand(sql))
			{
				cmd.ExecuteNonQuery();
			}
		}
	}
}
