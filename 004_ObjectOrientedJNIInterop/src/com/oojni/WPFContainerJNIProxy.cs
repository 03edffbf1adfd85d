/*
 * Abstract base declaring the WPF container's native methods, implemented by WPFContainerJNINImpl;
 * the int p0 is the peer handle from create.
 */
using System.Windows.Forms;
using ObjectOrientedJNI;
using WPFControls;
namespace ObjectOrientedJNIInterop.com.oojni
{
	public abstract class WPFContainerJNIProxy : WPFContainer
	{
		public WPFContainerJNIProxy(JObject o) : base(o)
		{
		}
		public abstract void updateClock(int p0);
		public abstract int create(JObject p0);
		public abstract void dispose(int p0);
	}
}
