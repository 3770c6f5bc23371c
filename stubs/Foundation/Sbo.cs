// Stand-in for the maker's framework SBO data layer (Fensanix.Foundation.Data.Sbo.*): attributes, field
// types, converters, business object base classes, table definitions and recordsets, read and written on
// PostgreSQL.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using Fensanix.Foundation.Data.Sbo.BusinessObjects;
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions;
using Fensanix.Foundation.Diagnostics;

namespace Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions
{
	/// <summary>
	/// SBO user field types; the older and newer spellings name the same type.
	/// </summary>
	public enum SboFieldType
	{
		db_Alpha, db_Memo, db_Numeric, db_Date, db_Float,
		Alpha = db_Alpha, Alpha_Char = db_Alpha, Alphanumeric = db_Alpha, st_Alpha = db_Alpha,
		Memo = db_Memo, st_Text = db_Memo, Numeric = db_Numeric, Float = db_Float, st_Float = db_Float
	}

	public enum SboFieldSubType
	{
		st_NotApplicable, st_Price, st_Quantity,
		None = st_NotApplicable, NONE = st_NotApplicable, st_NONE = st_NotApplicable
	}

	public enum TordeniaFieldFunctionType
	{
		None,
		LastUserSign
	}

	public enum SboUserTableType
	{
		NoObject,
		Document,
		MasterData
	}
}

namespace Fensanix.Foundation.Data.Sbo.Attributes
{
	public struct SboValidValue
	{
		public string Value;
		public string Description;
	}

	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
	public class SboColumnDefinitionAttribute : Attribute
	{
		public SboColumnDefinitionAttribute(string name) { Name = name; }

		public SboColumnDefinitionAttribute(string name, string description, SboFieldType type) : this(name)
		{
			Description = description;
			FieldType = type;
		}

		public SboColumnDefinitionAttribute(string name, string description, SboFieldType type, int size, SboFieldSubType subType) : this(name, description, type)
		{
			Size = size;
			SubType = subType;
		}

		public string Name { get; }
		public string Description { get; }
		public SboFieldType FieldType { get; }
		public int Size { get; }
		public SboFieldSubType SubType { get; }
		public bool CanBeNull { get; set; } = true;
		public bool IsUserField { get; set; } = true;
		public bool IsPrimaryKey { get; set; }
		public bool IsMandatory { get; set; }
		public string DefaultValue { get; set; }
		public Type SboBOColumnConverterType { get; set; }
		public TordeniaFieldFunctionType FieldFunctionType { get; set; }
		public SboValidValue[] ValidColumnValues { get; set; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class SboTableDefinitionAttribute : Attribute
	{
		public SboTableDefinitionAttribute(string name) { Name = name; }

		public SboTableDefinitionAttribute(string name, string description, SboUserTableType type) : this(name) { }

		public string Name { get; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class SboObjectTypeAttribute : Attribute
	{
		public SboObjectTypeAttribute(string objectType) { ObjectType = objectType; }

		public string ObjectType { get; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class SboBusinessObjectAttribute : Attribute
	{
		public SboBusinessObjectAttribute(Type providerType, bool isInternal) { ProviderType = providerType; }

		public Type ProviderType { get; }
		public int TordeniaBoStyleVersion { get; set; }
	}

	/// <summary>
	/// Names the columns class documented for a table (documentation only).
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class SboCertificationDocGenColumnDescrAttribute : Attribute
	{
		public SboCertificationDocGenColumnDescrAttribute(Type columns) { }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class SboUserDefinedObjectAttribute : Attribute
	{
		public SboUserDefinedObjectAttribute(string table, string name) { }

		public bool CanFind { get; set; }
		public bool CanCreateDefaultForm { get; set; }
	}

	[AttributeUsage(AttributeTargets.Property)]
	public class SboUserDefinedObjectFieldAttribute : Attribute
	{
		public SboUserDefinedObjectFieldAttribute(bool findable, bool onForm = false) { }
	}
}

namespace Fensanix.Foundation.Data.Sbo.BusinessObjects.Convertors
{
	/// <summary>
	/// Converts between a property value and its column value.
	/// </summary>
	public interface ISboConvertor
	{
		object ConvertBOPropertyToColumn(object value);
		object ConvertColumnToBOProperty(object value);
	}

	/// <summary>
	/// bool &lt;-&gt; 'Y'/'N'.
	/// </summary>
	public class SboBooleanConvertor : ISboConvertor
	{
		public object ConvertBOPropertyToColumn(object value)
		{
			return value is bool b && b ? "Y" : "N";
		}

		public object ConvertColumnToBOProperty(object value)
		{
			return Convert.ToString(value).Trim() == "Y";
		}
	}

	/// <summary>
	/// TordeniaDocumentStatus &lt;-&gt; 'O'/'C'.
	/// </summary>
	public class TordeniaDocumentStatusConvertor : ISboConvertor
	{
		public object ConvertBOPropertyToColumn(object value)
		{
			return (TordeniaDocumentStatus)value == TordeniaDocumentStatus.Closed ? "C" : "O";
		}

		public object ConvertColumnToBOProperty(object value)
		{
			return Convert.ToString(value).Trim() == "C" ? TordeniaDocumentStatus.Closed : TordeniaDocumentStatus.Open;
		}
	}
}

namespace Fensanix.Foundation.Data.Sbo.BusinessObjects.Base
{
	/// <summary>
	/// Base of the business objects.
	/// </summary>
	public abstract class TordeniaBusinessObject : IDisposable
	{
		public void Dispose() { }
	}
}

namespace Fensanix.Foundation.Data.Sbo.BusinessObjects
{
	using Fensanix.Foundation.Data.Sbo.Attributes;
	using Fensanix.Foundation.Data.Sbo.BusinessObjects.Base;
	using Fensanix.Foundation.Data.Sbo.BusinessObjects.Convertors;

	public enum TordeniaDocumentStatus
	{
		Open,
		Closed
	}

	/// <summary>
	/// Business object keyed by an internal key.
	/// </summary>
	public abstract class TordeniaDataInternalKey : TordeniaBusinessObject
	{
		[SboColumnDefinition("InternalKey")]
		public int InternalKey { get; set; }
	}

	/// <summary>
	/// Line of a TordeniaBasicDocument.
	/// </summary>
	public abstract class TordeniaBasicDocumentLine : TordeniaBusinessObject
	{
		[SboColumnDefinition("DocEntry")]
		public int? DocEntry { get; set; }

		[SboColumnDefinition("LineNum")]
		public int? LineNum { get; set; }

		[SboColumnDefinition("LineStatus")]
		public string LineStatus { get; set; } = "O";

		[SboColumnDefinition("Version")]
		public int? Version { get; set; } = 1;
	}

	/// <summary>
	/// Reads and writes the columns of a business object class through its attributes.
	/// </summary>
	public class BusinessObjectMapping
	{
		private static readonly Dictionary<Type, BusinessObjectMapping> s_cache = new Dictionary<Type, BusinessObjectMapping>();

		public string Table { get; private set; }
		public List<KeyValuePair<PropertyInfo, SboColumnDefinitionAttribute>> Columns { get; private set; }

		public static BusinessObjectMapping Get(Type type)
		{
			lock (s_cache)
			{
				BusinessObjectMapping mapping;
				if (!s_cache.TryGetValue(type, out mapping))
				{
					mapping = new BusinessObjectMapping
					{
						Table = type.GetCustomAttribute<SboTableDefinitionAttribute>(true).Name,
						Columns = type.GetProperties().Select(p => new KeyValuePair<PropertyInfo, SboColumnDefinitionAttribute>(p, p.GetCustomAttribute<SboColumnDefinitionAttribute>(true)))
							.Where(p => p.Value != null).ToList()
					};
					s_cache[type] = mapping;
				}
				return mapping;
			}
		}

		public object ToColumn(KeyValuePair<PropertyInfo, SboColumnDefinitionAttribute> column, object bo)
		{
			object value = column.Key.GetValue(bo);
			if (column.Value.SboBOColumnConverterType != null)
			{
				value = ((ISboConvertor)Activator.CreateInstance(column.Value.SboBOColumnConverterType)).ConvertBOPropertyToColumn(value);
			}
			if (value is Enum)
			{
				value = Convert.ToInt32(value);
			}
			return value ?? DBNull.Value;
		}

		public void Read(object bo, IDataRecord record)
		{
			foreach (var column in Columns)
			{
				int ordinal;
				try
				{
					ordinal = record.GetOrdinal(column.Value.Name);
				}
				catch (IndexOutOfRangeException)
				{
					continue;
				}
				object value = record.IsDBNull(ordinal) ? null : record.GetValue(ordinal);
				if (column.Value.SboBOColumnConverterType != null)
				{
					value = ((ISboConvertor)Activator.CreateInstance(column.Value.SboBOColumnConverterType)).ConvertColumnToBOProperty(value);
				}
				else if (value != null)
				{
					Type target = Nullable.GetUnderlyingType(column.Key.PropertyType) ?? column.Key.PropertyType;
					value = target.IsEnum ? Enum.ToObject(target, value) : Convert.ChangeType(value is string s ? s.TrimEnd() : value, target, System.Globalization.CultureInfo.InvariantCulture);
				}
				column.Key.SetValue(bo, value);
			}
		}
	}
}

namespace Fensanix.Foundation.Data.Sbo.BusinessObjects.Generics
{
	using Fensanix.Foundation.Data.Sbo.Attributes;
	using Fensanix.Foundation.Data.Sbo.BusinessObjects.Base;
	using Fensanix.Foundation.Data.Sbo.BusinessObjects.Convertors;

	/// <summary>
	/// Document with a header row and lines, keyed by DocEntry.
	/// </summary>
	public abstract class TordeniaBasicDocument<TLine> : TordeniaBusinessObject where TLine : TordeniaBasicDocumentLine
	{
		[SboColumnDefinition("DocEntry")]
		public int? DocEntry { get; set; }

		[SboColumnDefinition("DocStatus", SboBOColumnConverterType = typeof(TordeniaDocumentStatusConvertor))]
		public TordeniaDocumentStatus DocStatus { get; set; }

		[SboColumnDefinition("ObjType")]
		public string ObjType { get; set; }

		[SboColumnDefinition("Version")]
		public int? Version { get; set; }

		public List<TLine> Lines { get; } = new List<TLine>();
	}
}

namespace Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions.Tables
{
	/// <summary>
	/// Columns every master-data user table has.
	/// </summary>
	public class SboUserTableMasterDataColumns
	{
		public static class Code { public const string NAME = "Code"; }
		public static class Name { public const string NAME = "Name"; }
	}

	/// <summary>
	/// Columns of the standard purchase delivery note lines (PDN1).
	/// </summary>
	public class SboPurchaseDeliveryNoteLineTable
	{
		public class Columns
		{
			public static class DocEntry { public const string NAME = "DocEntry"; }
			public static class LineNum { public const string NAME = "LineNum"; }
		}
	}

	/// <summary>
	/// Columns every document header table inherits.
	/// </summary>
	public class TordeniaDocument2Table
	{
		public const string TableDefXml = @"<TableDefXml name=""TordeniaDocument2""><columnDef name=""DocEntry"" type=""INTEGER"" identity=""true"" /><columnDef name=""Version"" type=""INTEGER"" default=""1"" /><columnDef name=""CreateDate"" type=""TIMESTAMP"" nullable=""true"" /><primaryKey><column name=""DocEntry"" /></primaryKey></TableDefXml>";

		public class Columns
		{
			public static class DocEntry { public const string NAME = "DocEntry"; }
			public static class Version { public const string NAME = "Version"; }
		}
	}

	/// <summary>
	/// Columns every document line table inherits.
	/// </summary>
	public class TordeniaDocumentLineTable
	{
		public const string TableDefXml = @"<TableDefXml name=""TordeniaDocumentLine""><columnDef name=""DocEntry"" type=""INTEGER"" /><columnDef name=""LineNum"" type=""INTEGER"" /><primaryKey><column name=""DocEntry"" /><column name=""LineNum"" /></primaryKey></TableDefXml>";

		public class Columns
		{
			public static class DocEntry { public const string NAME = "DocEntry"; }
			public static class LineNum { public const string NAME = "LineNum"; }
		}
	}
}

namespace Fensanix.Foundation.Data.Sbo.Extensions.Interfacing
{
	/// <summary>
	/// An export extension: writes one document into a file.
	/// </summary>
	public interface ISboExportInterface
	{
		bool Export(int docEntry, out byte[] fileBytes, out string fileName, TordeniaDbConnection conn);
	}
}

namespace Fensanix.Foundation.Data.Sbo.Utilities
{
	/// <summary>
	/// Runs queries and scripts on a connection.
	/// </summary>
	public static class SboRecordsetHelper
	{
		public static ISboRecordset RunQuery(ILog log, string query, TordeniaDbConnection conn)
		{
			log.Debug(query);
			var table = new DataTable();
			using (var cmd = conn.CreateCommand(query))
			using (var reader = cmd.ExecuteReader())
			{
				table.Load(reader);
			}
			return new SboRecordset(table);
		}

		public static void RunSqlScript(ILog log, string script, TordeniaDbConnection conn)
		{
			log.Debug(script);
			using (var cmd = conn.CreateCommand(script))
			{
				cmd.ExecuteNonQuery();
			}
		}

		private class SboRecordset : ISboRecordset
		{
			private readonly DataTable m_table;
			private int m_row;

			public SboRecordset(DataTable table) { m_table = table; }

			public bool EoF { get { return m_row >= m_table.Rows.Count; } }

			/// <summary>
			/// At the end the fields keep the values of the last record, as in SBO.
			/// </summary>
			public object this[string column]
			{
				get
				{
					object value = m_table.Rows[Math.Min(m_row, m_table.Rows.Count - 1)][column];
					return value is DBNull ? null : value;
				}
			}

			public T GetTypedValue<T>(string column)
			{
				object value = this[column];
				if (value == null)
				{
					return default(T);
				}
				return (T)Convert.ChangeType(value, Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T), System.Globalization.CultureInfo.InvariantCulture);
			}

			public void MoveNext() { m_row++; }

			public void Dispose() { m_table.Dispose(); }
		}
	}
}

namespace Fensanix.Foundation.Data.Sbo.BusinessObjects
{
	/// <summary>
	/// Forward-only result of a query.
	/// </summary>
	public interface ISboRecordset : IDisposable
	{
		bool EoF { get; }
		object this[string column] { get; }
		T GetTypedValue<T>(string column);
		void MoveNext();
	}
}
