/*
 * Creates a fresh PostgreSQL database per name, loads the company schema from
 * stubs/sql/company.sql and returns a company-style connection string. Execute and Scalar turn
 * that string back into a plain Npgsql connection on every call.
 */
using System;
using System.IO;
using Npgsql;

namespace Fensanix.Sbo.Garratec.OblaRo.Tests
{
	/// <summary>
	/// A fresh company database on the local PostgreSQL, with the standard tables of stubs/sql.
	/// </summary>
	public static class TestDatabase
	{
		public static string Create(string name)
		{
			// Connects to the postgres database, because a database cannot be dropped while
			// connected to it; with pooling off, no idle connection keeps it open.
			using (var conn = new NpgsqlConnection("Host=localhost;Database=postgres;Username=sa;Password=<db-password>;Pooling=false"))
			{
				conn.Open();
				Run(conn, "DROP DATABASE IF EXISTS \"" + name + "\"");
				Run(conn, "CREATE DATABASE \"" + name + "\"");
			}
			string root = AppDomain.CurrentDomain.BaseDirectory;
			// Walks up from the output folder until it finds the solution file. TrimEnd makes
			// GetDirectoryName drop the last folder instead of only the trailing slash.
			while (!File.Exists(Path.Combine(root, "OblaRo.sln")))
			{
				root = Path.GetDirectoryName(root.TrimEnd('/'));
			}
			// CompanyDB must stay the second segment, because Open finds the database name by
			// position.
			string cs = "Server=localhost;CompanyDB=" + name + ";ExtraDb=TORDENIA_SBODemo_US_56;UseTrusted=False;DbUserName=sa;DbPassword=<db-password>;UserName=manager;Password=<password>;DBCultureInfo=en-US";
			Execute(cs, File.ReadAllText(Path.Combine(root, "stubs", "sql", "company.sql")));
			return cs;
		}

		public static void Execute(string connectionString, string sql)
		{
			using (var conn = Open(connectionString))
			{
				Run(conn, sql);
			}
		}

		public static object Scalar(string connectionString, string sql)
		{
			using (var conn = Open(connectionString))
			using (var cmd = new NpgsqlCommand(sql, conn))
			{
				// Returns the first column of the first row. PostgreSQL COUNT yields a bigint,
				// which is why callers compare with long values such as 2L.
				return cmd.ExecuteScalar();
			}
		}

		private static NpgsqlConnection Open(string connectionString)
		{
			// For "Server=localhost;CompanyDB=oblaro_export;…" the second segment gives
			// oblaro_export.
			string db = connectionString.Split(';')[1].Substring("CompanyDB=".Length);
			// Puts the TORDENIA_SBODemo_US_56 schema ahead of public, so unquoted-schema table
			// names resolve there first.
			var conn = new NpgsqlConnection(new NpgsqlConnectionStringBuilder("Host=localhost;Username=sa;Password=<db-password>;Pooling=false") { Database = db, SearchPath = "\"TORDENIA_SBODemo_US_56\", public" }.ConnectionString);
			conn.Open();
			return conn;
		}

		private static void Run(NpgsqlConnection conn, string sql)
		{
			using (var cmd = new NpgsqlCommand(sql, conn))
			{
				cmd.ExecuteNonQuery();
			}
		}
	}
}
