// Stand-in for the maker's screen framework Fensanix.Foundation.SboGui: the add-on, its plugin base class,
// the host it runs in, forms on WinForms, events, status bar, progress bar and localized texts.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Fensanix.Foundation.Data.Sbo;
using Fensanix.Foundation.SboGui.Controls;
using Fensanix.Foundation.SboGui.Data;

namespace Fensanix.Foundation.SboGui
{
	public enum SboStatusBarMessageTime { Short, Medium, Long, SHORT = Short, MEDIUM = Medium, LONG = Long }

	public enum SboStatusBarMessageType { None, Warning, Error, Success, NONE = None, WARNING = Warning, ERROR = Error, SUCCESS = Success }

	public enum SboUserPermissionOptions { NoAccess, ReadOnly, AllowAccess }

	public enum SboFormMode { fm_OK_MODE, fm_UPDATE_MODE, fm_ADD_MODE, fm_FIND_MODE, BROWSE = fm_OK_MODE }

	public enum SboBusinessObjectType { BoBusinessPartners, BoItems }

	public enum SboUserDataSourceDataType { dst_String }

	public class MenuEventArgs : EventArgs
	{
		public MenuEventArgs(string menuUID, bool beforeAction)
		{
			MenuUID = menuUID;
			BeforeAction = beforeAction;
		}

		public string MenuUID { get; }
		public bool BeforeAction { get; }
		public bool BubbleEvent { get; set; } = true;
	}

	public class ApplicationItemEventArgs : EventArgs { }

	public class ItemEventArgs : EventArgs
	{
		public bool BeforeAction { get; set; }
		public bool ActionSucces { get; set; } = true;
		public bool ItemChanged { get; set; }
	}

	/// <summary>
	/// What the client offers the add-on: status bar, progress bar, message box and showing forms.
	/// This plain host keeps the last status message and answers message boxes with DialogAnswer.
	/// </summary>
	public class SboAddOnHost
	{
		public string StatusText { get; private set; }
		public SboStatusBarMessageType StatusType { get; private set; }
		public DialogResult DialogAnswer { get; set; } = DialogResult.OK;
		public List<SboProgressBar> ProgressBars { get; } = new List<SboProgressBar>();

		public virtual void SetStatusBarMessage(string text, SboStatusBarMessageTime time, SboStatusBarMessageType type)
		{
			StatusText = text;
			StatusType = type;
		}

		public virtual DialogResult ShowMessageBox(string text, MessageBoxButtons buttons)
		{
			return DialogAnswer;
		}

		public virtual SboProgressBar CreateProgressBar(string text, int maximum, bool stoppable)
		{
			var bar = new SboProgressBar(text, maximum);
			ProgressBars.Add(bar);
			return bar;
		}

		public virtual void ShowForm(SboForm form) { }
	}

	/// <summary>
	/// A progress bar of the client; Stop and Dispose end it.
	/// </summary>
	public class SboProgressBar : IDisposable
	{
		public SboProgressBar(string text, int maximum)
		{
			Text = text;
			Maximum = maximum;
		}

		public string Text { get; }
		public int Maximum { get; }
		public virtual int Value { get; set; }
		public bool IsStopped { get; private set; }

		public virtual void Stop() { IsStopped = true; }

		public virtual void Dispose() { IsStopped = true; }
	}

	/// <summary>
	/// Plain texts of the localization keys the screens use; an unknown key stands for itself.
	/// </summary>
	public class ScreenLocalizer
	{
		private readonly Dictionary<string, string> m_texts = new Dictionary<string, string>
		{
			{ "Garratec.AddOn.Errors.NotNumeric", "The value must be a whole number." },
			{ "Garratec.AddOn.Errors.HoursNotValid", "The time must be an hour as HHMM, at most 2359." },
			{ "Garratec.AddOn.CycleCountTaskMovForm.Errors.NoResultsFound", "No cycle count task meets the filter." },
			{ "Garratec.AddOn.Messages.ChangesLost", "Unsaved changes will be lost. Continue?" }
		};

		public string Localize(string key, string defaultText = null)
		{
			string text;
			return m_texts.TryGetValue(key, out text) ? text : defaultText ?? key;
		}
	}

	/// <summary>
	/// The add-on as the client runs it: its connection, its plugins, its forms and the host.
	/// </summary>
	public class SboAddOn
	{
		private readonly List<SboAddOnPlugin> m_plugins = new List<SboAddOnPlugin>();

		public SboAddOn(SboAddOnHost host, string connectionString)
		{
			Host = host;
			TordeniaDbConnectionMgr.GI.ConnectionString = connectionString;
			SboConnection = TordeniaDbConnectionMgr.GI.GetOpenSboConnection();
		}

		public SboAddOnHost Host { get; }
		public SboConnection SboConnection { get; }
		public ScreenLocalizer ScreenLocalizer { get; } = new ScreenLocalizer();
		public List<SboForm> Forms { get; } = new List<SboForm>();
		public SboForm ActiveForm { get; set; }

		public void AddPlugin(SboAddOnPlugin plugin)
		{
			m_plugins.Add(plugin);
		}

		/// <summary>
		/// Adds or updates a user permission (OUPT) under its parent.
		/// </summary>
		public void AddUpdateUserPermission(string code, string name, string formType, SboUserPermissionOptions options, string parent, bool isItem)
		{
			using (var cmd = SboConnection.CreateCommand("INSERT INTO \"OUPT\" (\"AbsId\", \"Name\", \"FormType\", \"Options\", \"Father\", \"IsItem\") VALUES (@code, @name, @formType, @options, @parent, @isItem) " +
				"ON CONFLICT (\"AbsId\") DO UPDATE SET \"Name\" = EXCLUDED.\"Name\", \"FormType\" = EXCLUDED.\"FormType\", \"Options\" = EXCLUDED.\"Options\", \"Father\" = EXCLUDED.\"Father\", \"IsItem\" = EXCLUDED.\"IsItem\""))
			{
				cmd.Parameters.AddWithValue("code", code);
				cmd.Parameters.AddWithValue("name", name);
				cmd.Parameters.AddWithValue("formType", formType);
				cmd.Parameters.AddWithValue("options", options.ToString());
				cmd.Parameters.AddWithValue("parent", parent);
				cmd.Parameters.AddWithValue("isItem", isItem ? "Y" : "N");
				cmd.ExecuteNonQuery();
			}
		}

		public void SetStatusBarMessage(string format, SboStatusBarMessageTime time, SboStatusBarMessageType type, params object[] args)
		{
			Host.SetStatusBarMessage(args.Length == 0 ? format : string.Format(format, args), time, type);
		}

		public void SetStatusBarMessageLocalized(string key, SboStatusBarMessageTime time, SboStatusBarMessageType type)
		{
			Host.SetStatusBarMessage(ScreenLocalizer.Localize(key), time, type);
		}

		public DialogResult ShowMessageBoxLocalized(string key, MessageBoxButtons buttons)
		{
			return Host.ShowMessageBox(ScreenLocalizer.Localize(key), buttons);
		}

		/// <summary>
		/// Initializes the form, makes it the active form and has the host show it.
		/// </summary>
		public void AddUserForm(SboForm form)
		{
			Forms.Add(form);
			ActiveForm = form;
			form.Initialize();
			Host.ShowForm(form);
		}

		/// <summary>
		/// A menu click: the plugins and the active form see it before and after the action.
		/// </summary>
		public void OnMenuEvent(string menuUID)
		{
			foreach (bool before in new[] { true, false })
			{
				var e = new MenuEventArgs(menuUID, before);
				foreach (SboAddOnPlugin plugin in m_plugins.ToList())
				{
					RunHandler(() => plugin.OnMenuEvent(e));
				}
				if (ActiveForm != null)
				{
					RunHandler(() => ActiveForm.HandleMenuEvent(e));
				}
			}
		}

		/// <summary>
		/// Runs an event handler as the client does: an error that it throws shows on the status bar.
		/// </summary>
		internal bool RunHandler(Action handler)
		{
			try
			{
				handler();
				return true;
			}
			catch (Exception ex)
			{
				Host.SetStatusBarMessage(ex.Message, SboStatusBarMessageTime.Medium, SboStatusBarMessageType.Error);
				return false;
			}
		}
	}

	/// <summary>
	/// Base class of the plugins the add-on loads.
	/// </summary>
	public abstract class SboAddOnPlugin
	{
		protected SboAddOnPlugin(SboAddOn addOn)
		{
			AddOn = addOn;
			addOn.AddPlugin(this);
		}

		public SboAddOn AddOn { get; }

		public virtual void InitializePlugin() { }

		[CLSCompliant(false)]
		public virtual void AddMenuItems(SAPbouiCOM.Application application, SAPbouiCOM.MenuItem rootMenuItem, SAPbouiCOM.MenuItem addOnMenuItem) { }

		public virtual void OnMenuEvent(MenuEventArgs e) { }

		public virtual void OnItemEvent(ApplicationItemEventArgs e) { }

		public virtual void SaveFeedbackDataToDatabase() { }
	}

	/// <summary>
	/// Suspends the layout of a form until disposed.
	/// </summary>
	public class Freezer : IDisposable
	{
		private readonly SboForm m_form;

		public Freezer(SboForm form)
		{
			m_form = form;
			m_form.Window.SuspendLayout();
		}

		public void Dispose()
		{
			m_form.Window.ResumeLayout();
		}
	}
}

namespace Fensanix.Foundation.SboGui.Utilities
{
	public static class SboApplicationHelper
	{
		private static int s_lastID;

		/// <summary>
		/// A form id not handed out before in this client.
		/// </summary>
		public static string GetUniqueID()
		{
			return "F_" + System.Threading.Interlocked.Increment(ref s_lastID);
		}

		/// <summary>
		/// Adds a menu item under the parent menu, once.
		/// </summary>
		public static SAPbouiCOM.MenuItem AddMenuItem(this SAPbouiCOM.Application application, SAPbouiCOM.MenuItem parent, string uid, string caption, SAPbouiCOM.BoMenuType type)
		{
			SAPbouiCOM.MenuItem item = parent.SubMenus.Item(uid);
			if (item == null)
			{
				item = new SAPbouiCOM.MenuItem(uid, caption, type);
				parent.SubMenus.Add(item);
			}
			return item;
		}
	}
}

namespace Fensanix.Foundation.SboGui.Attributes
{
	public enum SboFormLoadType { Embedded, OnStart }

	[AttributeUsage(AttributeTargets.Class)]
	public class SboFormAttribute : Attribute
	{
		public SboFormAttribute(SboFormLoadType loadType, string formType, string menuUID)
		{
			FormType = formType;
			MenuUID = menuUID;
		}

		public string FormType { get; }
		public string MenuUID { get; }
	}
}
