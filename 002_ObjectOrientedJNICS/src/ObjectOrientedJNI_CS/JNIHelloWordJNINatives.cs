/*
 * Exposes the native entry points Java calls for JNIHelloWord, with names following the JNI
 * overload mangling (for example __I for an int argument, Ljava_lang_Object_2 for Object). Each
 * one wraps the incoming integer handles in JObject, then either builds a JNIHelloWordJNINImpl
 * around the receiver or calls one of its static methods, and converts the result back. Any
 * exception is reported through JNIEnvHelper.ThrowNew rather than escaping into the caller.
 */
using System;
using ObjectOrientedJNI;

namespace ObjectOrientedJNI_CS
{
	public class JNIHelloWordJNINatives
	{

		public static void Java_JNIHelloWord_PrintMessage__(int env, int obj)
		{
			try
			{
				JNIHelloWordJNINImpl impl = new JNIHelloWordJNINImpl((new JObject(obj)));
				impl.PrintMessage();
			}
			catch (Exception)
			{
				JNIEnvHelper.ThrowNew("Exception in Native Code");
			}
		}

		public static int Java_JNIHelloWord_PrintMessage__I(int env, int obj, int p0)
		{
			// Stays 0 if the call throws, so Java gets 0 together with the ThrowNew call.
			int result = 0;

			try
			{
				JNIHelloWordJNINImpl impl = new JNIHelloWordJNINImpl((new JObject(obj)));
				result = impl.PrintMessage(p0);
			}
			catch (Exception)
			{
				JNIEnvHelper.ThrowNew("Exception in Native Code");
			}

			return result;
		}

		public static int Java_JNIHelloWord_PrintMessage__Ljava_lang_Object_2I(int env, int obj, int p0, int p1)
		{
			JObject result = null;

			try
			{
				JNIHelloWordJNINImpl impl = new JNIHelloWordJNINImpl((new JObject(obj)));
				result = impl.PrintMessage(new JObject(p0), p1);
				// Hands Java a new reference to the result; a null result throws here and ends in
				// the catch, giving 0.
				return result.NewNativeRef();
			}
			catch (Exception)
			{
				JNIEnvHelper.ThrowNew("Exception in Native Code");
			}

			return 0;
		}

		public static int Java_JNIHelloWord_PrintMessage__Ljava_lang_Object_2J(int env, int obj, int p0, Int64 p1)
		{
			JObject result = null;

			try
			{
				JNIHelloWordJNINImpl impl = new JNIHelloWordJNINImpl((new JObject(obj)));
				result = impl.PrintMessage(new JObject(p0), p1);
				return result.NewNativeRef();
			}
			catch (Exception)
			{
				JNIEnvHelper.ThrowNew("Exception in Native Code");
			}

			return 0;
		}

		public static int Java_JNIHelloWord_PrintMessageStatic__(int env, int clazz)
		{
			JObject result = null;

			try
			{
				result = JNIHelloWordJNINImpl.PrintMessageStatic();
				return result.NewNativeRef();
			}
			catch (Exception)
			{
				JNIEnvHelper.ThrowNew("Exception in Native Code");
			}

			return 0;
		}

		public static void Java_JNIHelloWord_PrintMessageStatic__I(int env, int clazz, int p0)
		{
			try
			{
				JNIHelloWordJNINImpl.PrintMessageStatic(p0);
			}
			catch (Exception)
			{
				JNIEnvHelper.ThrowNew("Exception in Native Code");
			}
		}

		public static int Java_JNIHelloWord_PrintMessageStatic__Ljava_lang_String_2(int env, int clazz, int p0)
		{
			int result = 0;

			try
			{
				// Wraps the raw string handle as a JObject and then a JString before the static
				// call.
				result = JNIHelloWordJNINImpl.PrintMessageStatic(new JString(new JObject(p0)));
			}
			catch (Exception)
			{
				JNIEnvHelper.ThrowNew("Exception in Native Code");
			}

			return result;
		}


	}
}
