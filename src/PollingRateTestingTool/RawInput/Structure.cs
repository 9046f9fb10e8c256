/*
 * Interop declarations for the Win32 raw input and device-info calls: structures marshaled in
 * field order and enums carrying the native constants. InputData is what GetRawInputData fills,
 * RawInputDevice what registration sends, and the explicit-layout types overlay alternative views
 * of the same bytes.
 */
using System;
using System.Runtime.InteropServices;

namespace PollingRateTestTool
{
	public struct InputData
	{
		/// <summary>
		/// The header comes first; its marshaled size is passed as cbSizeHeader, and the
		/// device-specific union follows.
		/// </summary>
		public Rawinputheader header;
		public RawData data;
	}

	public struct Rawinputheader
	{
		public uint dwType;
		public uint dwSize;
		public IntPtr hDevice;
		public IntPtr wParam;
	}

	/// <summary>
	/// Field order and sizes must match the native registration record, because Marshal.SizeOf of
	/// this struct is sent as the element size.
	/// </summary>
	public struct RawInputDevice
	{
		public HidUsagePage usUsagePage;
		public HidUsage usUsage;
		public RawInputDeviceFlags dwFlags;
		public IntPtr hwndTarget;
	}

	public enum HidUsagePage : ushort
	{
		GENERIC = 0x01
	}

	public enum HidUsage : ushort
	{
		Mouse = 0x02
	}

	/// <summary>
	/// Flags combine with |, e.g. DEVNOTIFY | INPUTSINK = 0x2100.
	/// </summary>
	[Flags]
	public enum RawInputDeviceFlags : int
	{
		NONE = 0,
		INPUTSINK = 0x00000100,
		DEVNOTIFY = 0x00002000
	}

	internal enum BroadcastDeviceType : int
	{
	}

	internal struct RAWMOUSE
	{
		public ushort usFlags;
		public uint ulButtons;
		public uint ulRawButtons;
		public int lLastX;
		public int lLastY;
		public uint ulExtraInformation;
	}

	internal struct RAWKEYBOARD
	{
		public ushort MakeCode;
		public ushort Flags;
		public ushort Reserved;
		public ushort VKey;
		public uint Message;
		public uint ExtraInformation;
	}

	enum RawInputDeviceInfo : uint
	{
		COMMAND_PREPARSEDDATA = 0x20000005,
		COMMAND_DEVICENAME = 0x20000007,
		COMMAND_DEVICEINFO = 0x2000000B,
		COMMAND_PREPARSEDDATALENGTH = 0x20000006
	}

	internal struct RAWHID
	{
		public uint dwSizeHid;
		public uint dwCount;
		public byte bRawData;
	}
	/// <summary>
	/// Size and Type occupy the first 8 bytes; the three info views share offset 8, and only the
	/// one matching Type holds meaningful data.
	/// </summary>
	[StructLayout(LayoutKind.Explicit)]
	public struct DeviceInfo
	{
		[FieldOffset(0)]
		public int Size;
		[FieldOffset(4)]
		public int Type;
		[FieldOffset(8)]
		public DeviceInfoMouse MouseInfo;
		[FieldOffset(8)]
		public DeviceInfoKeyboard KeyboardInfo;
		[FieldOffset(8)]
		public DeviceInfoHid HIDInfo;
	}
	public struct DeviceInfoMouse
	{
		public uint Id;
		public uint NumberOfButtons;
		public uint SampleRate;
		/// <summary>
		/// Marshaled as a 4-byte Win32 BOOL.
		/// </summary>
		[MarshalAs(UnmanagedType.Bool)]
		public bool HasHorizontalWheel;
	}
	public struct DeviceInfoKeyboard
	{
		public uint Type;
		public uint SubType;
		public uint KeyboardMode;
		public uint NumberOfFunctionKeys;
		public uint NumberOfIndicators;
		public uint NumberOfKeysTotal;
	}
	public struct DeviceInfoHid
	{
		public uint VendorID;
		public uint ProductID;
		public uint VersionNumber;
		public ushort UsagePage;
		public ushort Usage;
	}

	public enum RawInputDataCommand : uint
	{
		RID_HEADER = 0x10000005,
		RID_INPUT = 0x10000003
	}

	/// <summary>
	/// Mouse, keyboard and HID views all start at offset 0 over the same memory; the header's
	/// dwType says which one applies.
	/// </summary>
	[StructLayout(LayoutKind.Explicit)]
	public struct RawData
	{
		[FieldOffset(0)]
		internal RAWMOUSE mouse;
		[FieldOffset(0)]
		internal RAWKEYBOARD keyboard;
		[FieldOffset(0)]
		internal RAWHID hid;
	}

	internal struct RAWINPUTDEVICELIST
	{
		public IntPtr hwnDevice;
		public DeviceType dwType;
	}

	public enum DeviceType : int
	{
		RimTypeMouse = 0,
		RimTypeKeyboard = 1,
		RimTypeHid = 2
	}

	public enum DeviceNotificationFlags : int
	{
		DEVICE_NOTIFY_WINDOW_HANDLE = 0,
		DEVICE_NOTIFY_SERVICE_HANDLE = 1,
		DEVICE_NOTIFY_ALL_INTERFACE_CLASSES = 4
	}
	[StructLayout(LayoutKind.Explicit)]
	public struct RAWINPUT
	{
		[FieldOffset(0)]
		internal RAWMOUSE mouse;
		[FieldOffset(0)]
		internal RAWKEYBOARD keyboard;
		[FieldOffset(0)]
		internal RAWHID hid;
	}
}
