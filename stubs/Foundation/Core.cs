// Stand-in for the maker's framework Fensanix.Foundation (core, diagnostics, collections, resources,
// reflection, WinGui helpers): only the members the project calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace Fensanix.Foundation
{
	/// <summary>
	/// Exception raised by the framework and the add-ons for business errors.
	/// </summary>
	public class FensanixException : Exception
	{
		public FensanixException(string message) : base(message) { }
	}

	/// <summary>
	/// Builds (and logs) the framework's standard error messages.
	/// </summary>
	public static class FensanixErrors
	{
		public static string BusinessObjectChangedByOtherUser(Diagnostics.ILog log, string type, string key)
		{
			string msg = string.Format("{0} {1} was changed by another user; reload it and try again.", type, key);
			log.Warn(msg);
			return msg;
		}

		public static string TordeniaDocumentHasNoLines(Diagnostics.ILog log, int? docEntry)
		{
			string msg = string.Format("The document {0} has no lines.", docEntry);
			log.Warn(msg);
			return msg;
		}
	}
}

namespace Fensanix.Foundation.Data
{
	/// <summary>
	/// Value conversions of database values.
	/// </summary>
	public static class Convertor
	{
		public static int? ConvertToInt32Nullable(object value)
		{
			if (value == null || value is DBNull || value.ToString() == string.Empty)
			{
				return null;
			}
			return Convert.ToInt32(value, CultureInfo.InvariantCulture);
		}
	}
}

namespace Fensanix.Foundation.Diagnostics
{
	/// <summary>
	/// Logger as the framework hands it out.
	/// </summary>
	public interface ILog
	{
		void Debug(object message, Exception exception = null);
		void Warn(object message, Exception exception = null);
		void Error(object message, Exception exception = null);
	}

	/// <summary>
	/// Hands out loggers; messages at or above the console level are written to standard error.
	/// </summary>
	public static class LogProvider
	{
		private static int s_consoleLevel = 2;
		private static readonly string[] s_levels = { "DEBUG", "INFO", "WARN", "ERROR" };

		public static ILog GetLogger(Type type)
		{
			return new Logger(type.FullName);
		}

		public static void SetConsoleAppender(string level)
		{
			s_consoleLevel = Array.IndexOf(s_levels, level.ToUpperInvariant());
		}

		private class Logger : ILog
		{
			private readonly string m_name;

			public Logger(string name) { m_name = name; }

			public void Debug(object message, Exception exception = null) { Write(0, message, exception); }

			public void Warn(object message, Exception exception = null) { Write(2, message, exception); }

			public void Error(object message, Exception exception = null) { Write(3, message, exception); }

			private void Write(int level, object message, Exception exception)
			{
				if (level >= s_consoleLevel)
				{
					Console.Error.WriteLine("{0} {1}: {2}{3}", s_levels[level], m_name, message, exception == null ? "" : " " + exception);
				}
			}
		}
	}
}

namespace Fensanix.Foundation.Collections
{
	public class TordeniaDictionary<TKey, TValue> : Dictionary<TKey, TValue> { }

	public class TordeniaSortedDictionary<TKey, TValue> : SortedDictionary<TKey, TValue> { }
}

namespace Fensanix.Foundation.Resources
{
	public static class ResourceHelper
	{
		public static string ReadResourceContentAsString(Assembly assembly, string name)
		{
			using (Stream stream = assembly.GetManifestResourceStream(name))
			{
				if (stream == null)
				{
					throw new FensanixException("Resource not found: " + name);
				}
				using (var reader = new StreamReader(stream))
				{
					return reader.ReadToEnd();
				}
			}
		}
	}
}

namespace Fensanix.Foundation.Reflection
{
	public static class ReflectionHelper
	{
		public static string GetTypeAndAssemblyName(Type type)
		{
			return type.FullName + ", " + type.Assembly.GetName().Name;
		}
	}
}

namespace Fensanix.Foundation.WinGui
{
	/// <summary>
	/// Shows the given cursor until disposed.
	/// </summary>
	public class CursorHelper : IDisposable
	{
		private readonly System.Windows.Forms.Cursor m_previous;

		public CursorHelper(System.Windows.Forms.Cursor cursor)
		{
			m_previous = System.Windows.Forms.Cursor.Current;
			System.Windows.Forms.Cursor.Current = cursor;
		}

		public void Dispose()
		{
			System.Windows.Forms.Cursor.Current = m_previous;
		}
	}
}
