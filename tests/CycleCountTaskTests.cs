/*
 * Drives the cycle count task screen as a user would. Text is put into a field's text box and then
 * validated, buttons and matrix clicks are performed, choose-from-list picks are injected, and
 * menu ids are sent through the add-on. The form's HandleMenuEvent routes those ids to add (1282),
 * find (1281), next (1288) and refresh (1304). OpenInAddMode seeds principals, items, bins, a
 * batch and bin stock before opening the screen in add mode. The tests check the stored headers
 * and lines through TASKS, as well as the form's mode, field values, enabled state and status bar.
 */
using System.Linq;
using System.Windows.Forms;
using Fensanix.Foundation.SboGui;
using Fensanix.Foundation.SboGui.Controls;
using Fensanix.Foundation.SboGui.Controls.Matrix;
using Xunit;

namespace Fensanix.Sbo.Garratec.OblaRo.Tests
{
	/// <summary>
	/// The cycle count task screen makes, finds, recounts and closes tasks.
	/// </summary>
	public class CycleCountTaskTests
	{
		/// <summary>
		/// Folds each task header into entry:v version status = lines, with headers in entry order
		/// and separated by spaces. Each line is bin/item/batch/quantity in line order, separated
		/// by commas, and a missing batch is left empty. For example, 1:v1O=A-01/I1/L1/5,A-02/I2//7
		/// is task 1, version 1, status O, holding I1 batch L1 in A-01 and unbatched I2 in A-02.
		/// </summary>
		private const string TASKS = "SELECT string_agg(H.\"DocEntry\" || ':v' || H.\"TaskVersion\" || H.\"DocStatus\" || '=' || " +
			"(SELECT string_agg(L.\"LocationCode\" || '/' || L.\"ItemCode\" || '/' || COALESCE(L.\"BatchNumber\", '') || '/' || L.\"QuantityOnLocation\"::integer, ',' ORDER BY L.\"LineNum\") FROM \"TORDENIA_CCTL_MOV\" L WHERE L.\"DocEntry\" = H.\"DocEntry\"), ' ' ORDER BY H.\"DocEntry\") FROM \"TORDENIA_CCTH_MOV\" H";

		// principal P1 owns items I1 (batch L1) and I2; I3 belongs to P2; bin B-01 lies outside A-01..A-99
		private static SboForm OpenInAddMode(SboClient.MainWindow client)
		{
			// With FillFilter's bins A-01 to A-99 and principal P1, this seed yields two lines:
			// A-01/I1/L1 with 5 and A-02/I2 with 7. I3 belongs to P2, and the I1 stock in B-01
			// lies outside the bin range.
			TestDatabase.Execute(PluginTests.TordeniaTestConnection(client),
				"INSERT INTO \"OCRD\" (\"CardCode\", \"CardName\") VALUES ('P1', 'Principal One'), ('P2', 'Principal Two');" +
				"INSERT INTO \"OITM\" (\"ItemCode\", \"DocEntry\", \"ItemName\", \"CardCode\") VALUES ('I1', 1, 'Item 1', 'P1'), ('I2', 2, 'Item 2', 'P1'), ('I3', 3, 'Item 3', 'P2');" +
				"INSERT INTO \"OBIN\" VALUES (1, 'A-01', '01'), (2, 'A-02', '01'), (3, 'B-01', '01');" +
				"INSERT INTO \"OBTN\" VALUES (1, 'I1', 1, 'L1', '2027-06-01');" +
				"INSERT INTO \"OBBQ\" (\"ItemCode\", \"SnBMDAbs\", \"BinAbs\", \"WhsCode\", \"OnHandQty\") VALUES ('I1', 1, 1, '01', 5), ('I2', NULL, 2, '01', 7), ('I3', NULL, 2, '01', 3), ('I1', 1, 3, '01', 9)");
			client.ClickMenu("TORDENIA_MOV_CYCT");
			// Menu 1282 reaches the form's add handler, so the returned active form is in add
			// mode.
			client.AddOn.OnMenuEvent("1282");
			return client.AddOn.ActiveForm;
		}

		private static void Type(SboForm form, string id, string text)
		{
			// The text box is changed first and validation is raised afterwards, so the validation
			// sees the new text.
			var edit = (SboEditText)form.Controls[id];
			((TextBox)edit.Control).Text = text;
			edit.RaiseValidate();
		}

		private static void Click(SboForm form, string id)
		{
			((SboButton)form.Controls[id]).PerformClick();
		}

		private static void FillFilter(SboForm form)
		{
			Type(form, "PMXC_001", "A-01");
			Type(form, "PMXC_002", "A-99");
			((SboEditText)form.Controls["PMXC_003"]).SelectFromChooseFromList("P1", "Principal One");
			Click(form, "BTN_001");
		}

		[Fact]
		public void Task_IsAddedFoundRecountedAndClosed()
		{
			var client = PluginTests.StartClient("oblaro_cct");
			string cs = PluginTests.TordeniaTestConnection(client);
			var form = OpenInAddMode(client);
			// I2 also stocked in A-01 adds a third line, so two lines are still saved after one is
			// unticked.
			TestDatabase.Execute(cs, "INSERT INTO \"OBBQ\" (\"ItemCode\", \"BinAbs\", \"WhsCode\", \"OnHandQty\") VALUES ('I2', 1, '01', 4)");
			FillFilter(form);

			// every line shows ticked; the user unticks A-01/I2, which is left out of the task
			var grid = (DataGridView)form.Controls["PMXMX_01"].Control;
			// The check box column holds booleans, so the lines read true. Grid row index 1 is the
			// second line, A-01/I2, which the expected task then leaves out.
			Assert.Equal(new object[] { true, true, true }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["PMXMC_10"].Value));
			grid.Rows[1].Cells["PMXMC_10"].Value = false;
			// In add mode, button 1 saves the task. An empty status text means no message was
			// shown, and the task is stored as version 1, status O, with the two ticked lines.
			Click(form, "1");
			Assert.Equal("", client.StatusText);
			Assert.Equal("1:v1O=A-01/I1/L1/5,A-02/I2//7", TestDatabase.Scalar(cs, TASKS));

			// Menu 1281 goes to the form's find handler. With A-01 as filter, button 1 finds task
			// 1 and puts the form in OK mode, with the task's entry and principal name shown in
			// the fields.
			client.AddOn.OnMenuEvent("1281");
			Type(form, "PMXC_001", "A-01");
			Click(form, "1");
			Assert.Equal(SboFormMode.fm_OK_MODE, form.FormMode);
			Assert.Equal("1", ((SboEditText)form.Controls["PMXC_006"]).Value);
			Assert.Equal("Principal One", ((SboEditText)form.Controls["PMXC_004"]).Value);

			// I1 was counted right, I2 not: the recount is a new version with I2 alone
			TestDatabase.Execute(cs, "UPDATE \"TORDENIA_CCTL_MOV\" SET \"CountedQuantity\" = \"QuantityOnLocation\", \"IsCounted\" = 'Y' WHERE \"ItemCode\" = 'I1'");
			// The counts are written straight into the table, and menu 1304, the refresh handler,
			// is sent before the recount button is pressed.
			client.AddOn.OnMenuEvent("1304");
			Click(form, "BTN_002");
			// Task 1 is left as it was, and task 2's single line is stored with quantity 0 instead
			// of task 1's 7.
			Assert.Equal("1:v1O=A-01/I1/L1/5,A-02/I2//7 2:v2O=A-02/I2//0", TestDatabase.Scalar(cs, TASKS));

			((SboComboBox)form.Controls["PMXC_007"]).SetSelection("C");
			Click(form, "1");
			// Setting the status to C and saving closes task 2, the task the form now shows. Once
			// the task is closed, the status combo and the recount button are disabled.
			Assert.Equal("C", TestDatabase.Scalar(cs, "SELECT \"DocStatus\" FROM \"TORDENIA_CCTH_MOV\" WHERE \"DocEntry\" = 2"));
			Assert.False(form.Controls["PMXC_007"].Enabled);
			Assert.False(form.Controls["BTN_002"].Enabled);
		}

		[Fact]
		public void Filter_TodaysPickedStockAndUncheckedLines()
		{
			var client = PluginTests.StartClient("oblaro_cct_picked");
			string cs = PluginTests.TordeniaTestConnection(client);
			var form = OpenInAddMode(client);
			TestDatabase.Execute(cs, "INSERT INTO \"TORDENIA_PICKED\" (\"ItemCode\", \"BatchNumber\", \"ItemTransactionalInfoKey\", \"SrcStorLocCode\", \"CardCode\", \"UpdateTime\") VALUES " +
				"('I2', NULL, NULL, 'A-02', 'P1', now()), ('I1', 'L1', 1, 'A-01', 'P1', now() - interval '2 days')");
			((SboCheckBox)form.Controls["PMXC_008"]).Checked = true;
			FillFilter(form);
			var lines = (SboMatrix)form.Controls["PMXMX_01"];
			Assert.Equal(1, lines.RowCount);

			// the header double-click unchecks every line, so there is nothing to add
			lines.PerformDoubleClick(0);
			// Saving with no line checked gives an error message type and stores no header.
			Click(form, "1");
			Assert.Equal(SboStatusBarMessageType.Error, client.AddOn.Host.StatusType);
			Assert.Equal(0L, TestDatabase.Scalar(cs, "SELECT COUNT(*) FROM \"TORDENIA_CCTH_MOV\""));
		}

		[Fact]
		public void Validation_RefusesBadNumbersAndHoursAndReportsEmptyFinds()
		{
			var client = PluginTests.StartClient("oblaro_cct_validate");
			var form = OpenInAddMode(client);
			// Add or Next on unsaved changes, cancelled in the warning, keeps them
			Type(form, "PMXC_001", "A-01");
			// The host answers the unsaved-changes warning with Cancel for both the add (1282) and
			// next (1288) menus, so the typed A-01 and add mode survive. The answer is set back to
			// OK so that the later find menu is not stopped.
			client.AddOn.Host.DialogAnswer = DialogResult.Cancel;
			client.AddOn.OnMenuEvent("1282");
			client.AddOn.OnMenuEvent("1288");
			Assert.Equal("A-01", ((SboEditText)form.Controls["PMXC_001"]).Value);
			Assert.Equal(SboFormMode.fm_ADD_MODE, form.FormMode);
			client.AddOn.Host.DialogAnswer = DialogResult.OK;

			// 2400 is one past the highest allowed hour, 2359, so it is refused with a message and
			// the field is emptied.
			Type(form, "PMXC_011", "2400");
			Assert.Equal("The time must be an hour as HHMM, at most 2359.", client.StatusText);
			Assert.Equal("", ((SboEditText)form.Controls["PMXC_011"]).Value);

			client.AddOn.OnMenuEvent("1281");
			// In find mode a letter in the whole-number field is refused. The field is then
			// emptied, so the find runs on bin Z-01 alone, which matches no task.
			Type(form, "PMXC_006", "x");
			Assert.Equal("The value must be a whole number.", client.StatusText);
			Type(form, "PMXC_006", "");
			Type(form, "PMXC_001", "Z-01");
			Click(form, "1");
			Assert.Equal("No cycle count task meets the filter.", client.StatusText);
		}
	}
}
