// Stand-in for the SBO client (a host program): a plain WinForms main window that logs on to the company
// database, loads the plugin through the add-on base class, builds the menus and shows the add-on's forms as
// child windows, with a status bar and a progress bar.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Fensanix.Foundation.SboGui;
using Fensanix.Sbo.Garratec.OblaRo.AddOnPlugin;

namespace SboClient
{
	public class MainWindow : Form
	{
		private const string CONNECTION_STRING = "Server=localhost;CompanyDB=SBODemo_US_56;ExtraDb=TORDENIA_SBODemo_US_56;UseTrusted=False;DbUserName=sa;DbPassword=<db-password>;UserName=manager;Password=<password>;DBCultureInfo=en-US";

		private readonly MenuStrip m_menu = new MenuStrip();
		private readonly StatusStrip m_status = new StatusStrip();
		private readonly ToolStripStatusLabel m_statusText = new ToolStripStatusLabel();
		private readonly ToolStripProgressBar m_progress = new ToolStripProgressBar { Visible = false };
		private readonly SAPbouiCOM.Application m_application = new SAPbouiCOM.Application();

		public MainWindow(string connectionString)
		{
			Text = "SBO client";
			Size = new Size(1200, 800);
			IsMdiContainer = true;
			m_status.Items.Add(m_statusText);
			m_status.Items.Add(m_progress);
			Controls.Add(m_status);
			Controls.Add(m_menu);
			MainMenuStrip = m_menu;

			AddOn = new SboAddOn(new Host(this), connectionString);
			var root = new SAPbouiCOM.MenuItem("43520", "Modules", SAPbouiCOM.BoMenuType.mt_POPUP);
			root.SubMenus.Add(new SAPbouiCOM.MenuItem("TORDENIA_0031", "Purchasing", SAPbouiCOM.BoMenuType.mt_POPUP));
			root.SubMenus.Add(new SAPbouiCOM.MenuItem("TORDENIA_0026", "Tools", SAPbouiCOM.BoMenuType.mt_POPUP));
			var addOnMenu = new SAPbouiCOM.MenuItem("TORDENIA_ADDON", "Add-on", SAPbouiCOM.BoMenuType.mt_POPUP);
			root.SubMenus.Add(addOnMenu);
			m_application.Menus.Add(root);
			var data = new SAPbouiCOM.MenuItem("1280", "Data", SAPbouiCOM.BoMenuType.mt_POPUP);
			// Only these seven Data menu entries exist in this window, while the real client's
			// Data menu has further standard entries, such as Remove, Duplicate and Add Row, that
			// this window does not offer.
			foreach (var item in new[] { "1281 Find", "1282 Add", "1290 First", "1289 Previous", "1288 Next", "1291 Last", "1304 Refresh" })
			{
				data.SubMenus.Add(new SAPbouiCOM.MenuItem(item.Substring(0, 4), item.Substring(5), SAPbouiCOM.BoMenuType.mt_STRING));
			}
			m_application.Menus.Add(data);

			Plugin = new TordeniaOblaRoAddOnPlugin(AddOn);
			Plugin.InitializePlugin();
			Plugin.AddMenuItems(m_application, root, addOnMenu);
			foreach (SAPbouiCOM.MenuItem item in m_application.Menus)
			{
				m_menu.Items.Add(CreateMenu(item));
			}
		}

		public SboAddOn AddOn { get; }
		public TordeniaOblaRoAddOnPlugin Plugin { get; }
		public string StatusText { get { return m_statusText.Text; } }

		private ToolStripMenuItem CreateMenu(SAPbouiCOM.MenuItem item)
		{
			var menu = new ToolStripMenuItem(item.String) { Name = item.UID };
			foreach (SAPbouiCOM.MenuItem sub in item.SubMenus)
			{
				menu.DropDownItems.Add(CreateMenu(sub));
			}
			if (item.SubMenus.Count == 0)
			{
				menu.Click += (s, e) => AddOn.OnMenuEvent(item.UID);
			}
			return menu;
		}

		/// <summary>
		/// Clicks the menu item with the given unique id, as the user would.
		/// </summary>
		public void ClickMenu(string uid)
		{
			FindMenu(m_menu.Items, uid).PerformClick();
		}

		private static ToolStripMenuItem FindMenu(ToolStripItemCollection items, string uid)
		{
			foreach (ToolStripMenuItem item in items)
			{
				ToolStripMenuItem found = item.Name == uid ? item : FindMenu(item.DropDownItems, uid);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		[STAThread]
		public static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.Run(new MainWindow(args.Length > 0 ? args[0] : CONNECTION_STRING));
		}

		private class Host : SboAddOnHost
		{
			private readonly MainWindow m_window;

			public Host(MainWindow window) { m_window = window; }

			public override void SetStatusBarMessage(string text, SboStatusBarMessageTime time, SboStatusBarMessageType type)
			{
				base.SetStatusBarMessage(text, time, type);
				m_window.m_statusText.Text = text;
				m_window.m_statusText.ForeColor = type == SboStatusBarMessageType.Error ? Color.Red : type == SboStatusBarMessageType.Success ? Color.Green : Color.Black;
			}

			/// <summary>
			/// Asks the user; a window that is not shown (a test's) takes DialogAnswer.
			/// </summary>
			public override DialogResult ShowMessageBox(string text, MessageBoxButtons buttons)
			{
				return m_window.Visible ? MessageBox.Show(m_window, text, m_window.Text, buttons) : base.ShowMessageBox(text, buttons);
			}

			public override SboProgressBar CreateProgressBar(string text, int maximum, bool stoppable)
			{
				m_window.m_progress.Maximum = maximum;
				m_window.m_progress.Visible = true;
				m_window.m_statusText.Text = text;
				var bar = new ProgressBar(m_window.m_progress, text, maximum);
				ProgressBars.Add(bar);
				return bar;
			}

			public override void ShowForm(SboForm form)
			{
				form.Window.MdiParent = m_window;
				form.Window.Show();
			}
		}

		private class ProgressBar : SboProgressBar
		{
			private readonly ToolStripProgressBar m_bar;

			public ProgressBar(ToolStripProgressBar bar, string text, int maximum) : base(text, maximum) { m_bar = bar; }

			public override int Value { get { return m_bar.Value; } set { m_bar.Value = value; } }

			public override void Stop()
			{
				base.Stop();
				m_bar.Visible = false;
			}

			public override void Dispose() { Stop(); }
		}
	}
}
