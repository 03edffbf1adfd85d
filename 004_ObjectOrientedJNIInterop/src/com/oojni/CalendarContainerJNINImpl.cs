/*
 * Implements the native calendar methods against a CalendarControl reached through a
 * global-reference handle (peer). create starts an STA thread that builds the control and pumps
 * its messages, waits until the control exists, then returns a handle to it. The other methods
 * turn the peer back into the control. Calls made from another thread are marshalled with Invoke
 * onto the control's own thread, where the same method runs again. setSystemTime also stores the
 * date in CalendarCreator.currentDateTime, which the WPF clock update reads.
 */
using System;
using System.Windows.Forms;
using ObjectOrientedJNI;
using WPFControls;
using System.Threading;
namespace ObjectOrientedJNIInterop.com.oojni
{
	public class CalendarContainerJNINImpl : CalendarContainerJNIProxy
	{
		private delegate void SetSystemTime(int peer, int year, int month, int day, int hour, int minutes, int seconds);
		private delegate void _Dispose(int peer);
		private Thread thread = null;
		public CalendarContainerJNINImpl(JObject o) : base(o)
		{
		}
		/// <summary>
		/// Returns the year last selected in the calendar, or 0 when the peer does not resolve to a
		/// CalendarControl; the month and day getters below follow the same pattern.
		/// </summary>
		public override int getYearFromControl(int peer)
		{
			int year = 0;
			GlobalReference gr = new GlobalReference(peer);
			object control = gr.Object;
			if (control is CalendarControl)
			{
				year = ((CalendarControl)control).DateTime.Year;
			}
			return year;
		}
		public override int getMonthFromControl(int peer)
		{
			int month = 0;
			GlobalReference gr = new GlobalReference(peer);
			object control = gr.Object;
			if (control is CalendarControl)
			{
				month = ((CalendarControl)control).DateTime.Month;
			}
			return month;
		}
		public override int getDayFromControl(int peer)
		{
			int day = 0;
			GlobalReference gr = new GlobalReference(peer);
			object control = gr.Object;
			if (control is CalendarControl)
			{
				day = ((CalendarControl)control).DateTime.Day;
			}
			return day;
		}
		public override void setSystemTime(int peer, int year, int month, int day, int hour, int minutes, int seconds)
		{
			GlobalReference gr = new GlobalReference(peer);
			CalendarControl calendarControl = gr.Object as CalendarControl;
			// Invoke reruns this method on the control's thread with the same arguments, where
			// InvokeRequired is false and the else branch runs.
			if (calendarControl.InvokeRequired)
			{
				calendarControl.Invoke(new SetSystemTime(setSystemTime), new object[] { peer, year, month, day, hour, minutes, seconds});
			}
			else
			{
				// The DateTime constructor throws for an out-of-range part, e.g. month 13, and the
				// natives wrapper turns that into a Java exception.
				DateTime dt = new DateTime(year, month, day, hour, minutes, seconds);
				calendarControl.TodayDate = dt;
				CalendarCreator.currentDateTime = dt;
			}
		}
		public override int create(JObject parent)
		{
			CalendarCreator calendarCreator = new CalendarCreator(parent);
			thread = new Thread(new ThreadStart(calendarCreator.Create));
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
		    // Waits for the creator thread's signal that the control exists; without it, Control
		    // could still be null below.
		    calendarCreator.autoEvent.WaitOne();
			GlobalReference gr = new GlobalReference(calendarCreator.Control, true);
			// This integer is the peer that Java passes back to the other native methods.
			return gr.Reference.ToInt32();
		}
		public override void dispose(int peer)
		{
			// A zero peer means no control was created, so there is nothing to dispose.
			if (peer != 0)
			{
				GlobalReference gr = new GlobalReference(peer);
				CalendarControl control = gr.Object as CalendarControl;
				if (control.InvokeRequired)
				{
					control.Invoke(new _Dispose(dispose), new object[] { peer });
				}
				else
				{
					// Disposing ends the loop in CalendarCreator.Create, which runs only while the
					// control is not disposed, so the creator thread can finish.
					control.Dispose();
				}
			}
		}
	}
}
