// Stand-in for the SBO client's UI API SAPbouiCOM: the application and its menu tree, as the plugin names them.
using System.Collections.Generic;

namespace SAPbouiCOM
{
	public enum BoMenuType
	{
		mt_STRING,
		mt_POPUP
	}

	/// <summary>
	/// The running client: its menu tree.
	/// </summary>
	public class Application
	{
		public Menus Menus { get; } = new Menus();
	}

	public class MenuItem
	{
		public MenuItem(string uid, string caption, BoMenuType type)
		{
			UID = uid;
			String = caption;
			Type = type;
		}

		public string UID { get; }
		public string String { get; }
		public BoMenuType Type { get; }
		public Menus SubMenus { get; } = new Menus();
	}

	/// <summary>
	/// Sub menus of a menu item, in order.
	/// </summary>
	public class Menus : List<MenuItem>
	{
		/// <summary>
		/// The sub menu with the given unique id, or null.
		/// </summary>
		public MenuItem Item(string uid)
		{
			return Find(m => m.UID == uid);
		}
	}
}
