/*
 * JNI entry points, named Java_package_class_method, one for each native method of
 * com.oojni.CalendarContainer. Each wraps the receiving Java object (obj) in a new
 * CalendarContainerJNINImpl and forwards the remaining arguments. Any managed exception becomes a
 * Java exception with a fixed message, and the entries that return a value then return 0.
 */
using System;
using ObjectOrientedJNI;
namespace ObjectOrientedJNIInterop.com.oojni
{
	public class CalendarContainerJNINatives
	{
		/// <summary>
		/// Returns 0 both when the peer is not a CalendarControl and when an exception was raised;
		/// only in the second case is a Java exception thrown.
		/// </summary>
		static public int Java_com_oojni_CalendarContainer_getYearFromControl(int env, int obj, int p0)
		{
			try
			{
				return new CalendarContainerJNINImpl(new JObject(obj)).getYearFromControl(p0);
			}
			catch (Exception)
			{
				JNIEnvHelper.ThrowNew("Exception in Native Code");
				return 0;
			}
		}
		static public int Java_com_oojni_CalendarContainer_getMonthFromControl(int env, int obj, int p0)
		{
			try
			{
				return new CalendarContainerJNINImpl(new JObject(obj)).getMonthFromControl(p0);
			}
			catch (Exception)
			{
				JNIEnvHelper.ThrowNew("Exception in Native Code");
				return 0;
			}
		}
		static public int Java_com_oojni_CalendarContainer_getDayFromControl(int env, int obj, int p0)
		{
			try
			{
				return new CalendarContainerJNINImpl(new JObject(obj)).getDayFromControl(p0);
			}
			catch (Exception)
			{
				JNIEnvHelper.ThrowNew("Exception in Native Code");
				return 0;
			}
		}
		/// <summary>
		/// p0 is the peer, and p1 to p6 are year, month, day, hour, minutes and seconds, in the
		/// order setSystemTime takes them.
		/// </summary>
		static public void Java_com_oojni_CalendarContainer_setSystemTime(int env, int obj, int p0, int p1, int p2, int p3, int p4, int p5, int p6)
		{
			try
			{
				new CalendarContainerJNINImpl(new JObject(obj)).setSystemTime(p0, p1, p2, p3, p4, p5, p6);
			}
			catch (Exception)
			{
				JNIEnvHelper.ThrowNew("Exception in Native Code");
			}
		}
		/// <summary>
		/// p0 is the parent Java object, wrapped as a JObject; the result is the peer handle the
		/// other entries receive.
		/// </summary>
		static public int Java_com_oojni_CalendarContainer_create(int env, int obj, int p0)
		{
			try
			{
				return new CalendarContainerJNINImpl(new JObject(obj)).create(new JObject(p0));
			}
			catch (Exception)
			{
				JNIEnvHelper.ThrowNew("Exception in Native Code");
				return 0;
			}
		}
		static public void Java_com_oojni_CalendarContainer_dispose(int env, int obj, int p0)
		{
			try
			{
				new CalendarContainerJNINImpl(new JObject(obj)).dispose(p0);
			}
			catch (Exception)
			{
				JNIEnvHelper.ThrowNew("Exception in Native Code");
			}
		}
	}
}
