/*
 * Returning true drops key-down messages before WinForms dispatches them; every other message
 * passes through.
 */
using System.Windows.Forms;

namespace PollingRateTestTool
{
	public class PreMessageFilter : IMessageFilter
	{
		const int WM_KEYDOWN = 0x0100;

		public bool PreFilterMessage(ref Message m)
		{
			if (m.Msg == WM_KEYDOWN)
				return true;
			else
				return false;
		}
	}
}
