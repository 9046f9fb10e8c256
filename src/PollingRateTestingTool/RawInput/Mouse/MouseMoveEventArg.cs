/*
 * Event arguments wrapping a MouseMoveEvent, exposed through a property with a private setter.
 */
using System;

namespace PollingRateTestTool
{
	public class MouseMoveEventArg : EventArgs
	{
		public MouseMoveEvent MouseMoveEvent { get; private set; }

		public MouseMoveEventArg(MouseMoveEvent arg)
		{
			this.MouseMoveEvent = arg;
		}
	}
}
