/*
 * Implements the native methods of the Java WPF container against a WPFControl reached through a
 * global-reference handle (peer). create follows the calendar version but rethrows an error caught
 * on the creator thread. updateClock copies CalendarCreator.currentDateTime, last set by the
 * calendar's setSystemTime, into the hosted clock.
 */
using System;
using System.Windows.Forms;
using ObjectOrientedJNI;
using WPFControls;
using System.Threading;
namespace ObjectOrientedJNIInterop.com.oojni
{
	public class WPFContainerJNINImpl : WPFContainerJNIProxy
	{
		private delegate void UpdateClock(int peer);
		private delegate void _Dispose(int peer);
		private Thread thread = null;
		public WPFContainerJNINImpl(JObject o) : base(o)
		{
		}
		public override void updateClock(int peer)
		{
			GlobalReference gr = new GlobalReference(peer, true);
			WPFControl wpfControl = gr.Object as WPFControl;
			// Calls from other threads rerun updateClock on the control's thread through Invoke.
			if (wpfControl.InvokeRequired)
			{
				wpfControl.Invoke(new UpdateClock(updateClock), new object[] { peer });
			}
			else
			{
				// If setSystemTime has not run yet, currentDateTime is still default(DateTime),
				// midnight on 1 January of year 1.
				wpfControl.clock.ChangeDateTime(CalendarCreator.currentDateTime.Year, CalendarCreator.currentDateTime.Month, CalendarCreator.currentDateTime.Day, CalendarCreator.currentDateTime.Hour, CalendarCreator.currentDateTime.Minute, CalendarCreator.currentDateTime.Second);
				wpfControl.hwndSource.RootVisual = wpfControl.clock;
			}
		}
		public override int create(JObject parent)
		{
			WPFCreator wpfCreator = new WPFCreator(parent);
			thread = new Thread(new ThreadStart(wpfCreator.Create));
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
		    wpfCreator.autoEvent.WaitOne();
			// A failure on the creator thread is rethrown here, on the calling thread, so the
			// natives wrapper reports it to Java.
			if (wpfCreator.error != null)
				throw wpfCreator.error;
			GlobalReference gr = new GlobalReference(wpfCreator.Control, true);
			return gr.Reference.ToInt32();
		}
		public override void dispose(int peer)
		{
			// A zero peer means no control was created, so there is nothing to dispose.
			if (peer != 0)
			{
				GlobalReference gr = new GlobalReference(peer);
				WPFControl control = gr.Object as WPFControl;
				if (control.InvokeRequired)
				{
					control.Invoke(new _Dispose(dispose), new object[] { peer });
				}
				else
				{
					control.Dispose();
				}
			}
		}
	}
}
