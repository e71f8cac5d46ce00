/*
 * Reports a virtual key as pressed when GetKeyState returns any value other than 0 or 1.
 */
using AgentClient.CrossCutting.DllImports;

namespace AgentClient.App
{
	internal static class KeyPressed
	{
		internal static bool IsKeyPressed( VirtualKey testKey )
		{
			switch ( DllImportUser32.GetKeyState( testKey ) )
			{
				case 0:
					return false;
				case 1:
					return false;
				default:
					return true;
			}
		}
	}
}
