/*
 * P/Invoke signatures for raw input registration, raw input reads, device enumeration and device
 * notifications, plus a helper naming device types. SetLastError lets callers read the Win32 error
 * code through Marshal.GetLastWin32Error after a failure.
 */
using System;
using System.Runtime.InteropServices;

namespace PollingRateTestTool
{
	public class Win32API
	{
		[DllImport("User32.dll", SetLastError = true)]
		[return: MarshalAsAttribute(UnmanagedType.Bool)]
		internal static extern bool RegisterRawInputDevices(RawInputDevice[] pRawInputDevices, uint uiNumDevices, uint cbSize);

		/// <summary>
		/// Taking IntPtr lets callers pass IntPtr.Zero to query the required size in pcbSize before
		/// a real read.
		/// </summary>
		[DllImport("User32.dll", SetLastError = true)]
		internal static extern int GetRawInputData(
			IntPtr hRawInput, RawInputDataCommand uiCommand, [Out] IntPtr pData,
			[In, Out] ref int pcbSize, int cbSizeHeader);

		/// <summary>
		/// Same entry point, marshaling straight into an InputData struct instead of raw memory.
		/// </summary>
		[DllImport("User32.dll", SetLastError = true)]
		internal static extern int GetRawInputData(
			IntPtr hRawInput, RawInputDataCommand command, out InputData buffer,
			[In, Out] ref int size, int cbSizeHeader);

		[DllImport("User32.dll", SetLastError = true)]
		internal static extern uint GetRawInputDeviceList(IntPtr pRawInputDeviceList, ref uint numberDevices, uint size);

		[DllImport("User32.dll", SetLastError = true)]
		internal static extern uint GetRawInputDeviceInfo(IntPtr hDevice, RawInputDeviceInfo command, IntPtr pData, ref uint size);

		/// <summary>
		/// Private overload that fills a DeviceInfo directly; it does not set SetLastError.
		/// </summary>
		[DllImport("user32.dll")]
		private static extern uint GetRawInputDeviceInfo(
			IntPtr hDevice, uint command, ref DeviceInfo data, ref uint dataSize);

		[DllImport("user32.dll", SetLastError = true)]
		internal static extern IntPtr RegisterDeviceNotification(IntPtr hRecipient, IntPtr NotificationFilter, DeviceNotificationFlags Flags);

		[DllImport("user32.dll", SetLastError = true)]
		[return: MarshalAsAttribute(UnmanagedType.Bool)]
		internal static extern bool UnregisterDeviceNotification(IntPtr Handle);

		public static string GetDeviceType(DeviceType device)
		{
			// Determine Device Type
			string deviceType = "";
			// Any value outside the three named types, e.g. (DeviceType)5, yields "UNKNOWN".
			switch (device)
			{
				case DeviceType.RimTypeMouse:
					deviceType = "MOUSE";
					break;
				case DeviceType.RimTypeKeyboard:
					deviceType = "KEYBOARD";
					break;
				case DeviceType.RimTypeHid:
					deviceType = "HID";
					break;
				default:
					deviceType = "UNKNOWN";
					break;
			}
			return deviceType;
		}
	}

}
