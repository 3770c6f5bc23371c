// Stand-in for the base product Fensanix.Sbo.Garratec.Data: its configuration, extension and workflow
// records with their providers, the table definitions the project extends, and the goods receipt
// extension interface.
using System.IO;
using Fensanix.Foundation.Data.Sbo;
using Fensanix.Foundation.Data.Sbo.Attributes;
using Fensanix.Foundation.Data.Sbo.BusinessObjects;
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Base;
using Fensanix.Foundation.Data.Sbo.Extensions.Interfacing;
using Fensanix.Foundation.Data.Sbo.Providers;
using Fensanix.Sbo.Garratec.Data.BusinessObjects;
using Npgsql;

namespace Fensanix.Sbo.Garratec.Data.BusinessObjects
{
	/// <summary>
	/// A configuration setting, keyed by code.
	/// </summary>
	[SboTableDefinition("TORDENIA_CONF")]
	public class TordeniaConfig : TordeniaBusinessObject
	{
		[SboColumnDefinition("Code")]
		public string Code { get; set; }

		[SboColumnDefinition("Name")]
		public string Name { get; set; }

		[SboColumnDefinition("ConvertorCode")]
		public string ConvertorCode { get; set; }

		[SboColumnDefinition("IsSystemConfig", SboBOColumnConverterType = typeof(Fensanix.Foundation.Data.Sbo.BusinessObjects.Convertors.SboBooleanConvertor))]
		public bool IsSystemConfig { get; set; }

		[SboColumnDefinition("ConfigValue")]
		public string ConfigValue { get; set; }
	}

	/// <summary>
	/// A registered extension: its code, type code and the class that implements it.
	/// </summary>
	[SboTableDefinition("TORDENIA_EXTN")]
	public class TordeniaExtension : TordeniaBusinessObject
	{
		[SboColumnDefinition("Code")]
		public string Code { get; set; }

		[SboColumnDefinition("Name")]
		public string Name { get; set; }

		[SboColumnDefinition("ExtensionTypeCode")]
		public string ExtensionTypeCode { get; set; }

		[SboColumnDefinition("Type")]
		public string Type { get; set; }
	}

	/// <summary>
	/// A parameter of an extension.
	/// </summary>
	[SboTableDefinition("TORDENIA_EXTP")]
	public class TordeniaExtensionParameter : TordeniaBusinessObject
	{
		[SboColumnDefinition("Code")]
		public string Code { get; set; }

		[SboColumnDefinition("Name")]
		public string Name { get; set; }

		[SboColumnDefinition("ExtensionCode")]
		public string ExtensionCode { get; set; }

		[SboColumnDefinition("ConvertorCode")]
		public string ConvertorCode { get; set; }

		[SboColumnDefinition("DefaultValue")]
		public string DefaultValue { get; set; }

		[SboColumnDefinition("GeneralParameterCode")]
		public string GeneralParameterCode { get; set; }
	}

	[SboTableDefinition("TORDENIA_WFLW")]
	public class TordeniaWorkflow : TordeniaDataInternalKey
	{
		[SboColumnDefinition("Name")]
		public string Name { get; set; }

		[SboColumnDefinition("ObjType")]
		public string ObjType { get; set; }
	}

	[SboTableDefinition("TORDENIA_WFSC")]
	public class TordeniaWorkflowScript : TordeniaDataInternalKey
	{
		[SboColumnDefinition("Name")]
		public string Name { get; set; }

		[SboColumnDefinition("ExecutionType")]
		public string ExecutionType { get; set; }

		[SboColumnDefinition("Source")]
		public string Source { get; set; }
	}
}

namespace Fensanix.Sbo.Garratec.Data.Providers
{
	public class TordeniaConfigProvider : TordeniaBusinessObjectProvider<TordeniaConfig>
	{
		public TordeniaConfigProvider(TordeniaDbConnection conn) : base(conn, "Code") { }
	}

	public class TordeniaExtensionProvider : TordeniaBusinessObjectProvider<TordeniaExtension>
	{
		public TordeniaExtensionProvider(TordeniaDbConnection conn) : base(conn, "Code") { }
	}

	public class TordeniaExtensionParameterProvider : TordeniaBusinessObjectProvider<TordeniaExtensionParameter>
	{
		public TordeniaExtensionParameterProvider(TordeniaDbConnection conn) : base(conn, "Code") { }
	}

	public class TordeniaWorkflowProvider : TordeniaInternalKeyProvider<TordeniaWorkflow>
	{
		public TordeniaWorkflowProvider(TordeniaDbConnection conn) : base(conn) { }

		public TordeniaWorkflow GetWorkflowByName(string name)
		{
			var found = GetBOs("\"Name\" = @name", new NpgsqlParameter("name", name));
			return found.Count == 0 ? null : found[0];
		}
	}

	public class TordeniaWorkflowScriptProvider : TordeniaInternalKeyProvider<TordeniaWorkflowScript>
	{
		public TordeniaWorkflowScriptProvider(TordeniaDbConnection conn) : base(conn) { }

		/// <summary>
		/// Stores the script's source read from the file (the stand-in keeps the source; it compiles nothing).
		/// </summary>
		public void UpdateSourceFromFileAndCompile(TordeniaWorkflowScript script, string path, TordeniaDbConnection conn)
		{
			script.Source = File.ReadAllText(path);
			UpdateBO(script);
		}
	}
}

namespace Fensanix.Sbo.Garratec.Data.BusinessObjects.Definitions.Tables
{
	public class TordeniaBusinessPartnerTable
	{
		public class Columns { }
	}

	public class TordeniaLogisticUnitIDTable
	{
		public const string NAME = "TORDENIA_LUID";

		public class Columns
		{
			public static class InternalKey { public const string NAME = "InternalKey"; }
		}
	}

	public class TordeniaProductionOrderTable
	{
		public class Columns { }
	}
}

namespace Fensanix.Sbo.Garratec.Data.Extensions.Interfacing
{
	/// <summary>
	/// Export extension for goods receipts (OIGN).
	/// </summary>
	public interface ISboGoodsReceiptInterface : ISboExportInterface
	{
	}

	/// <summary>
	/// Export extension for item master data (OITM), extension type ISBOIMD.
	/// </summary>
	public interface ISboItemMasterDataInterface : ISboExportInterface
	{
	}

	/// <summary>
	/// Export extension for sales credit notes (ORIN), extension type ISBOSCN.
	/// </summary>
	public interface ISboSalesCreditNoteInterface : ISboExportInterface
	{
	}
}
