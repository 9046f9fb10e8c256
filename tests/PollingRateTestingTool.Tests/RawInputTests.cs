/*
 * Unit tests check that the raw-input interop structs marshal to Win32 sizes for the current
 * pointer width, that device types map to names with an UNKNOWN fallback, and that the message
 * filter consumes key-down but passes key-up.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using PollingRateTestTool;
using Xunit;

namespace PollingRateTestingTool.Tests
{
	public class RawInputTests
	{
		[Fact]
		public void InteropLayoutsMatchWin32()
		{
			int header = Marshal.SizeOf(typeof(Rawinputheader));
			// On 64-bit this is 8 + 2 * 8 = 24 bytes; on 32-bit it is 16.
			Assert.Equal(8 + 2 * IntPtr.Size, header);
			Assert.Equal(8 + IntPtr.Size, Marshal.SizeOf(typeof(RawInputDevice)));
			Assert.Equal(24, Marshal.SizeOf(typeof(RawData)));
			Assert.Equal(header + 24, Marshal.SizeOf(typeof(InputData)));
		}

		[Fact]
		public void GetDeviceTypeNamesEachType()
		{
			Assert.Equal("MOUSE", Win32API.GetDeviceType(DeviceType.RimTypeMouse));
			Assert.Equal("KEYBOARD", Win32API.GetDeviceType(DeviceType.RimTypeKeyboard));
			Assert.Equal("HID", Win32API.GetDeviceType(DeviceType.RimTypeHid));
			// A value cast from 3, outside the three named types, must fall back to UNKNOWN.
			Assert.Equal("UNKNOWN", Win32API.GetDeviceType((DeviceType)3));
		}

		[Fact]
		public void PreMessageFilterSwallowsOnlyKeyDown()
		{
			PreMessageFilter filter = new PreMessageFilter();
			// 0x0100 and 0x0101 are the Win32 WM_KEYDOWN and WM_KEYUP messages.
			Message keyDown = Message.Create(IntPtr.Zero, 0x0100, IntPtr.Zero, IntPtr.Zero);
			Message keyUp = Message.Create(IntPtr.Zero, 0x0101, IntPtr.Zero, IntPtr.Zero);
			Assert.True(filter.PreFilterMessage(ref keyDown));
			Assert.False(filter.PreFilterMessage(ref keyUp));
		}
	}
}
