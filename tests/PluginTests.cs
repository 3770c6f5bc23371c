/*
 * Starts the client window on a freshly set-up database and checks that the plugin stores its
 * permission rows only once, even when a second client starts on the same database. It then checks
 * that menus open the expected screens and that a permission failure at startup shows as an error
 * on the status bar.
 */
using System.Linq;
using Fensanix.Foundation.SboGui;
using Fensanix.Foundation.SboGui.Controls;
using Xunit;

namespace Fensanix.Sbo.Garratec.OblaRo.Tests
{
	/// <summary>
	/// The client loads the plugin; permissions, menus and the screens the menus open.
	/// </summary>
	public class PluginTests
	{
		/// <summary>
		/// Creating the window is what loads the plugin, so setup must run before it.
		/// </summary>
		public static SboClient.MainWindow StartClient(string name)
		{
			string cs = TestDatabase.Create(name);
			SetupCommandTests.RunSetup(cs);
			return new SboClient.MainWindow(cs);
		}

		[Fact]
		public void Start_StoresPermissionsOnceAndMenusOpenTheScreens()
		{
			var client = StartClient("oblaro_plugin");
			string cs = TordeniaTestConnection(client);
			// A second client on the same database must not add permission rows again, so the
			// count below stays 2.
			new SboClient.MainWindow(cs);
			Assert.Equal(2L, TestDatabase.Scalar(cs, "SELECT COUNT(*) FROM \"OUPT\" WHERE \"Father\" = 'TORDENIA_PR' AND \"AbsId\" IN ('TORDENIA_MOV_BAAL', 'TORDENIA_MOV_CYCT') AND \"FormType\" LIKE 'TORDENIA_MOV_0_'"));

			client.ClickMenu("TORDENIA_DR_BAAL");
			client.ClickMenu("TORDENIA_MOV_CYCT");
			// Clicking the same menu twice opens two separate forms; the three forms are expected
			// to have three distinct UniqueIDs.
			client.ClickMenu("TORDENIA_MOV_CYCT");

			Assert.Equal(new[] { "Bravetor batch toewijzing", "Cycle count task", "Cycle count task" }, client.AddOn.Forms.Select(f => f.Title));
			Assert.Equal(3, client.AddOn.Forms.Select(f => f.UniqueID).Distinct().Count());
			Assert.Equal("Find", client.AddOn.Forms[1].Controls["1"].Caption);
		}

		[Fact]
		public void PermissionFailure_ShowsOnTheStatusBar()
		{
			string cs = TestDatabase.Create("oblaro_permission");
			// Setup is not run and OUPT is emptied, so storing permissions fails during startup
			// and the table stays empty.
			TestDatabase.Execute(cs, "DELETE FROM \"OUPT\"");
			var client = new SboClient.MainWindow(cs);
			Assert.StartsWith("Failed to add/update user permissions: ", client.StatusText);
			Assert.Equal(SboStatusBarMessageType.Error, client.AddOn.Host.StatusType);
			Assert.Equal(0L, TestDatabase.Scalar(cs, "SELECT COUNT(*) FROM \"OUPT\""));
		}

		/// <summary>
		/// Reads the connection string back from the add-on, so the second client opens the same
		/// database.
		/// </summary>
		public static string TordeniaTestConnection(SboClient.MainWindow client)
		{
			return client.AddOn.SboConnection.ConnectionString;
		}
	}
}
