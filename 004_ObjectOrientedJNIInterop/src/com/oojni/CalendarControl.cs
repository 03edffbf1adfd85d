/*
 * Windows Forms control, hosted as an embedded frame in a Java parent, that shows a MonthCalendar
 * and remembers the date the user picks. date starts at the calendar's today date and is replaced
 * on each selection. DateTime exposes it, while TodayDate reads and sets the calendar's own today
 * marker.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObjectOrientedJNI;
namespace ObjectOrientedJNIInterop.com.oojni
{
	public class CalendarControl : ObjectOrientedJNI.EmbeddedFrame
	{
		private ObjectOrientedJNI.EmbeddedFrame embeddedFrame1;
		private System.Windows.Forms.MonthCalendar monthCalendar;
		private System.ComponentModel.IContainer components = null;
		private DateTime date;
		private JObject parent = null;
		public CalendarControl(JObject o) : base(o)
		{
			parent = o;
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			date = monthCalendar.TodayDate;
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
			this.embeddedFrame1 = new ObjectOrientedJNI.EmbeddedFrame();
			this.monthCalendar = new System.Windows.Forms.MonthCalendar();
			this.SuspendLayout();
			// 
			// embeddedFrame1
			// 
			this.embeddedFrame1.Location = new System.Drawing.Point(104, 76);
			this.embeddedFrame1.Name = "embeddedFrame1";
			this.embeddedFrame1.Size = new System.Drawing.Size(150, 150);
			this.embeddedFrame1.TabIndex = 0;
			// 
			// monthCalendar
			// 
			this.monthCalendar.Location = new System.Drawing.Point(17, 4);
			this.monthCalendar.Name = "monthCalendar";
			this.monthCalendar.TabIndex = 1;
			this.monthCalendar.DateSelected += new System.Windows.Forms.DateRangeEventHandler(this.monthCalendar_DateSelected);
			// 
			// CalendarControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.monthCalendar);
			this.Controls.Add(this.embeddedFrame1);
			this.Name = "CalendarControl";
			this.Size = new System.Drawing.Size(217, 175);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Returns the last selected date, not TodayDate; setting TodayDate leaves it unchanged.
		/// </summary>
		public DateTime DateTime
		{
			get
			{
				return date;
			}
		}
		public DateTime TodayDate
		{
			get
			{
				return monthCalendar.TodayDate;
			}
			set
			{
				monthCalendar.TodayDate = value;
			}
		}
		private void monthCalendar_DateSelected(object sender, System.Windows.Forms.DateRangeEventArgs e)
		{
			// For a range selection only its last day is kept, with no time of day.
			date = e.End.Date;
		}
	}
}
