// Stand-in for the base product's interface monitor (a host program): one short console example that looks an
// export extension up by its code in TORDENIA_EXTN, calls its Export for one document and writes the file into
// the path of config IM_O_CP.
using System;
using System.Collections.Generic;
using System.IO;
using Fensanix.Foundation.Data.Sbo;
using Fensanix.Foundation.Data.Sbo.Extensions.Interfacing;
using Fensanix.Sbo.Garratec.Data.Providers;
using Fensanix.Sbo.Garratec.OblaRo.BusinessObjects.Definitions;

namespace InterfaceMonitor
{
	public static class Program
	{
		private const string CONNECTION_STRING = "Server=localhost;CompanyDB=SBODemo_US_56;ExtraDb=TORDENIA_SBODemo_US_56;UseTrusted=False;DbUserName=sa;DbPassword=<db-password>;UserName=manager;Password=<password>;DBCultureInfo=en-US";

		/// <summary>
		/// InterfaceMonitor &lt;extension code&gt; &lt;docEntry&gt; [connection string]
		/// </summary>
		public static int Main(string[] args)
		{
			if (args.Length < 2)
			{
				Console.Error.WriteLine("usage: InterfaceMonitor <extension code> <docEntry> [connection string]");
				return 2;
			}
			string file;
			try
			{
				file = Run(args[0], int.Parse(args[1]), args.Length > 2 ? args[2] : CONNECTION_STRING);
			}
			catch (KeyNotFoundException e)
			{
				Console.WriteLine(e.Message);
				return 1;
			}
			Console.WriteLine(file == null ? "Nothing to export for " + args[1] : "Written " + file);
			return file == null ? 1 : 0;
		}

		/// <summary>
		/// Runs the export; returns the path of the written file, or null when the extension exported nothing.
		/// </summary>
		public static string Run(string code, int docEntry, string connectionString)
		{
			using (var conn = new SboConnection(connectionString))
			{
				conn.Open();
				if (!CreateExporter(code, conn).Export(docEntry, out byte[] bytes, out string fileName, conn))
				{
					return null;
				}
				string folder = new TordeniaConfigProvider(conn).GetBO(TordeniaConfigCodesMOV.INTERFACE_MONITOR_CUST_OUT_PATH).ConfigValue;
				Directory.CreateDirectory(folder);
				string path = Path.Combine(folder, fileName);
				File.WriteAllBytes(path, bytes);
				return path;
			}
		}

		/// <summary>
		/// Creates the export extension registered in TORDENIA_EXTN under the code; KeyNotFoundException when none is.
		/// </summary>
		public static ISboExportInterface CreateExporter(string code, TordeniaDbConnection conn)
		{
			var extension = new TordeniaExtensionProvider(conn).GetBO(code) ?? throw new KeyNotFoundException("Unknown extension " + code);
			return (ISboExportInterface)Activator.CreateInstance(Type.GetType(extension.Type, true));
		}
	}
}
