using ObjectOrientedJNIInterop.com.oojni;

namespace ObjectOrientedJNIInterop
{
	/// <summary>
	/// The start: runs the Java class named on the command line with the natives of this program.
	/// </summary>
	public static class Program
	{
		/// <summary>
		/// Registers the natives of the Java classes that this program implements.
		/// </summary>
		public static void RegisterNatives()
		{
			JavaStart.Register(CalendarContainer.clazz, typeof(CalendarContainerJNINatives),
				"getYearFromControl(I)I", "getMonthFromControl(I)I", "getDayFromControl(I)I",
				"setSystemTime(IIIIIII)V", "create(Ljava/lang/Object;)I", "dispose(I)V");
			JavaStart.Register(WPFContainer.clazz, typeof(WPFContainerJNINatives),
				"updateClock(I)V", "create(Ljava/lang/Object;)I", "dispose(I)V");
		}

		public static void Main(string[] args)
		{
			JavaStart.Run(args, RegisterNatives);
		}
	}
}
