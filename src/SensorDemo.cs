/*
 * A Windows Forms screen that turns a G-sensor's orientation changes into sound effects. The
 * constructor loads eight embedded sounds into SoundPlayer instances, places the controls and
 * subscribes to the sensor's OrientationChanged event. Tapping the power picture toggles an on/off
 * state with a looping hum, and orientation changes make sounds only while that state is on. A
 * second toggle loops the music, the exit button closes the form, and the Closing handler stops
 * and disposes every player.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Media;
using GSensorSDK;
using ScreenOrientation = GSensorSDK.ScreenOrientation;

namespace SensorDemoNET35
{
	public class SensorDemo : System.Windows.Forms.Form
	{
		/// <summary>
		/// Shared by two independent toggles: the saber state and the music loop.
		/// </summary>
		enum Power
		{
			On,
			Off
		}

		private HTCGSensor sensor = new HTCGSensor();
		/// <summary>
		/// Gates sensor_OrientationChanged, which stays silent while this is Off.
		/// </summary>
		private Power state = Power.Off;
		/// <summary>
		/// Tracks whether sndMusic is currently looping, so pbxPlay_Click knows whether to start or
		/// stop it.
		/// </summary>
		private Power music = Power.Off;
		private SoundPlayer sndHum;
		private SoundPlayer sndOn;
		private SoundPlayer sndOff;
		private SoundPlayer sndBlock;
		private SoundPlayer sndGoBy;
		private SoundPlayer sndHigh;
		private SoundPlayer sndLow;
		private SoundPlayer sndMusic;
		private System.Windows.Forms.Label lblOrientation;
		private System.Windows.Forms.PictureBox pbxPower;
		private System.ComponentModel.IContainer components;
		private UserPictureBox pbxPlay;
		private UserPictureBox pbxExit;

		public SensorDemo()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.Icon = Resources.Icon_Saber;

			// Each player reads its sound from a MemoryStream over the embedded resource bytes.
			this.sndHum = new SoundPlayer(new MemoryStream(Resources.Sound_Saber_Hum));
			this.sndOn = new SoundPlayer(new MemoryStream(Resources.Sound_Saber_On));
			this.sndOff = new SoundPlayer(new MemoryStream(Resources.Sound_Saber_Off));
			this.sndBlock = new SoundPlayer(new MemoryStream(Resources.Sound_Saber_Block));
			this.sndGoBy = new SoundPlayer(new MemoryStream(Resources.Sound_Saber_Go_By));
			this.sndHigh = new SoundPlayer(new MemoryStream(Resources.Sound_Saber_High));
			this.sndLow = new SoundPlayer(new MemoryStream(Resources.Sound_Saber_Low));
			this.sndMusic = new SoundPlayer(new MemoryStream(Resources.Theme_Mono_Short));

			// Loading every sound up front means the first Play does not have to read the stream
			// first.
			this.sndHum.Load();
			this.sndOn.Load();
			this.sndOff.Load();
			this.sndBlock.Load();
			this.sndGoBy.Load();
			this.sndHigh.Load();
			this.sndLow.Load();
			this.sndMusic.Load();

			// Centers the 36-pixel-wide power picture horizontally, e.g. a width of 240 gives
			// 240/2 - 18 = 102, the designer's value.
			pbxPower.Location = new Point(this.Width/2-18, 0);
			pbxPower.Image = Resources.saber_off;

			pbxPlay.Image = Resources.button_large;
			pbxPlay.Text = "Play";
			pbxExit.Image = Resources.button_large;
			pbxExit.Text = "Exit";

			// Shows the starting orientation before the first change event arrives.
			lblOrientation.Text = sensor.Orientation.ToString();
			this.sensor.OrientationChanged += new OrientationChangedHandler(sensor_OrientationChanged);
		}

		private void sensor_OrientationChanged(IGSensor sender)
		{
			lblOrientation.Text = sensor.Orientation.ToString();

			// The label above still updates while off; only the sound is suppressed.
			if (this.state == Power.Off) return;

			switch (sensor.Orientation) 
			{
				case ScreenOrientation.FaceUp:
					this.sndBlock.Play();
					break;
				case ScreenOrientation.FaceDown:
					this.sndHigh.Play();
					break;
				// Right, Left and Top all play the same swoosh; an orientation not listed here
				// plays nothing.
				case ScreenOrientation.Right: 
					this.sndGoBy.Play();
					break;
				case ScreenOrientation.Left:
					this.sndGoBy.Play();
					break;
				case ScreenOrientation.Bottom:
					this.sndLow.Play();
					break;
				case ScreenOrientation.Top: 
					this.sndGoBy.Play();
					break;
			}
		}

		private void pbxPower_Click(object sender, System.EventArgs e)
		{
			switch (state)
			{
				case Power.Off:
					this.sndOn.Play();
					// The hum loops until the Off branch stops it.
					this.sndHum.PlayLooping();
					this.state = Power.On;
					this.pbxPower.Image = Resources.saber_blue;
					break;
				case Power.On:
					// The looping hum must be stopped explicitly, or it would keep playing after
					// the saber turns off.
					this.sndHum.Stop();
					this.sndOff.Play();
					this.state = Power.Off;
					this.pbxPower.Image = Resources.saber_off;
					break;
			}
		}

		private void pbxPlay_Click(object sender, System.EventArgs e)
		{
			switch(music)
			{
				case Power.Off:
					this.sndMusic.PlayLooping();
					music = Power.On;
					break;
				case Power.On:
					this.sndMusic.Stop();
					music = Power.Off;
					break;
			}
		}

		private void pbxExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Every player is stopped before being disposed, so no sound or loop outlives the form.
		/// </summary>
		private void SensorDemo_Closing(object sender, CancelEventArgs e)
		{
			this.sndHum.Stop();
			this.sndOn.Stop();
			this.sndOff.Stop();
			this.sndBlock.Stop();
			this.sndGoBy.Stop();
			this.sndHigh.Stop();
			this.sndLow.Stop();
			this.sndMusic.Stop();

			this.sndHum.Dispose();
			this.sndOn.Dispose();
			this.sndOff.Dispose();
			this.sndBlock.Dispose();
			this.sndGoBy.Dispose();
			this.sndHigh.Dispose();
			this.sndLow.Dispose();
			this.sndMusic.Dispose();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer's components are released only on an explicit Dispose, not from a
			// finalizer.
			if( disposing )
			{
				if( components != null ) 
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SensorDemo));
			this.lblOrientation = new System.Windows.Forms.Label();
			this.pbxPower = new System.Windows.Forms.PictureBox();
			this.pbxPlay = new SensorDemoNET35.UserPictureBox();
			this.pbxExit = new SensorDemoNET35.UserPictureBox();
			this.SuspendLayout();
			// 
			// lblOrientation
			// 
			this.lblOrientation.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.lblOrientation.Location = new System.Drawing.Point(3, 0);
			this.lblOrientation.Name = "lblOrientation";
			this.lblOrientation.Size = new System.Drawing.Size(80, 20);
			this.lblOrientation.Text = "label1";
			// 
			// pbxPower
			// 
			this.pbxPower.BackColor = System.Drawing.Color.Black;
			this.pbxPower.Location = new System.Drawing.Point(102, 0);
			this.pbxPower.Name = "pbxPower";
			this.pbxPower.Size = new System.Drawing.Size(36, 320);
			this.pbxPower.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pbxPower.Click += new System.EventHandler(this.pbxPower_Click);
			// 
			// pbxPlay
			// 
			this.pbxPlay.Location = new System.Drawing.Point(187, 267);
			this.pbxPlay.Name = "pbxPlay";
			this.pbxPlay.Size = new System.Drawing.Size(50, 50);
			this.pbxPlay.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pbxPlay.Click += new System.EventHandler(this.pbxPlay_Click);
			// 
			// pbxExit
			// 
			this.pbxExit.Location = new System.Drawing.Point(3, 267);
			this.pbxExit.Name = "pbxExit";
			this.pbxExit.Size = new System.Drawing.Size(50, 50);
			this.pbxExit.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pbxExit.Click += new System.EventHandler(this.pbxExit_Click);
			// 
			// SensorDemo
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.Black;
			this.ClientSize = new System.Drawing.Size(240, 320);
			this.Controls.Add(this.pbxExit);
			this.Controls.Add(this.pbxPlay);
			this.Controls.Add(this.pbxPower);
			this.Controls.Add(this.lblOrientation);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Location = new System.Drawing.Point(0, 0);
			this.Name = "SensorDemo";
			this.Text = "Sensor Demo 1.0";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.SensorDemo_Closing);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
