/*
 * Plugs the OblaRo features into the add-on host. At startup it writes the user permissions for
 * the batch allocation and cycle count task forms. It adds one menu entry under each of two
 * existing parent menus. When one of those entries is clicked, it opens a new instance of the
 * matching form. Both permissions are written in one transaction. A failure there is logged and
 * reported in the status bar without stopping the plugin from loading.
 */
using System;
using System.Reflection;
using Fensanix.Foundation.Data.Sbo;
using Fensanix.Foundation.Data.Sbo.BusinessObjects;
using Fensanix.Foundation.Diagnostics;
using Fensanix.Foundation.SboGui;
using Fensanix.Foundation.SboGui.Utilities;
using Fensanix.Sbo.Garratec.OblaRo.AddOnPlugin.Definitions;
using Fensanix.Sbo.Garratec.OblaRo.AddOnPlugin.Forms;
using SAPbouiCOM;
using Application = SAPbouiCOM.Application;

namespace Fensanix.Sbo.Garratec.OblaRo.AddOnPlugin
{
	public class TordeniaOblaRoAddOnPlugin : SboAddOnPlugin
	{
		public TordeniaOblaRoAddOnPlugin(SboAddOn addOn) : base(addOn)
		{
		}

		public override void InitializePlugin()
		{
			base.InitializePlugin();

			this.AddUpdateUserPermissions();
			this.RegisterMenuItemEventActions();

			this.LoadMasterData();
			RegisterForms();
		}

		private void RegisterForms()
		{
		}

		private void LoadMasterData()
		{
		}

		private void AddUpdateUserPermissions()
		{
			try
			{
				// Both permission writes share one ambient transaction; the SBO connection is
				// enlisted in it so they commit together. If anything throws before Complete,
				// disposing the scope rolls both back.
				using (var transactionScope = TordeniaDbConnection.GetNewTransactionScope())
				{
					this.AddOn.SboConnection.EnlistTransaction(System.Transactions.Transaction.Current);

					this.AddOn.AddUpdateUserPermission(TordeniaUserPermissionCodesOblaRo.BATCH_ALLOCATION, "Bravetor batch allocation", TordeniaFormTypeOblaRo.BRAVETOR_BATCH_ALLOCATION, SboUserPermissionOptions.AllowAccess, "TORDENIA_PR", false);
					this.AddOn.AddUpdateUserPermission(TordeniaUserPermissionCodesOblaRo.MOV_CYCLE_COUNT_TASK, "Bravetor cycle count tasks", TordeniaFormTypeOblaRo.BRAVETOR_CYCLE_COUNT_TASK, SboUserPermissionOptions.AllowAccess, "TORDENIA_PR", false);

					transactionScope.Complete();
				}
			}
			catch (Exception e)
			{
				s_log.Error(e);
				this.AddOn.SetStatusBarMessage("Failed to add/update user permissions: {0}", SboStatusBarMessageTime.MEDIUM, SboStatusBarMessageType.ERROR, e.Message);
			}
		}

		private void RegisterMenuItemEventActions()
		{

		}

		[CLSCompliant(false)]
		public override void AddMenuItems(Application application, MenuItem rootMenuItem, MenuItem addOnMenuItem)
		{
			base.AddMenuItems(application, rootMenuItem, addOnMenuItem);

			// Each entry is added only when its parent menu lookup returns non-null; otherwise it
			// is silently skipped.
			var purchaseMenu = rootMenuItem.SubMenus.Item("TORDENIA_0031");
			if (purchaseMenu != null)
			{
				application.AddMenuItem(purchaseMenu, TordeniaMenuUIDOblaRo.DR_BATCH_ALLOCATIONMENU, "Bravetor batch toewijzing", BoMenuType.mt_STRING);
			}

			var toolsMenu = rootMenuItem.SubMenus.Item("TORDENIA_0026");
			if (toolsMenu != null)
			{
				application.AddMenuItem(toolsMenu, TordeniaMenuUIDOblaRo.MOV_CYCLE_COUNT_TASK, "Bravetor cycle count task", BoMenuType.mt_STRING);
			}
		}

		public override void OnMenuEvent(MenuEventArgs e)
		{
			base.OnMenuEvent(e);

			// Handles only the after-action pass, so the host has already processed the click
			// once.
			if (e.BeforeAction == false)
			{
				switch (e.MenuUID)
				{
					case TordeniaMenuUIDOblaRo.DR_BATCH_ALLOCATIONMENU:
					{
						// A fresh unique UID per click lets several windows of the same form be
						// open at once; the null parent form opens it standalone.
						var form = new TordeniaBravetorBatchAllocationForm(this.AddOn, SboApplicationHelper.GetUniqueID(), null);
						this.AddOn.AddUserForm(form);
					}
					break;
					case TordeniaMenuUIDOblaRo.MOV_CYCLE_COUNT_TASK:
					{
						var form = new TordeniaCycleCountTaskMovForm(this.AddOn, SboApplicationHelper.GetUniqueID(), null);
						this.AddOn.AddUserForm(form);
					}
					break;
				}
			}
		}

		public override void OnItemEvent(ApplicationItemEventArgs e)
		{
		}

		public override void SaveFeedbackDataToDatabase()
		{
		}

		/// <summary>
		/// Logger named after the declaring type, found by reflection during static initialization.
		/// </summary>
		private static readonly ILog s_log = LogProvider.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
	}
}
