/*
 * Shows a small Bravetor batch allocation window, registered by attribute under its form type and
 * menu UID. Initialize lays out an allocate button and an OK button. A click on the allocate
 * button opens a small database connection and hands it to the OblaRo batch allocation provider,
 * which runs the allocation. While that runs, a wait cursor and a progress bar are shown, and a
 * lock flag makes repeated clicks do nothing.
 */
using System.Drawing;
using System.Reflection;
using Fensanix.Foundation.Data.Sbo;
using Fensanix.Foundation.Diagnostics;
using Fensanix.Foundation.SboGui;
using Fensanix.Foundation.SboGui.Attributes;
using Fensanix.Foundation.SboGui.Controls;
using Fensanix.Foundation.WinGui;
using Fensanix.Sbo.Garratec.OblaRo.AddOnPlugin.Definitions;
using Fensanix.Sbo.Garratec.OblaRo.Providers;

namespace Fensanix.Sbo.Garratec.OblaRo.AddOnPlugin.Forms
{
	[SboForm(SboFormLoadType.Embedded, TordeniaFormTypeOblaRo.BRAVETOR_BATCH_ALLOCATION, TordeniaMenuUIDOblaRo.DR_BATCH_ALLOCATIONMENU)]
	public class TordeniaBravetorBatchAllocationForm : SboForm
	{
		private struct Defs
		{
			public const string BTN_ALLOCATE_BATCH = "TORDENIA_0001";

			/// <summary>
			/// Item ID "1" is the SAP Business One UI's standard OK button ID, which lets DefButton
			/// point at it.
			/// </summary>
			public const string BTN_OK_ID = "1";
		}

		private SboButton m_btnAllocateBatches;

		private static readonly ILog s_log = LogProvider.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		private SboProgressBar m_progressBar;

		private SboButton m_btnOk;

		/// <summary>
		/// Re-entrancy guard, true only while an allocation is running in the click handler.
		/// </summary>
		private bool m_isLocked;

		public TordeniaBravetorBatchAllocationForm(SboAddOn parent, string formUID, SboForm parentForm) : base(parent, formUID, parentForm)
		{

		}

		public TordeniaBravetorBatchAllocationForm(SboAddOn parent, SboForm parentForm) : base(parent, parentForm)
		{

		}

		public override void Initialize()
		{
			base.Initialize();

			this.FormMode = SboFormMode.BROWSE;
			this.Title = "Bravetor batch toewijzing";

			// Layout trace: the allocate button sits at top 20 and is 190 wide, leaving 20 px each
			// side in the 230 window. Top then becomes 50, the OK button goes at 80, and the
			// client height is 50 + 70 = 120.
			int top = 20;
			int width = 230;
			this.m_btnAllocateBatches = this.Controls.Add<SboButton>(Defs.BTN_ALLOCATE_BATCH);
			this.m_btnAllocateBatches.Left = 20;
			this.m_btnAllocateBatches.Top = top;
			top += 30;
			this.m_btnAllocateBatches.Width = width - 40;
			this.m_btnAllocateBatches.Height = 20;
			this.m_btnAllocateBatches.Caption = "Batch toewijzen";
			this.m_btnAllocateBatches.Click += this.m_btnAllocateBatches_Click;

			this.m_btnOk = this.Controls.Add<SboButton>(Defs.BTN_OK_ID);
			this.m_btnOk.Left = 20;
			this.m_btnOk.Top = top + 30;
			this.m_btnOk.Width = 80;
			this.m_btnOk.Height = 20;

			this.DefButton = Defs.BTN_OK_ID;

			this.ClientSize = new Size(width, top + 70);
		}

		private void m_btnAllocateBatches_Click(object sender, SboButtonEventArgs e)
		{
			// A click that arrives while an allocation is still running is ignored rather than
			// queued.
			if (this.m_isLocked == false)
			{
				this.m_isLocked = true;
				try
				{
					using (var cursor = new CursorHelper(System.Windows.Forms.Cursors.WaitCursor))
					{
						// Stored in a field rather than a local, so the finally block can stop and
						// dispose it if opening the connection or allocating throws.
						this.m_progressBar = this.Parent.Host.CreateProgressBar("Toewijzen van batches ...", 100, false);
						using (var dbConnection = TordeniaDbConnectionMgr.GI.GetOpenDbConnection(TordeniaDbConnectionType.SMALL))
						{
							// Fixed halfway value out of 100, since AllocateBatches reports no
							// progress of its own.
							this.m_progressBar.Value = 50;
							var batchAllocProvider = new TordeniaBatchAllocationProviderOblaRo(dbConnection);
							batchAllocProvider.AllocateBatches();
						}
						// On success the bar is released and nulled here, so the finally block
						// skips it and the success message is not shown alongside an active bar.
						if (this.m_progressBar != null)
						{
							this.m_progressBar.Stop();
							this.m_progressBar.Dispose();
							this.m_progressBar = null;
						}
						this.Parent.SetStatusBarMessage("De batches zijn toegewezen.", SboStatusBarMessageTime.MEDIUM, SboStatusBarMessageType.SUCCESS);
					}
				}
				finally
				{
					if (this.m_progressBar != null)
					{
						this.m_progressBar.Stop();
						this.m_progressBar.Dispose();
						this.m_progressBar = null;
					}
					// Reset in finally so an exception cannot leave the button permanently
					// unresponsive.
					this.m_isLocked = false;
				}
			}
		}
	}
}
