// Stand-in for the Android runtime (not part of the product): the managed Java.Lang, Java.Util,
// Java.Interop, Android.OS, Android.App and Android.Content types part 002 uses, and the Java-side
// core classes behind them (java.lang.Throwable, java.lang.Exception, java.util.Hashtable,
// android.content.Context). See Runtime.cs.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Java.Lang
{
	/// <summary>The managed peer of a Java-side object.</summary>
	[Register("java/lang/Object", DoNotGenerateAcw = true)]
	public class Object : IJavaObject
	{
		IntPtr handle;

		public Object() { }

		public Object(IntPtr handle, JniHandleOwnership transfer) { SetHandle(handle, transfer); }

		public IntPtr Handle { get { return handle; } }

		protected virtual IntPtr ThresholdClass { get { return IntPtr.Zero; } }
		protected virtual Type ThresholdType { get { return typeof(Object); } }

		/// <summary>Takes over a transferred reference, or a new one to an object it does not own.</summary>
		protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
		{
			handle = (transfer == JniHandleOwnership.DoNotTransfer) ? JNIEnv.NewGlobalRef(value) : value;
		}

		public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
		{
			return GetObject<T>(handle, transfer);
		}

		/// <summary>A managed peer of type T, or of its invoker type when T is an interface or abstract.</summary>
		public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
		{
			if (handle == IntPtr.Zero) return null;
			Type type = typeof(T);
			if (type.IsInterface || type.IsAbstract) type = type.Assembly.GetType(type.FullName + "Invoker", true);
			return (T)Activator.CreateInstance(type, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance,
				null, new object[] { handle, transfer }, null);
		}

		/// <summary>A Java-side string, as where a Java method takes an Object.</summary>
		public static implicit operator Object(string value)
		{
			return new Object(JNIEnv.NewString(value), JniHandleOwnership.TransferLocalRef);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (handle != IntPtr.Zero) JNIEnv.DeleteGlobalRef(handle);
			handle = IntPtr.Zero;
		}
	}

	/// <summary>The managed peer of a Java-side throwable; its message is the Java one.</summary>
	[Register("java/lang/Throwable", DoNotGenerateAcw = true)]
	public class Throwable : System.Exception, IJavaObject
	{
		IntPtr handle;

		public Throwable(IntPtr handle, JniHandleOwnership transfer) : base(((System.Exception)JNIEnv.Deref(handle)).Message)
		{
			SetHandle(handle, transfer);
		}

		public IntPtr Handle { get { return handle; } }

		protected virtual IntPtr ThresholdClass { get { return IntPtr.Zero; } }
		protected virtual Type ThresholdType { get { return typeof(Throwable); } }

		protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
		{
			handle = (transfer == JniHandleOwnership.DoNotTransfer) ? JNIEnv.NewGlobalRef(value) : value;
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (handle != IntPtr.Zero) JNIEnv.DeleteGlobalRef(handle);
			handle = IntPtr.Zero;
		}
	}

	[Register("java/lang/Exception", DoNotGenerateAcw = true)]
	public class Exception : Throwable
	{
		public Exception(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
	}
}

namespace Java.Util
{
	public interface IEventListener : IJavaObject { }

	[Register("java/util/EventObject", DoNotGenerateAcw = true)]
	public class EventObject : Java.Lang.Object
	{
		protected EventObject(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
	}

	[Register("java/util/Hashtable", DoNotGenerateAcw = true)]
	public class Hashtable : Java.Lang.Object
	{
		static IntPtr class_ref;
		static IntPtr id_put;

		protected Hashtable(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

		/// <summary>Puts the pair into the Java-side table; returns the value it replaced.</summary>
		public unsafe Java.Lang.Object Put(Java.Lang.Object key, Java.Lang.Object value)
		{
			if (id_put == IntPtr.Zero)
				id_put = JNIEnv.GetMethodID(JNIEnv.FindClass("java/util/Hashtable", ref class_ref), "put", "(Ljava/lang/Object;Ljava/lang/Object;)Ljava/lang/Object;");
			JValue* args = stackalloc JValue[2];
			args[0] = new JValue(key);
			args[1] = new JValue(value);
			return GetObject<Java.Lang.Object>(JNIEnv.CallObjectMethod(Handle, id_put, args), JniHandleOwnership.TransferLocalRef);
		}
	}
}

namespace Java.Interop
{
	public static class JavaObjectExtensions
	{
		/// <summary>The same Java-side object under another managed peer type.</summary>
		public static T JavaCast<T>(this IJavaObject instance) where T : class, IJavaObject
		{
			return Java.Lang.Object.GetObject<T>(instance.Handle, JniHandleOwnership.DoNotTransfer);
		}
	}
}

namespace Android.OS
{
	public interface IBinder : IJavaObject { }

	public interface IInterface : IJavaObject
	{
		IBinder AsBinder();
	}
}

namespace Android.Content
{
	[Register("android/content/Context", DoNotGenerateAcw = true)]
	public class Context : Java.Lang.Object
	{
		protected internal Context(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
	}
}

namespace Android.App
{
	public static class Application
	{
		static Android.Content.Context context;

		/// <summary>The application's context, made by the runtime.</summary>
		public static Android.Content.Context Context
		{
			get
			{
				if (context == null)
					context = new Android.Content.Context(JNIEnv.NewRef(new android.content.Context()), JniHandleOwnership.TransferLocalRef);
				return context;
			}
		}
	}
}

// The Java side: core classes of the Java world the runtime holds.
namespace java.lang
{
	public class Throwable : System.Exception
	{
		public Throwable(string message) : base(message) { }
		public string getMessage() { return Message; }
	}

	public class Exception : Throwable
	{
		public Exception(string message) : base(message) { }
	}
}

namespace java.util
{
	public class Hashtable
	{
		readonly Dictionary<object, object> table = new Dictionary<object, object>();

		public Hashtable() { }

		public object put(object key, object value)
		{
			object old;
			table.TryGetValue(key, out old);
			table[key] = value;
			return old;
		}

		public object get(object key)
		{
			object value;
			return table.TryGetValue(key, out value) ? value : null;
		}
	}
}

namespace android.content
{
	public class Context { }
}
