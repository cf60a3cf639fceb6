/*
 * Shows one discovered controller as a row of labels with a blink toggle, an LED picture and a
 * configure link. DisplayControllerData copies the controller's fields into the labels. When the
 * controller's BlinkState differs from the panel's blinking flag, it calls cmdBlink_Click to bring
 * the panel in line. cmdBlink_Click starts or stops tmrBlink and raises BlinkCommand with ON or
 * OFF and the MAC label text. While the timer runs, each tick swaps the LED image between green
 * and yellow, and every 56th tick raises ON again.
 */
using System;
using System.Drawing;
using System.Diagnostics;

using Com.ELBETO.VertX.ControllerLib;

namespace Com.ELBETO.VertX.ControllerDisplay
{
	public class DiscoveredControllerDisplay : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label lblMAC;
		private System.Windows.Forms.Label lblHostname;
		private System.Windows.Forms.Label lblInternalID;
		private System.Windows.Forms.Label lblBoardType;
		private System.Windows.Forms.Button cmdBlink;
		private System.Windows.Forms.LinkLabel lnkConfigure;
		private System.Windows.Forms.Timer tmrBlink;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		
		public event BlinkCommandHandler BlinkCommand;

		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.PictureBox picLED;

		/// <summary>
		/// Set by DisplayControllerData; until then an empty board, so a click on a panel filled
		/// through the User Properties has a BlinkState to write.
		/// </summary>
		Controller displayedController = new Controller();
		/// <summary>
		/// Counts ticks since the last ON command; at 56 the tick handler raises ON again and
		/// restarts the count from zero.
		/// </summary>
		int blinkCnt = 0;
		string strIPAddress = "";
		/// <summary>
		/// Records which image picLED shows, Green or Yellow; tmrBlink_Tick reads it to pick the
		/// next image.
		/// </summary>
		string LEDPicState = "";
		/// <summary>
		/// Holds the panel's own blink state, flipped only by cmdBlink_Click; DisplayControllerData
		/// compares it with the controller's BlinkState.
		/// </summary>
		bool blinking = false;

		public DiscoveredControllerDisplay()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiscoveredControllerDisplay));
			// Replaces the designer image with the Green_LED resource and sets LEDPicState to
			// match, so the first tick switches to yellow.
			this.picLED.Image = ((System.Drawing.Image)(resources.GetObject("Green_LED")));
			LEDPicState = "Green";
		}

		/// <summary>
		/// Framework provided procedure to clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
				if(components != null)
					components.Dispose();
			base.Dispose( disposing );
		}

		public void DisplayControllerData(Controller cntrlr)
		{
			// Stored first because cmdBlink_Click writes BlinkState into this same object. After a
			// toggle below, cntrlr.BlinkState equals blinking again, so one of the later checks
			// returns.
			displayedController = cntrlr;
			// The labels are filled before the blink check, so any ON or OFF raised below carries
			// the new MAC label text.
			lblMAC.Text = displayedController.MACAddress;
			lblHostname.Text = displayedController.HostName;
			lblBoardType.Text = displayedController.BoardType;
			lblInternalID.Text = displayedController.InternalID;
            strIPAddress = displayedController.IPAddress;

			///<summary>
			/// set blinking while enumerating
			///</summary>
			if(cntrlr.BlinkState == true  && blinking == false)
			{
				///<summary>
				///called cmdBlink_Click, sends blink message, changes color
				///</summary>
				// Controller wants blinking but the panel is idle: turning it on also raises an ON
				// command.
				this.cmdBlink_Click(this, new EventArgs());
			}

			// Reached both when the states already match and right after the ON toggle above,
			// which left blinking true.
			if(cntrlr.BlinkState == true  && blinking == true)
			{
				return;
			}

			if(cntrlr.BlinkState == false  && blinking == true)
			{
				///<summary>
				///called cmdBlink_Click, sends blink message, changes color
				///</summary>
				// Controller stopped blinking but the panel still flashes: turning it off raises
				// OFF and restores the green image.
				this.cmdBlink_Click(this, new EventArgs());
			}

			if(cntrlr.BlinkState == false  && blinking == false)
			{
				return;
			}
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiscoveredControllerDisplay));
			this.cmdBlink = new System.Windows.Forms.Button();
			this.lblBoardType = new System.Windows.Forms.Label();
			this.lblInternalID = new System.Windows.Forms.Label();
			this.lblHostname = new System.Windows.Forms.Label();
			this.lblMAC = new System.Windows.Forms.Label();
			this.lnkConfigure = new System.Windows.Forms.LinkLabel();
			this.tmrBlink = new System.Windows.Forms.Timer(this.components);
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.picLED = new System.Windows.Forms.PictureBox();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picLED)).BeginInit();
			this.SuspendLayout();
			// 
			// cmdBlink
			// 
			this.cmdBlink.Location = new System.Drawing.Point(432, 16);
			this.cmdBlink.Name = "cmdBlink";
			this.cmdBlink.Size = new System.Drawing.Size(80, 24);
			this.cmdBlink.TabIndex = 4;
			this.cmdBlink.Text = "Blink ON";
			this.cmdBlink.Click += new System.EventHandler(this.cmdBlink_Click);
			// 
			// lblBoardType
			// 
			this.lblBoardType.Location = new System.Drawing.Point(16, 16);
			this.lblBoardType.Name = "lblBoardType";
			this.lblBoardType.Size = new System.Drawing.Size(56, 24);
			this.lblBoardType.TabIndex = 3;
			this.lblBoardType.Text = "Bd Type";
			this.lblBoardType.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblInternalID
			// 
			this.lblInternalID.Location = new System.Drawing.Point(339, 16);
			this.lblInternalID.Name = "lblInternalID";
			this.lblInternalID.Size = new System.Drawing.Size(64, 24);
			this.lblInternalID.TabIndex = 2;
			this.lblInternalID.Text = "internal id";
			this.lblInternalID.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblHostname
			// 
			this.lblHostname.Location = new System.Drawing.Point(197, 16);
			this.lblHostname.Name = "lblHostname";
			this.lblHostname.Size = new System.Drawing.Size(136, 24);
			this.lblHostname.TabIndex = 1;
			this.lblHostname.Text = "hostname9_1234567890";
			this.lblHostname.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblMAC
			// 
			this.lblMAC.Location = new System.Drawing.Point(78, 16);
			this.lblMAC.Name = "lblMAC";
			this.lblMAC.Size = new System.Drawing.Size(104, 24);
			this.lblMAC.TabIndex = 0;
			this.lblMAC.Text = "ma:c0:00:00:00:00";
			this.lblMAC.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lnkConfigure
			// 
			this.lnkConfigure.Location = new System.Drawing.Point(551, 16);
			this.lnkConfigure.Name = "lnkConfigure";
			this.lnkConfigure.Size = new System.Drawing.Size(94, 24);
			this.lnkConfigure.TabIndex = 5;
			this.lnkConfigure.TabStop = true;
			this.lnkConfigure.Tag = "10.7.6.140";
			this.lnkConfigure.Text = "Configure Unit";
			this.lnkConfigure.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lnkConfigure.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkConfigure_LinkClicked);
			// 
			// tmrBlink
			// 
			this.tmrBlink.Interval = 500;
			this.tmrBlink.Tick += new System.EventHandler(this.tmrBlink_Tick);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.lblMAC);
			this.groupBox1.Controls.Add(this.lblHostname);
			this.groupBox1.Controls.Add(this.lblInternalID);
			this.groupBox1.Controls.Add(this.lblBoardType);
			this.groupBox1.Controls.Add(this.cmdBlink);
			this.groupBox1.Controls.Add(this.lnkConfigure);
			this.groupBox1.Controls.Add(this.picLED);
			this.groupBox1.Location = new System.Drawing.Point(3, 3);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(652, 48);
			this.groupBox1.TabIndex = 4;
			this.groupBox1.TabStop = false;
			// 
			// picLED
			// 
			this.picLED.Image = ((System.Drawing.Image)(resources.GetObject("picLED.Image")));
			this.picLED.Location = new System.Drawing.Point(512, 16);
			this.picLED.Name = "picLED";
			this.picLED.Size = new System.Drawing.Size(24, 24);
			this.picLED.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.picLED.TabIndex = 5;
			this.picLED.TabStop = false;
			this.picLED.Tag = "Green";
			// 
			// DiscoveredControllerDisplay
			// 
			this.Controls.Add(this.groupBox1);
			this.Name = "DiscoveredControllerDisplay";
			this.Size = new System.Drawing.Size(661, 58);
			this.Load += new System.EventHandler(this.DiscoveredControllerDisplay_Load);
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picLED)).EndInit();
			this.ResumeLayout(false);
		}

		private void DiscoveredControllerDisplay_Load(object sender, System.EventArgs e)
		{

		}

		private void cmdBlink_Click(object sender, System.EventArgs e)
		{
			// Toggles on the panel's blinking flag, not on the controller's BlinkState.
			if(blinking == false)
			{
				///<summary>
				///set blinking on
				///</summary>
				tmrBlink.Enabled = true;
				cmdBlink.Text = "Blink OFF";
				// The command carries lblMAC.Text, so a MAC set through MAC_Address is what
				// subscribers receive.
				this.OnBlinkCommand(new BlinkEventArgs("ON", this.lblMAC.Text));
				blinking = true;				
				// Writes back to the shown controller, so a later DisplayControllerData call with
				// the same object finds the states already matching.
				displayedController.BlinkState = true;
			}
			else
			{
				///<summary>
				///set blinking off
				///</summary>
				System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiscoveredControllerDisplay));
				tmrBlink.Enabled = false;
				cmdBlink.Text = "Blink ON";
				this.OnBlinkCommand(new BlinkEventArgs("OFF", this.lblMAC.Text));
				picLED.Image = ((System.Drawing.Image)(resources.GetObject("Green_LED")));
				LEDPicState = "Green";
				blinking = false;
				displayedController.BlinkState = false;
			}
			// Lets pending window messages, such as the repaint of the button and picture, run
			// before returning.
			System.Windows.Forms.Application.DoEvents();
		}

		private void tmrBlink_Tick(object sender, System.EventArgs e)
		{
			// The timer is held off while the image swaps and any ON command is raised, then
			// restarted at the end.
			tmrBlink.Enabled = false;

			if(LEDPicState == "Green")
			{
				System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiscoveredControllerDisplay));
				picLED.Image = ((System.Drawing.Image)(resources.GetObject("Yellow_LED")));
				LEDPicState = "Yellow";
			}
			else
			{
				System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiscoveredControllerDisplay));
				picLED.Image = ((System.Drawing.Image)(resources.GetObject("Green_LED")));
				LEDPicState = "Green";
			}

			blinkCnt ++;

			// At 500 ms per tick, 56 ticks put about 28 seconds between repeated ON commands.
			if(blinkCnt >= 56)
			{
				this.OnBlinkCommand(new BlinkEventArgs("ON", this.lblMAC.Text));
				blinkCnt = 0;
			}

			tmrBlink.Enabled = true;

			System.Windows.Forms.Application.DoEvents();
		}

		private void lnkConfigure_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			lnkConfigure.LinkVisited = true;
			// Uses whatever address DisplayControllerData or the IP_Address setter last stored.
			System.Diagnostics.Process.Start("http://" + this.strIPAddress);
		}

		#region User Properties
		public string MAC_Address
		{
			get{ return this.lblMAC.Text; }
			set{ this.lblMAC.Text = value; }
		}

		public string Host_Name
		{
			get{ return this.lblHostname.Text; }
			set{ this.lblHostname.Text = value; }
		}

		public string Internal_ID
		{
			get{ return this.lblInternalID.Text; }
			set{ this.lblInternalID.Text = value; }
		}

		public string Board_Type
		{
			get{ return this.lblBoardType.Text; }
			set{ this.lblBoardType.Text = value; }
		}

		public string IP_Address
		{
			// Kept in a field rather than a label; the configure link reads it.
			get{ return this.strIPAddress; }
			set{ this.strIPAddress = value; }
		}
		#endregion

		/// <summary>
		/// Signature for BlinkCommand subscribers, which receive this panel and the command with
		/// its MAC text.
		/// </summary>
		public delegate void BlinkCommandHandler(object sender, BlinkEventArgs e);

		protected void OnBlinkCommand(BlinkEventArgs e)
		{
			// Handlers run synchronously, and only when at least one is attached.
			if(BlinkCommand != null)
			{
				BlinkCommand(this, e);
			}
		}
	}
}
