using System;
using System.Collections;
using System.Windows.Forms;

using Com.ELBETO.VertX.ControllerDisplay;
using Com.ELBETO.VertX.ControllerLib;

namespace Com.ELBETO.VertX.DiscoveryExample
{
	/// <summary>
	/// Plays the part of the discovery host: each argument is one controller, given as
	/// BoardType,MAC,HostName,InternalID,IP. Blink commands are printed where a real host would
	/// send them to the board.
	/// </summary>
	static class Program
	{
		[STAThread]
		static void Main(string[] args)
		{
			ArrayList controllers = new ArrayList();
			foreach(string arg in args)
			{
				string[] fields = arg.Split(',');
				Controller cntrlr = new Controller();
				cntrlr.BoardType = fields[0];
				cntrlr.MACAddress = fields[1];
				cntrlr.HostName = fields[2];
				cntrlr.InternalID = fields[3];
				cntrlr.IPAddress = fields[4];
				controllers.Add(cntrlr);
			}
			controllers.Sort();

			Form form = new Form();
			form.Text = "Discovered controllers";
			FlowLayoutPanel rows = new FlowLayoutPanel();
			rows.Dock = DockStyle.Fill;
			rows.FlowDirection = FlowDirection.TopDown;
			form.Controls.Add(rows);
			foreach(Controller cntrlr in controllers)
			{
				DiscoveredControllerDisplay display = new DiscoveredControllerDisplay();
				display.BlinkCommand += new DiscoveredControllerDisplay.BlinkCommandHandler(PrintBlinkCommand);
				display.DisplayControllerData(cntrlr);
				rows.Controls.Add(display);
			}
			form.ClientSize = new System.Drawing.Size(680, 70 * Math.Max(controllers.Count, 1));
			Application.Run(form);
		}

		static void PrintBlinkCommand(object sender, BlinkEventArgs e)
		{
			Console.WriteLine(e.Command + " " + e.MAC_Address);
		}
	}
}
