/*
 * Builds a CalendarControl on the thread that runs Create and keeps that thread pumping window
 * messages until the control is disposed. autoEvent lets the starting thread wait until control is
 * set. The static currentDateTime is shared with the WPF clock update.
 */
using System;
using System.Threading;
using System.Windows.Threading;
using ObjectOrientedJNI;
using WPFControls;
namespace ObjectOrientedJNIInterop.com.oojni
{
	class CalendarCreator
	{
		private JObject parent = null;
		public CalendarControl control = null;
		public AutoResetEvent autoEvent = new AutoResetEvent(false);
		public static DateTime currentDateTime;
		public CalendarCreator(JObject parent)
		{
			this.parent = parent;
		}
		public CalendarControl Control
		{
			get
			{
				return control;
			}
		}

		public void Create()
		{
			control = new CalendarControl(parent);	
			// Signals only after construction, so the waiting caller never reads a null control.
			autoEvent.Set();
			// This thread serves the control's window until the control is disposed.
			while (!control.IsDisposed)
			{
				System.Windows.Forms.Application.DoEvents();
				Thread.Sleep(10);
			}
		}
	}
}
