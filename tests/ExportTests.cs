/*
 * Checks the XML produced by the goods receipt and sales credit note exports, and checks that the
 * interface monitor finds an extension by its code and writes the result to the configured folder.
 * All tests share one database that the setup command has configured, so each test inserts its own
 * rows under document entries that no other test uses. Export asserts that an export succeeds and
 * that the file name has the expected prefix before it parses the bytes. Values reduces one child
 * of every matching element to a single comma-separated string, so a whole column of lines is
 * checked with one assertion.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Fensanix.Foundation.Data.Sbo;
using Fensanix.Foundation.Data.Sbo.Extensions.Interfacing;
using Fensanix.Sbo.Garratec.OblaRo.Extensions.Interfacing;
using Xunit;

namespace Fensanix.Sbo.Garratec.OblaRo.Tests
{
	/// <summary>
	/// The export extensions and the interface monitor that runs them.
	/// </summary>
	public class ExportTests
	{
		/// <summary>
		/// Built on first access and then reused by every test in the class, so the database is
		/// created and set up only once; setup must finish before any test inserts rows.
		/// </summary>
		private static readonly Lazy<string> s_database = new Lazy<string>(() =>
		{
			string cs = TestDatabase.Create("oblaro_export");
			SetupCommandTests.RunSetup(cs);
			return cs;
		});

		/// <summary>
		/// The asserts run before parsing, so a false return or a wrong name fails here with a
		/// clear message rather than as an XML load error.
		/// </summary>
		private static XDocument Export(ISboExportInterface exporter, int docEntry, TordeniaDbConnection conn, string fileStart)
		{
			Assert.True(exporter.Export(docEntry, out byte[] bytes, out string fileName, conn));
			Assert.StartsWith(fileStart, fileName);
			return XDocument.Load(new MemoryStream(bytes));
		}

		/// <summary>
		/// A missing child casts to a null string, which String.Join writes as empty; for example
		/// three lines where only the last two have a batch give ",C1,C2".
		/// </summary>
		private static string Values(XContainer parent, string element, string child)
		{
			return String.Join(",", parent.Descendants(element).Select(e => (string)e.Element(child)));
		}

		[Fact]
		public void GoodsReceipt_ExportsEntriesWithBatchesDatesAndCustomBatches()
		{
			string cs = s_database.Value;
			// The I1 row splits quantity 8 into parts 5 and 3, each with its own batch, expiry
			// date, status and key. The I2 row has no batch of its own, so its expected batch L9
			// and expiry 20270315 can only come from OBTN row 10, reached through OITL and ITL1.
			TestDatabase.Execute(cs,
				"INSERT INTO \"OIGN\" VALUES (1, 101, '2026-12-01', 'REF1', 'P1');" +
				"INSERT INTO \"IGN1\" VALUES (1, 0, 'I1', 'Item 1', 8, '01', 'PCS', '5|3', 'B1|B2', '20270101|20270201', 'OK|QC', '1|2', NULL)," +
				" (1, 1, 'I2', 'Item 2', 4, '01', 'BOX', '4', '', '', 'OK', '', 'RC');" +
				"INSERT INTO \"OBTN\" VALUES (10, 'I2', 1, 'L9', '2027-03-15');" +
				"INSERT INTO \"OITL\" (\"LogEntry\", \"ItemCode\", \"DocEntry\", \"DocLine\", \"DocType\") VALUES (1, 'I2', 1, 1, 59);" +
				"INSERT INTO \"ITL1\" (\"LogEntry\", \"ItemCode\", \"SysNumber\", \"MdAbsEntry\") VALUES (1, 'I2', 1, 10);" +
				"INSERT INTO \"TORDENIA_LUID\" (\"InternalKey\", \"U_MOV_CustomBatch\") VALUES (1, 'CB-1'), (2, NULL)");
			using (var conn = new SboConnection(cs))
			{
				conn.Open();
				// The exporter is resolved through the monitor by the code DRL_IPDR, which the
				// setup command registers.
				var exporter = InterfaceMonitor.Program.CreateExporter("DRL_IPDR", conn);
				// The prefix carries the DocNum 101, not the DocEntry 1 that is passed in.
				XDocument xml = Export(exporter, 1, conn, "STU_StockTransacties_101_");
				Assert.Equal("P1", (string)xml.Descendants("localPrincipalID").Single());
				// The stored date 2026-12-01 comes out as 20261201.
				Assert.Equal("20261201", (string)xml.Descendants("DocDate").Single());
				Assert.Equal("REF1", (string)xml.Descendants("transactionReference").Single());
				// Each pipe-separated part becomes its own line, so the two parts of I1 and the
				// single I2 row give three lines with quantities 5, 3 and 4.
				Assert.Equal("I1,I1,I2", Values(xml, "stockUpdateLine", "sku"));
				Assert.Equal("5,3,4", Values(xml, "stockUpdateLine", "quantity"));
				Assert.Equal("B1,B2,L9", Values(xml, "stockUpdateLine", "batch"));
				Assert.Equal("20270101,20270201,20270315", Values(xml, "stockUpdateLine", "expiryDate"));
				// Key 1 maps to CB-1. Key 2 has a NULL custom batch, so that part falls back to
				// its batch B2. I2 has no key and keeps L9.
				Assert.Equal("CB-1,B2,L9", Values(xml, "stockUpdateLine", "customBatchName"));
				Assert.Equal("OK,QC,OK", Values(xml, "stockUpdateLine", "newStatus"));
				// A NULL reason code on the row comes out as SD, while the RC on the I2 row is
				// kept.
				Assert.Equal("SD,SD,RC", Values(xml, "stockUpdateLine", "reasonCode"));
				Assert.Equal("PCS,PCS,BOX", Values(xml, "stockUpdateLine", "uom"));

				// No document 2 exists, so the export reports false and sets no file name.
				Assert.False(exporter.Export(2, out byte[] bytes, out string fileName, conn));
				Assert.Null(fileName);

				// entries with equal keys merge; a single date beside several batches takes the row's date;
				// each line keeps its own warehouse
				TestDatabase.Execute(cs,
					"INSERT INTO \"OIGN\" VALUES (3, 103, '2026-12-02', 'REF3', 'P1');" +
					"INSERT INTO \"IGN1\" VALUES (3, 0, 'I3', 'Item 3', 8, '01', 'PCS', '5|3', '', '', 'OK|OK', '', NULL)," +
					" (3, 1, 'I4', 'Item 4', 3, '02', 'PCS', '2|1', 'C1|C2', '20270301', 'OK|OK', '', NULL)");
				// I3's parts 5 and 3 have equal keys, so they merge into one line of 8. I4's parts
				// differ by batch and stay as 2 and 1. Its lone date 20270301 reaches neither
				// batch, so every expiry date is empty.
				xml = Export(exporter, 3, conn, "STU_StockTransacties_103_");
				Assert.Equal("I3,I4,I4", Values(xml, "stockUpdateLine", "sku"));
				Assert.Equal("8,2,1", Values(xml, "stockUpdateLine", "quantity"));
				Assert.Equal(",C1,C2", Values(xml, "stockUpdateLine", "batch"));
				Assert.Equal(",,", Values(xml, "stockUpdateLine", "expiryDate"));
				// The storage location comes from each row's warehouse column, 01 for I3 and 02
				// for both I4 lines.
				Assert.Equal("01,02,02", Values(xml, "stockUpdateLine", "fromStorageLocation"));
			}
		}

		[Fact]
		public void SalesCreditNote_ExportsHeaderAndLinesWithTheirVatRates()
		{
			string cs = s_database.Value;
			// The second line has NULL order fields, which is why OrderNumber is expected as "17,"
			// with an empty second value.
			TestDatabase.Execute(cs,
				"INSERT INTO \"ORIN\" VALUES (7, 701, '2026-12-20', 'C1', 'Customer One', 'PO-9', 120.9, 21.9, 'EUR', 3, 'CPO', 'IM1', 'Initiator', 'DHL', 'SO-5');" +
				"INSERT INTO \"RIN1\" VALUES (7, 0, 'I1', 'Item 1', 2, 'PCS', 50, 50, 0, 100, 21, 21, 'V21', 17, 3)," +
				" (7, 1, 'I2', 'Item 2', 1, 'BOX', 9, 10, 10, 9, 0.9, 9, 'V9', NULL, NULL)");
			// Unlike the goods receipt exporter, this one is constructed directly and not looked
			// up through the monitor.
			var exporter = new SboSalesCreditNoteInterface();
			using (var conn = new SboConnection(cs))
			{
				conn.Open();
				// The file name prefix uses the DocNum 701.
				XDocument xml = Export(exporter, 7, conn, "CN_701_");
				XElement header = xml.Root.Element("header");
				Assert.Equal("701|20261220|C1|Customer One|PO-9|EUR", String.Join("|", new[] { "DocNum", "DocDate", "CardCode", "CardName", "NumAtCard", "DocCur" }.Select(n => (string)header.Element(n))));
				Assert.Equal(120.9m, (decimal)header.Element("DocTotal"));
				Assert.Equal(21.9m, (decimal)header.Element("VatSum"));
				Assert.Equal("CPO|IM1|Initiator|DHL|SO-5", String.Join("|", new[] { "CustomerPO", "InitiatorCode", "InitiatorName", "LogisticCarrierCode", "SalesOrderNumber" }.Select(n => (string)header.Element(n))));
				Assert.Equal(3m, (decimal)header.Element("Colli"));
				Assert.Equal("I1,I2", Values(xml, "line", "SKU"));
				Assert.Equal("0,1", Values(xml, "line", "LineNumber"));
				Assert.Equal("701,701", Values(xml, "line", "InvoiceNumber"));
				Assert.Equal("17,", Values(xml, "line", "OrderNumber"));
				Assert.Equal("V21,V9", Values(xml, "line", "VAT"));
				Assert.Equal(new[] { 21m, 9m }, xml.Descendants("line").Select(l => (decimal)l.Element("VATPercent")));
				Assert.Equal(new[] { 21m, 0.9m }, xml.Descendants("line").Select(l => (decimal)l.Element("LineVat")));
				Assert.Equal(new[] { 50m, 9m }, xml.Descendants("line").Select(l => (decimal)l.Element("UnitPriceWithDiscount")));

				Assert.False(exporter.Export(8, out byte[] bytes, out string fileName, conn));
			}
		}

		[Fact]
		public void Monitor_RunsTheItemExtensionByItsCodeAndWritesTheFile()
		{
			string cs = s_database.Value;
			// The folder is deleted first, so the file count at the end only sees files from this
			// run.
			string folder = Path.Combine(Path.GetTempPath(), "oblaro_export_out");
			if (Directory.Exists(folder))
			{
				Directory.Delete(folder, true);
			}
			// IM_O_CP is pointed at the temporary folder. M2 is inserted without the
			// dangerous-goods fields, so it relies on the column default.
			TestDatabase.Execute(cs,
				"UPDATE \"TORDENIA_CONF\" SET \"ConfigValue\" = '" + folder + "' WHERE \"Code\" = 'IM_O_CP';" +
				"INSERT INTO \"OITM\" (\"ItemCode\", \"DocEntry\", \"ItemName\", \"U_TORDENIA_DG_LIQSOL\", \"U_TORDENIA_DG_VOLKVE\") VALUES ('M1', 21, 'Liquid item', 'L', 1.5);" +
				"INSERT INTO \"OITM\" (\"ItemCode\", \"DocEntry\", \"ItemName\") VALUES ('M2', 22, 'Solid item')");

			// Run returns the path of the file it wrote, which must lie in the configured folder.
			string path = InterfaceMonitor.Program.Run("DRL_IMD", 21, cs);

			Assert.Equal(folder, Path.GetDirectoryName(path));
			XElement item = XDocument.Load(path).Root;
			Assert.Equal("M1", (string)item.Element("sku"));
			Assert.Equal("Liquid item", (string)item.Element("description"));
			Assert.Equal("L", (string)item.Element("Dg_LiquidOrSolid"));
			Assert.Equal(1.5, (double)item.Element("Dg_VolumeSolide"));
			Assert.Equal("S", (string)XDocument.Load(InterfaceMonitor.Program.Run("DRL_IMD", 22, cs)).Root.Element("Dg_LiquidOrSolid"));
			// Item 23 does not exist, so Run returns null and writes nothing, which leaves exactly
			// two files.
			Assert.Null(InterfaceMonitor.Program.Run("DRL_IMD", 23, cs));
			Assert.Equal(2, Directory.GetFiles(folder).Length);
		}
	}
}
