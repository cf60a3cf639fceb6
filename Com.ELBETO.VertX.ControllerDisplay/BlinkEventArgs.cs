/*
 * Carries a blink command string and the MAC address it targets to BlinkCommand subscribers.
 */
using System;

namespace Com.ELBETO.VertX.ControllerDisplay
{
	public class BlinkEventArgs : System.EventArgs
	{
		public string Command;
		public string MAC_Address;

		public BlinkEventArgs(string sCommand, string macAddr)
		{
			Command = sCommand;
			MAC_Address = macAddr;
		}
	}
}
