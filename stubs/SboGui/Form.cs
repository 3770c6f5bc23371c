// Stand-in for the maker's screen framework Fensanix.Foundation.SboGui: a form of the add-on on a WinForms form,
// with its controls, data sources, data tables, form mode and the navigation menus.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Fensanix.Foundation.SboGui.Controls;
using Fensanix.Foundation.SboGui.Data;

namespace Fensanix.Foundation.SboGui
{
	public class SboFormSettings
	{
		public bool Enabled { get; set; }
	}

	public class SboFormObject
	{
		public SboFormSettings Settings { get; } = new SboFormSettings();
	}

	public abstract class SboForm
	{
		private readonly HashSet<string> m_enabledMenus = new HashSet<string>();
		private SboFormMode m_formMode;

		protected SboForm(SboAddOn parent, string formUID, SboForm parentForm)
		{
			Parent = parent;
			UniqueID = formUID;
			Window = new System.Windows.Forms.Form { Text = formUID, Size = new Size(400, 300) };
			Window.Activated += (s, e) => { Parent.ActiveForm = this; OnFormActivated(this); };
			Window.FormClosed += (s, e) => Parent.Forms.Remove(this);
			Controls = new SboControlCollection(this);
		}

		protected SboForm(SboAddOn parent, SboForm parentForm) : this(parent, Utilities.SboApplicationHelper.GetUniqueID(), parentForm) { }

		public SboAddOn Parent { get; }
		public string UniqueID { get; }
		public System.Windows.Forms.Form Window { get; }
		public SboFormObject InternalSboFormObject { get; } = new SboFormObject();
		public SboControlCollection Controls { get; }
		public SboUserDataSources UserDataSources { get; } = new SboUserDataSources();
		public SboChooseFromLists ChooseFromLists { get; } = new SboChooseFromLists();
		public SboDataTables DataTables { get; private set; }
		public string LocalizationKey { get; set; }
		public string DefButton { get; set; }
		public bool IsClosed { get; private set; }

		public SboFormMode FormMode
		{
			get { return m_formMode; }
			set
			{
				m_formMode = value;
				SboControl ok = Controls.Find("1");
				if (ok != null)
				{
					((SboButton)ok).Caption = OkCaption;
				}
			}
		}

		/// <summary>
		/// The client's caption of button 1 in the form mode.
		/// </summary>
		internal string OkCaption
		{
			get { return m_formMode == SboFormMode.fm_ADD_MODE ? "Add" : m_formMode == SboFormMode.fm_FIND_MODE ? "Find" : m_formMode == SboFormMode.fm_UPDATE_MODE ? "Update" : "OK"; }
		}

		public string Title { get { return Window.Text; } set { Window.Text = value; } }
		public Size ClientSize { get { return Window.ClientSize; } set { Window.ClientSize = value; } }
		public Size Size { get { return Window.Size; } set { Window.Size = value; } }
		public Point Location { get { return Window.Location; } set { Window.Location = value; } }
		public int Width { get { return Window.Width; } }
		public int Height { get { return Window.Height; } }

		public virtual void Initialize()
		{
			DataTables = new SboDataTables(Parent);
		}

		public void EnableMenu(string menuId) { m_enabledMenus.Add(menuId); }

		public void DisableMenu(string menuId) { m_enabledMenus.Remove(menuId); }

		public bool IsMenuEnabled(string menuId) { return m_enabledMenus.Contains(menuId); }

		public void Close()
		{
			IsClosed = true;
			Parent.Forms.Remove(this);
			if (ReferenceEquals(Parent.ActiveForm, this))
			{
				Parent.ActiveForm = Parent.Forms.LastOrDefault();
			}
			Window.Close();
		}

		/// <summary>
		/// Routes the data menus (find, add, navigation, refresh) that the form enabled.
		/// </summary>
		public void HandleMenuEvent(MenuEventArgs e)
		{
			if (!IsMenuEnabled(e.MenuUID))
			{
				return;
			}
			switch (e.MenuUID)
			{
				case "1290": OnFirstRecordPressed(e.BeforeAction); break;
				case "1289": OnPreviousRecordPressed(e.BeforeAction); break;
				case "1288": OnNextRecordPressed(e.BeforeAction); break;
				case "1291": OnLastRecordPressed(e.BeforeAction); break;
				case "1281": OnFindPressed(e.BeforeAction); break;
				case "1282": OnAddPressed(e.BeforeAction); break;
				case "1304": OnRefreshPressed(e); break;
			}
		}

		/// <summary>
		/// An item's event; a changed item of the form's data turns OK mode into update mode.
		/// </summary>
		internal void RaiseItemEvent(SboControl control, ItemEventArgs e)
		{
			if (e.ItemChanged && control.AffectsFormMode && FormMode == SboFormMode.fm_OK_MODE)
			{
				FormMode = SboFormMode.fm_UPDATE_MODE;
			}
			OnAllItemEvents(e);
		}

		protected virtual void OnFirstRecordPressed(bool beforeAction) { }
		protected virtual void OnPreviousRecordPressed(bool beforeAction) { }
		protected virtual void OnNextRecordPressed(bool beforeAction) { }
		protected virtual void OnLastRecordPressed(bool beforeAction) { }
		protected virtual void OnFindPressed(bool beforeAction) { }
		protected virtual void OnAddPressed(bool beforeAction) { }
		protected virtual void OnRefreshPressed(MenuEventArgs e) { }
		protected virtual void OnFormActivated(SboForm sender) { }
		protected virtual void OnAllItemEvents(ItemEventArgs e) { }
	}

	/// <summary>
	/// The items of a form, in the order they were added.
	/// </summary>
	public class SboControlCollection : IEnumerable
	{
		private readonly SboForm m_form;
		private readonly List<SboControl> m_controls = new List<SboControl>();

		public SboControlCollection(SboForm form) { m_form = form; }

		public T Add<T>(string uniqueID) where T : SboControl, new()
		{
			var control = new T();
			control.Attach(m_form, uniqueID);
			m_controls.Add(control);
			m_form.Window.Controls.Add(control.Control);
			return control;
		}

		public SboControl Find(string uniqueID)
		{
			return m_controls.Find(c => c.UniqueID == uniqueID);
		}

		public SboControl this[string uniqueID] { get { return Find(uniqueID); } }

		public IEnumerator GetEnumerator() { return m_controls.ToList().GetEnumerator(); }
	}
}
