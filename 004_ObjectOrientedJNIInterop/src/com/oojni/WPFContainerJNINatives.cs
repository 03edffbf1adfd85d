/*
 * JNI entry points for com.oojni.WPFContainer. Each wraps obj in a new WPFContainerJNINImpl,
 * forwards p0 (the peer, or the parent for create), and turns any managed exception into a Java
 * exception.
 */
using System;
using ObjectOrientedJNI;
namespace ObjectOrientedJNIInterop.com.oojni
{
	public class WPFContainerJNINatives
	{
		static public void Java_com_oojni_WPFContainer_updateClock(int env, int obj, int p0)
		{
			try
			{
				new WPFContainerJNINImpl(new JObject(obj)).updateClock(p0);
			}
			catch (Exception)
			{
				JNIEnvHelper.ThrowNew("Exception in Native Code");
			}
		}
		/// <summary>
		/// A 0 result means creation failed and a Java exception was thrown.
		/// </summary>
		static public int Java_com_oojni_WPFContainer_create(int env, int obj, int p0)
		{
			try
			{
				return new WPFContainerJNINImpl(new JObject(obj)).create(new JObject(p0));
			}
			catch (Exception)
			{
				JNIEnvHelper.ThrowNew("Exception in Native Code");
				return 0;
			}
		}
		static public void Java_com_oojni_WPFContainer_dispose(int env, int obj, int p0)
		{
			try
			{
				new WPFContainerJNINImpl(new JObject(obj)).dispose(p0);
			}
			catch (Exception)
			{
				JNIEnvHelper.ThrowNew("Exception in Native Code");
			}
		}
	}
}
