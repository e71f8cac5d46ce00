/*
 * Declares a debug-print callback interface and enums for call, mobile and line states and serial
 * number kinds. OnCallCallState here is a separate type from the enum of the same name in the
 * other namespace, so values need a cast to convert between them.
 */
namespace AgentClient.Softphone.Plantronics3
{
	public interface DebugLogger
	{
		void DebugPrint(string methodname, string str);
	}

	public enum OnCallCallState
	{
		Ringing,
		OnCall,
		Idle
	}

	public enum MobileCallState
	{
		Ringing,
		OnCall,
		Idle
	}

	public enum Multiline_LineType
	{
		PC,
		Mobile,
		Deskphone
	}

	public enum SerialNumberTypes
	{
		Headset,
		Base
	}
}
