/*
 * Declares an empty public class with no members or behavior.
 */
namespace PollingRateTestTool
{
	public class MouseMoveEvent
	{
	}
}
