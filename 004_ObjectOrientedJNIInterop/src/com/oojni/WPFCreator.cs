using System.Threading;
using System.Windows.Threading;
using ObjectOrientedJNI;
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
		/// <summary>
		/// Why the control could not be created, e.g. where WPF is missing; create() throws it.
		/// </summary>
		public System.Exception error = null;
		public void Create()
		{
			try
			{
				CreateControl();
			}
			catch (System.Exception e)
			{
				error = e;
				autoEvent.Set();
			}
		}
		private void CreateControl()
		{
			control = new WPFControl(parent);	
			// Must come after control is assigned, because create() reads Control as soon as the
			// wait ends.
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
