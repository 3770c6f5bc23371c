/*
 * Checks the batch allocation screen end to end. StartWithOrders seeds customers with their batch
 * rules, warehouses, batch-managed items, batches with expiry dates, batch stock and sales-order
 * lines, then opens the screen by menu so that it is the add-on's active form, whose button the
 * tests press. Each test then reads the stored allocations back as one sorted string, or counts
 * them. It also checks the status bar and that the single progress bar of the run ends stopped.
 */
using System.Linq;
using Fensanix.Foundation.SboGui;
using Fensanix.Foundation.SboGui.Controls;
using Xunit;

namespace Fensanix.Sbo.Garratec.OblaRo.Tests
{
	/// <summary>
	/// "Batch toewijzen" allocates batches to the open sales-order lines.
	/// </summary>
	public class BatchAllocationTests
	{
		private const string ALLOCATIONS = "SELECT string_agg(L0.\"DocEntry\" || '/' || L0.\"DocLine\" || ':' || B.\"DistNumber\" || '=' || L1.\"AllocQty\"::integer, ' ' ORDER BY L0.\"DocEntry\", L0.\"DocLine\", B.\"DistNumber\") " +
			"FROM \"OITL\" L0 INNER JOIN \"ITL1\" L1 ON L1.\"LogEntry\" = L0.\"LogEntry\" INNER JOIN \"OBTN\" B ON B.\"AbsEntry\" = L1.\"MdAbsEntry\" WHERE L0.\"DocType\" = 17";

		// C1 takes more than one batch and batches past their shelf life, C2 neither; order 10 ships first.
		// Item A: B0 (6, expired before the ship dates), B1 (5), B2 (10); item B has no stock.
		private static SboClient.MainWindow StartWithOrders(string name)
		{
			var client = PluginTests.StartClient(name);
			TestDatabase.Execute(PluginTests.TordeniaTestConnection(client),
				"INSERT INTO \"OCRD\" (\"CardCode\", \"CardName\", \"U_TORDENIA_MOV_MBAT\", \"U_TORDENIA_MOV_SHLF\") VALUES ('C1', 'Multi', 'Y', 'Y'), ('C2', 'Single', 'N', 'N');" +
				"INSERT INTO \"OWHS\" VALUES ('01', 'Main'), ('02', 'Other');" +
				"INSERT INTO \"OITM\" (\"ItemCode\", \"DocEntry\", \"ManBtchNum\") VALUES ('A', 1, 'Y'), ('B', 2, 'Y');" +
				"INSERT INTO \"OBTN\" VALUES (1, 'A', 1, 'B0', '2026-12-01'), (2, 'A', 2, 'B1', '2027-01-10'), (3, 'A', 3, 'B2', '2027-02-01');" +
				"INSERT INTO \"OBTQ\" (\"ItemCode\", \"SysNumber\", \"WhsCode\", \"MdAbsEntry\", \"Quantity\") VALUES ('A', 1, '01', 1, 6), ('A', 2, '01', 2, 5), ('A', 3, '01', 3, 10), ('A', 3, '02', 3, 50);" +
				"INSERT INTO \"ORDR\" (\"DocEntry\", \"DocNum\", \"CardCode\", \"CardName\") VALUES (10, 10, 'C2', 'Single'), (11, 11, 'C1', 'Multi');" +
				"INSERT INTO \"RDR1\" (\"DocEntry\", \"LineNum\", \"ItemCode\", \"Quantity\", \"WhsCode\", \"ShipDate\") VALUES " +
				"(10, 0, 'A', 3, '01', '2027-01-05'), (10, 1, 'A', 20, '01', '2027-01-05'), (10, 2, 'B', 1, '01', '2027-01-05'), (11, 0, 'A', 8, '01', '2027-01-06')");
			// Opening the screen through its menu leaves it as the add-on's active form, which is
			// where the tests fetch the allocate button.
			client.ClickMenu("TORDENIA_DR_BAAL");
			return client;
		}

		[Fact]
		public void AllocateButton_AllocatesByTheCustomersRulesOnceAndReportsSuccess()
		{
			var client = StartWithOrders("oblaro_batches");
			var button = (SboButton)client.AddOn.ActiveForm.Controls["TORDENIA_0001"];
			button.PerformClick();

			string cs = PluginTests.TordeniaTestConnection(client);
			// 10/0 passes over expired B0; 10/1 has no single batch of 20; 10/2 no stock; 11/0 takes B0 and what B1 has left.
			Assert.Equal("10/0:B1=3 11/0:B0=6 11/0:B1=2", TestDatabase.Scalar(cs, ALLOCATIONS));
			Assert.Equal("De batches zijn toegewezen.", client.StatusText);
			Assert.Equal(SboStatusBarMessageType.Success, client.AddOn.Host.StatusType);
			Assert.True(client.AddOn.Host.ProgressBars.Single().IsStopped);

			// A second press must leave the string as it was, so the run adds nothing for lines
			// already allocated and still finds nothing for the others.
			button.PerformClick();
			Assert.Equal("10/0:B1=3 11/0:B0=6 11/0:B1=2", TestDatabase.Scalar(cs, ALLOCATIONS));
		}

		[Fact]
		public void AllocateButton_Failure_ShowsOnTheStatusBarAndStoresNothing()
		{
			var client = StartWithOrders("oblaro_batches_fail");
			string cs = PluginTests.TordeniaTestConnection(client);
			TestDatabase.Execute(cs, "ALTER TABLE \"ITL1\" ADD CHECK (\"AllocQty\" < 6)");
			((SboButton)client.AddOn.ActiveForm.Controls["TORDENIA_0001"]).PerformClick();

			Assert.Equal(SboStatusBarMessageType.Error, client.AddOn.Host.StatusType);
			// The database's own error text is what reaches the status bar.
			Assert.Contains("check constraint", client.StatusText);
			// No OITL row remains, not even for the allocations that pass the constraint, so a
			// failing run keeps none of its allocations.
			Assert.Equal(0L, TestDatabase.Scalar(cs, "SELECT COUNT(*) FROM \"OITL\""));
			Assert.True(client.AddOn.Host.ProgressBars.Single().IsStopped);
		}
	}
}
