/*
 * Runs the AddUpdateData command in-process through reflection. It sets the command's private
 * static connection string and then invokes its private static Execute method. The tests check the
 * first-run configuration, check that a rerun restores extension rows but keeps a stored output
 * path, and check that a failing phase rolls back only its own changes.
 */
using System;
using System.Reflection;
using Xunit;

namespace Fensanix.Sbo.Garratec.OblaRo.Tests
{
	/// <summary>
	/// The setup command AddUpdateData.
	/// </summary>
	public class SetupCommandTests
	{
		/// <summary>
		/// The assembly is loaded by name once, and the type is shared by every RunSetup call.
		/// </summary>
		private static readonly Type s_program = Assembly.Load("AddUpdateData").GetType("AddUpdateData.Program");

		/// <summary>
		/// Runs the command's Execute path against the given company database.
		/// </summary>
		public static void RunSetup(string connectionString)
		{
			// Execute takes no arguments, so the target database can only be given through this
			// static field, which must be set before each call.
			s_program.GetField("CONNECTION_STRING", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, connectionString);
			try
			{
				s_program.GetMethod("Execute", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
			}
			catch (TargetInvocationException e)
			{
				// Rethrows the command's own exception in place of the reflection wrapper, so
				// callers can assert on it.
				throw e.InnerException;
			}
		}

		[Fact]
		public void Execute_ConfiguresTheCompanyDatabase()
		{
			string cs = TestDatabase.Create("oblaro_setup");
			RunSetup(cs);

			string type = (string)TestDatabase.Scalar(cs, "SELECT \"Type\" FROM \"TORDENIA_EXTN\" WHERE \"Code\" = 'DRL_IPDR' AND \"ExtensionTypeCode\" = 'ISBOGR'");
			Assert.Equal("SboGoodsReceiptInterface", Type.GetType(type).Name);
			// Exactly three extension codes are registered.
			Assert.Equal("DRL_IMD DRL_IPDR DRL_ISCN", TestDatabase.Scalar(cs, "SELECT string_agg(\"Code\", ' ' ORDER BY \"Code\") FROM \"TORDENIA_EXTN\""));
			Assert.Equal("AFTER_DELIVERY", TestDatabase.Scalar(cs, "SELECT \"Dflt\" FROM \"CUFD\" WHERE \"TableID\" = 'OCRD' AND \"AliasID\" = 'TORDENIA_MOV_SDSP' AND \"NotNull\" = 'Y'"));
			Assert.Equal(2L, TestDatabase.Scalar(cs, "SELECT COUNT(*) FROM \"UFD1\" WHERE \"FieldName\" = 'TORDENIA_DG_LIQSOL'"));
			TestDatabase.Execute(cs, "INSERT INTO \"OITM\" (\"ItemCode\") VALUES ('I1')");
			// A new item row without a value gets the default S.
			Assert.Equal("S", TestDatabase.Scalar(cs, "SELECT \"U_TORDENIA_DG_LIQSOL\" FROM \"OITM\""));
			Assert.Equal(@"C:\Fensanix\Interface\In", TestDatabase.Scalar(cs, "SELECT \"ConfigValue\" FROM \"TORDENIA_CONF\" WHERE \"Code\" = 'IM_O_CP'"));
			TestDatabase.Execute(cs, "INSERT INTO \"TORDENIA_CCTH_MOV\" (\"FromLocation\") VALUES ('A')");
			// The defaults of the two columns, concatenated, read NO.
			Assert.Equal("NO", TestDatabase.Scalar(cs, "SELECT \"TodaysPickedStock\" || \"DocStatus\" FROM \"TORDENIA_CCTH_MOV\""));
			Assert.Equal(0L, TestDatabase.Scalar(cs, "SELECT COUNT(*) FROM \"TORDENIA_MOV_TODAYS_PICKED_STOCK\" NATURAL JOIN \"TORDENIA_MOV_DSP_PROD\""));
			Assert.Equal(0L, TestDatabase.Scalar(cs, "SELECT COUNT(\"U_MOV_CustomBatch\") FROM \"TORDENIA_LUID\""));
		}

		[Fact]
		public void Rerun_KeepsAStoredPathAndChangesNothingElse()
		{
			string cs = TestDatabase.Create("oblaro_rerun");
			RunSetup(cs);
			// Changes the stored output path and every extension name before the second run.
			TestDatabase.Execute(cs, "UPDATE \"TORDENIA_CONF\" SET \"ConfigValue\" = '/srv/out' WHERE \"Code\" = 'IM_O_CP'; UPDATE \"TORDENIA_EXTN\" SET \"Name\" = 'old'");
			RunSetup(cs);

			Assert.Equal("/srv/out", TestDatabase.Scalar(cs, "SELECT \"ConfigValue\" FROM \"TORDENIA_CONF\" WHERE \"Code\" = 'IM_O_CP'"));
			// The rerun restores the extension names, keeps exactly three extension rows and does
			// not duplicate the UFD1 values.
			Assert.Equal(0L, TestDatabase.Scalar(cs, "SELECT COUNT(*) FROM \"TORDENIA_EXTN\" WHERE \"Name\" = 'old'"));
			Assert.Equal(3L, TestDatabase.Scalar(cs, "SELECT COUNT(*) FROM \"TORDENIA_EXTN\""));
			Assert.Equal(2L, TestDatabase.Scalar(cs, "SELECT COUNT(*) FROM \"UFD1\" WHERE \"FieldName\" = 'TORDENIA_MOV_SDSP'"));
		}

		[Fact]
		public void FailureInAPhase_RollsThatPhaseBack()
		{
			string cs = TestDatabase.Create("oblaro_rollback");
			// Without OITM the first phase fails, so no extensions are registered and no column is
			// added.
			TestDatabase.Execute(cs, "DROP TABLE \"OITM\" CASCADE");
			Assert.ThrowsAny<Exception>(() => RunSetup(cs));
			Assert.Equal(0L, TestDatabase.Scalar(cs, "SELECT COUNT(*) FROM \"TORDENIA_EXTN\""));
			Assert.Null(TestDatabase.Scalar(cs, "SELECT 1 FROM information_schema.columns WHERE column_name = 'U_TORDENIA_MOV_TRANS_REF'"));

			// A minimal OITM lets the first phase commit its three extensions. Dropping OWOR makes
			// the later phase fail, and the tables from that phase must not exist afterwards.
			TestDatabase.Execute(cs, "CREATE TABLE \"OITM\" (\"ItemCode\" varchar(50)); DROP TABLE \"OWOR\"");
			Assert.ThrowsAny<Exception>(() => RunSetup(cs));
			Assert.Equal(3L, TestDatabase.Scalar(cs, "SELECT COUNT(*) FROM \"TORDENIA_EXTN\""));
			Assert.Equal(0L, TestDatabase.Scalar(cs, "SELECT COUNT(*) FROM pg_class WHERE relname IN ('TORDENIA_CCTH_MOV', 'TORDENIA_MOV_BATCH_ALLOCATION')"));
		}
	}
}
