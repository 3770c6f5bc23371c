using Fensanix.Foundation.SboGui.Controls.Matrix;

namespace Fensanix.Sbo.Garratec.OblaRo.AddOnPlugin.Forms
{
	internal partial class TordeniaCycleCountTaskMovForm
	{
		/// <summary>
		/// Handles the item code link of the task lines: the header row links to nothing, a line row is left to
		/// the client, which opens the item.
		/// </summary>
		/// <param name="sender">The task lines matrix</param>
		/// <param name="e">Event arguments</param>
		private void m_taskLinesMatrix_LinkPressed(object sender, SboMatrixEventArgs e)
		{
			if (e.Row == 0)
			{
				e.Cancel = true;
			}
		}
	}
}
