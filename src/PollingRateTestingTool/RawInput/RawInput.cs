/*
 * Registers a window for raw mouse input and, for each raw input handle passed in, reads the input
 * packet and raises MouseMove. RawInputManager creates it and feeds it handles taken from window
 * messages.
 */
using System.Runtime.InteropServices;
using System.Collections.Generic;

namespace PollingRateTestTool
{
	public class RawInput
	{
		public event DeviceMouseMoveEventHandler MouseMove;
		public delegate void DeviceMouseMoveEventHandler(object sender, MouseMoveEventArg e);

		readonly Dictionary<System.IntPtr, MouseMoveEvent> MousedeviceList;
		readonly object padLock = new object();
		public int cnt = 0;

		MouseMoveEvent MouseMoveEvent = new MouseMoveEvent();

		static InputData _rawBuffer;

		/// <summary>
		/// captureOnlyInForeground false adds INPUTSINK so input is delivered even while the window
		/// is in the background; a failed registration throws.
		/// </summary>
		public RawInput(System.IntPtr hwnd, bool captureOnlyInForeground)
		{
			MousedeviceList = new Dictionary<System.IntPtr, MouseMoveEvent>();

			RawInputDevice[] rawInputDevice = new RawInputDevice[1];
			rawInputDevice[0].usUsagePage = HidUsagePage.GENERIC;
			rawInputDevice[0].usUsage = HidUsage.Mouse;
			rawInputDevice[0].dwFlags = RawInputDeviceFlags.DEVNOTIFY | (captureOnlyInForeground ? RawInputDeviceFlags.NONE : RawInputDeviceFlags.INPUTSINK);

			rawInputDevice[0].hwndTarget = hwnd;

			if (!Win32API.RegisterRawInputDevices(rawInputDevice, (uint)rawInputDevice.Length, (uint)Marshal.SizeOf(rawInputDevice[0])))
			{
				throw new System.ApplicationException("Regist Failed");
			}
		}

		public int ProcessRawMouseInput(System.IntPtr hdevice)
		{
			int size = 0;
			// The first call with a null buffer only reports the needed size; the second fills the
			// shared static buffer, and a byte count other than that size returns 1 without
			// raising the event.
			Win32API.GetRawInputData(hdevice, RawInputDataCommand.RID_INPUT, System.IntPtr.Zero, ref size, Marshal.SizeOf(typeof(Rawinputheader)));
			int result = Win32API.GetRawInputData(hdevice, RawInputDataCommand.RID_INPUT, out _rawBuffer, ref size, Marshal.SizeOf(typeof(Rawinputheader)));
			if (result != size)
			{
				return 1;
			}
			if (MouseMove != null)
				MouseMove(this, new MouseMoveEventArg(MouseMoveEvent));

			return 0;
		}
	}
}
