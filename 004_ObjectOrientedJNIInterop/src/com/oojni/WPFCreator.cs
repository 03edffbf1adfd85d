using System.Threading;
using System.Windows.Threading;
using ObjectOrientedJNI;
using ObjectOrientedJNI.java.awt;
using WPFControls;
namespace ObjectOrientedJNIInterop.com.oojni
{
	/// <summary>
	/// Builds a WPFControl on the thread that runs Create, and signals when it is ready.
	/// </summary>
	class WPFCreator
	{
		private JObject parent = null;
		public WPFControl control = null;
		public AutoResetEvent autoEvent = new AutoResetEvent(false);
		public WPFCreator(JObject parent)
		{
			this.parent = parent;
		}
		public WPFControl Control
		{
			get
			{
				return control;
			}
		}
		public void Create()
		{
			control = new WPFControl(parent);	
			// Must come after control is assigned, because create() reads Control as soon as the
			// wait ends.
			autoEvent.Set();
		}
	}
}
