/*
 * Abstract base that declares the native methods of the Java calendar container.
 * CalendarContainerJNINImpl supplies their bodies and CalendarContainerJNINatives calls them; the
 * int p0 of most of them is the peer handle returned by create.
 */
using System.Windows.Forms;
using ObjectOrientedJNI;
using WPFControls;
namespace ObjectOrientedJNIInterop.com.oojni
{
	public abstract class CalendarContainerJNIProxy : CalendarContainer
	{
		public CalendarContainerJNIProxy(JObject o) : base(o)
		{
		}
		public abstract int getYearFromControl(int p0);
		public abstract int getMonthFromControl(int p0);
		public abstract int getDayFromControl(int p0);
		public abstract void setSystemTime(int p0, int p1, int p2, int p3, int p4, int p5, int p6);
		public abstract int create(JObject p0);
		public abstract void dispose(int p0);
	}
}
