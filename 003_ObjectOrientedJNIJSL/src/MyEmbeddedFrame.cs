/*
 * A Windows Forms frame derived from EmbeddedFrame that, once addComponents is called, fills
 * itself with a rich text box taking the free space and a button docked at the bottom, and answers
 * a button click with a message box.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ObjectOrientedJNI;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using com.ms.vjsharp.lang.reflect;

namespace ObjectOrientedJNI_JSL
{
	public class MyEmbeddedFrame : EmbeddedFrame
	{
		private System.Windows.Forms.RichTextBox richTextBox1;
		private System.Windows.Forms.Button secondButton;
		private System.ComponentModel.Container components;
		/// <summary>
		/// Passes o to the base constructor; the text box and button stay null until addComponents
		/// runs.
		/// </summary>
		public MyEmbeddedFrame(JObject o) : base(o)
		{
			this.components = null;
		}
		[JavaFlags(4)]
		public override void addComponents()
		{	
			InitializeComponent();
		}
		[JavaFlags(4)]
		public override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			// base.Dispose is called for both values of disposing, after the components container
			// is handled.
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.richTextBox1 = new System.Windows.Forms.RichTextBox();
			this.secondButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// richTextBox1
			// 
			this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.richTextBox1.Location = new System.Drawing.Point(0, 0);
			this.richTextBox1.Name = "richTextBox1";
			this.richTextBox1.Size = new System.Drawing.Size(150, 150);
			this.richTextBox1.TabIndex = 0;
			this.richTextBox1.Text = "";
			// 
			// secondButton
			// 
			this.secondButton.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.secondButton.Location = new System.Drawing.Point(0, 118);
			this.secondButton.Name = "secondButton";
			this.secondButton.Size = new System.Drawing.Size(150, 32);
			this.secondButton.TabIndex = 1;
			this.secondButton.Text = ".NET &Button";
			this.secondButton.Click += new System.EventHandler(this.secondButton_Click);
			// 
			// MyEmbeddedFrame
			// 
			this.Name = "MyEmbeddedFrame";
			this.Controls.Add(this.secondButton);
			this.Controls.Add(this.richTextBox1);
			this.ResumeLayout(false);

		}
		#endregion
		private void secondButton_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show("You clicked \".NET Button\"", ".NET Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}
		#region com.ms.VJSharp.Object
		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override Object MemberwiseClone()
		{
			// ObjectImpl.clone runs first and its result is discarded; if it throws, no shallow
			// copy is made.
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		#endregion
	}
}
