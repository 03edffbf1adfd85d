using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using ObjectOrientedJNI;
using ObjectOrientedJNIInterop.java.awt;
using WPFControls;
namespace ObjectOrientedJNIInterop.com.oojni
{
	/// <summary>
	/// Hosts the WPF animated clock inside a Windows Forms frame that Java embeds in an AWT canvas.
	/// </summary>
	public class WPFControl : ObjectOrientedJNI.EmbeddedFrame
	{
		private const int WS_VISIBLE = 0x10000000;
		private const int WS_CHILD = 0x40000000;
		public System.Windows.Interop.HwndSource hwndSource;
		private JObject parent = null;
		public WPFControls.AnimClock clock = null;
		private System.ComponentModel.IContainer components = null;
		
		public WPFControl(JObject o) : base(o)
		{
			// This call is required by the Windows.Forms Designer.
			parent = o;
			InitializeComponent();
		}
		
		/// <summary>
		/// The WPF content is built here rather than in the constructor, because this.Handle is
		/// needed as its parent window.
		/// </summary>
		private void WPFControl_Load(object sender, System.EventArgs e)
		{
			CanvasJNIProxy canvas = new CanvasJNIProxy(parent);
            System.Windows.Interop.HwndSourceParameters parameter 
                    = new System.Windows.Interop.HwndSourceParameters("JavaWPFApp");

			// Set some optional parameters for the parent window.
			parameter.PositionX = 0;
			parameter.PositionY = 0;
			// The size is read from the Java canvas once, when the control loads.
			parameter.Height = canvas.getHeight();
			parameter.Width = canvas.getWidth();
            // With WS_CHILD and this frame's handle as parent, the WPF window sits inside this
            // control. WS_VISIBLE shows it with no separate Show call.
            parameter.ParentWindow = this.Handle;
            parameter.WindowStyle = WS_VISIBLE | WS_CHILD;
			// Create the HwndSource object.
			hwndSource = new System.Windows.Interop.HwndSource(parameter);
			DateTime dt = DateTime.Now;
			clock = new AnimClock();
			// The clock starts at the local current time.
			clock.ChangeDateTime(dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second);
			hwndSource.RootVisual = clock;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// WPFControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Name = "UserControl1";
			this.Size = new System.Drawing.Size(111, 121);
			this.Load += new System.EventHandler(this.WPFControl_Load);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
