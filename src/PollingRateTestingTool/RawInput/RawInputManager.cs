/*
 * Attaches to the WPF window's handle as a WinForms NativeWindow so raw input messages reach
 * WndProc, which hands their handles to a single static RawInput.
 */
using System;
using System.Windows.Forms;

namespace PollingRateTestTool
{
	public class RawInputManager : NativeWindow
	{
		static IntPtr usbNotifyHandle = IntPtr.Zero;
		static RawInput MouseDriver;

		/// <summary>
		/// Forwards to the static driver, so subscribing works only after a constructor has run.
		/// </summary>
		public event RawInput.DeviceMouseMoveEventHandler OnMouseMove
		{
			add { MouseDriver.MouseMove += value; }
			remove { MouseDriver.MouseMove -= value; }
		}

		public RawInputManager(IntPtr parentHandle, bool captureOnlyInForeground)
		{
			AssignHandle(parentHandle);
			MouseDriver = new RawInput(parentHandle, captureOnlyInForeground);
		}

		~RawInputManager()
		{
			// Unregister so that no error is returned to caller
			Win32API.UnregisterDeviceNotification(usbNotifyHandle);
		}
		protected override void WndProc(ref Message message) {
			if (0xFF == message.Msg) //RawInput
			{
				MouseDriver.ProcessRawMouseInput(message.LParam);
			}
			// Pass message to default handler
			base.WndProc(ref message);
		}
	}
}
