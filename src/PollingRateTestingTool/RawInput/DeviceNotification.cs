/*
 * Interop layout for a device-interface broadcast record; fields are marshaled in declaration
 * order.
 */
using System;
using System.Runtime.InteropServices;

namespace PollingRateTestTool
{
	internal struct BroadcastDeviceInterface
	{
		public int DbccSize;
		public BroadcastDeviceType BroadcastDeviceType;
		public int DbccReserved;
		public Guid DbccClassguid;
		public char DbccName;
	};
}
