// Stand-in for the Android runtime (not part of the product): the Android.Runtime surface that part
// 002's binding calls, over a small in-process object runtime. A JNI handle is a number in a table
// of references to "Java-side" objects: instances of C# classes whose full names are the Java class
// names (com.honeywell.mobility.print.LinePrinter+ExtraSettings for
// com/honeywell/mobility/print/LinePrinter$ExtraSettings), strings and arrays. Method and field IDs
// resolve names and JNI signatures by reflection; Java-side classes are found in the loaded
// assemblies and the .dll files beside the program, as on a class path. A Java-side throw crosses
// as the managed type whose Register attribute names the thrown Java class.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Android.Runtime
{
	/// <summary>Ties a managed type or member to its Java name and JNI signature.</summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property | AttributeTargets.Field)]
	public sealed class RegisterAttribute : Attribute
	{
		public RegisterAttribute(string name) { Name = name; }
		public RegisterAttribute(string name, string signature, string connector) { Name = name; Signature = signature; Connector = connector; }
		public string Name { get; private set; }
		public string Signature { get; private set; }
		public string Connector { get; private set; }
		public bool DoNotGenerateAcw { get; set; }
	}

	/// <summary>What a wrapper does with the handle it is given.</summary>
	public enum JniHandleOwnership
	{
		DoNotTransfer = 0,
		TransferLocalRef = 1,
		TransferGlobalRef = 2,
	}

	/// <summary>A managed object with a Java-side peer.</summary>
	public interface IJavaObject : IDisposable
	{
		IntPtr Handle { get; }
	}

	/// <summary>One JNI argument.</summary>
	[StructLayout(LayoutKind.Explicit)]
	public struct JValue
	{
		/// <summary>
		/// Only the boolean, int, long and reference slots exist in this stub; Xamarin.Android's
		/// JValue also has byte, char, short, float and double constructors.
		/// </summary>
		[FieldOffset(0)] internal bool z;
		[FieldOffset(0)] internal int i;
		[FieldOffset(0)] internal long j;
		[FieldOffset(0)] internal IntPtr l;

		public JValue(bool value) : this() { z = value; }
		public JValue(int value) : this() { i = value; }
		public JValue(long value) : this() { j = value; }
		public JValue(IntPtr value) : this() { l = value; }
		public JValue(IJavaObject value) : this() { l = (value == null) ? IntPtr.Zero : value.Handle; }
	}

	/// <summary>
	/// This stub's CreateDelegate returns the delegate itself, so an exception from a managed
	/// override reaches the caller unchanged; Xamarin.Android wraps the delegate so such an
	/// exception is raised on the Java side.
	/// </summary>
	public static class JNINativeWrapper
	{
		/// <summary>Java-side code calls managed overrides through the delegate as it is.</summary>
		public static Delegate CreateDelegate(Delegate dlg) { return dlg; }
	}

	public static unsafe class JNIEnv
	{
		static readonly Dictionary<IntPtr, object> refs = new Dictionary<IntPtr, object>();
		static long lastRef;

		#region References
		internal static IntPtr NewRef(object value)
		{
			if (value == null) return IntPtr.Zero;
			lock (refs)
			{
				IntPtr handle = new IntPtr(++lastRef);
				refs[handle] = value;
				return handle;
			}
		}

		internal static object Deref(IntPtr handle)
		{
			if (handle == IntPtr.Zero) return null;
			lock (refs)
			{
				object value;
				if (!refs.TryGetValue(handle, out value)) throw new ArgumentException("JNI handle " + handle + " is not a live reference.");
				return value;
			}
		}

		public static IntPtr NewGlobalRef(IntPtr handle) { return NewRef(Deref(handle)); }
		/// <summary>
		/// Local and global references share one table in this stub, so both deletes remove any
		/// handle and nothing is freed when a call returns; in JNI, local references are kept apart
		/// from global ones and are freed when the native frame returns.
		/// </summary>
		public static void DeleteGlobalRef(IntPtr handle) { lock (refs) refs.Remove(handle); }
		public static void DeleteLocalRef(IntPtr handle) { lock (refs) refs.Remove(handle); }
		public static IntPtr ToLocalJniHandle(IJavaObject value) { return (value == null) ? IntPtr.Zero : NewGlobalRef(value.Handle); }

		public static IntPtr NewString(string text) { return NewRef(text); }

		public static string GetString(IntPtr handle, JniHandleOwnership transfer)
		{
			string text = (string)Deref(handle);
			if (transfer != JniHandleOwnership.DoNotTransfer) DeleteLocalRef(handle);
			return text;
		}

		/// <summary>A Java array holding a copy of the elements.</summary>
		public static IntPtr NewArray<T>(T[] array) { return NewRef(array == null ? null : array.Clone()); }

		/// <summary>Copies the Java array back into the managed one.</summary>
		public static void CopyArray<T>(IntPtr handle, T[] array) { Array.Copy((Array)Deref(handle), array, array.Length); }

		public static Array GetArray(IntPtr handle, JniHandleOwnership transfer, Type elementType)
		{
			Array java = (Array)Deref(handle);
			if (transfer != JniHandleOwnership.DoNotTransfer) DeleteLocalRef(handle);
			if (java == null) return null;
			Array copy = Array.CreateInstance(elementType, java.Length);
			Array.Copy(java, copy, java.Length);
			return copy;
		}
		#endregion References

		#region Classes
		/// <summary>The Java-side class of that name.</summary>
		public static IntPtr FindClass(string className) { return NewRef(JavaType(className)); }

		public static IntPtr FindClass(string className, ref IntPtr cachedHandle)
		{
			if (cachedHandle == IntPtr.Zero) cachedHandle = FindClass(className);
			return cachedHandle;
		}

		public static IntPtr GetObjectClass(IntPtr handle) { return NewRef(Deref(handle).GetType()); }
		public static bool IsInstanceOf(IntPtr handle, IntPtr classHandle) { return ((Type)Deref(classHandle)).IsInstanceOfType(Deref(handle)); }
		public static string GetClassNameFromInstance(IntPtr handle) { return JavaName(Deref(handle).GetType()); }

		internal static Type JavaType(string className)
		{
			if (className == "java/lang/String") return typeof(string);
			if (className == "java/lang/Object") return typeof(object);
			string name = className.Replace('/', '.').Replace('$', '+');
			Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name)).FirstOrDefault(t => t != null);
			if (type == null)
			{
				foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll"))
				{
					try { type = Assembly.LoadFrom(file).GetType(name); }
					catch (BadImageFormatException) { }
					if (type != null) break;
				}
			}
			if (type == null) throw new TypeLoadException("NoClassDefFoundError: " + className);
			return type;
		}

		internal static string JavaName(Type type)
		{
			return (type == typeof(string)) ? "java/lang/String" : type.FullName.Replace('.', '/').Replace('+', '$');
		}

		/// <summary>The C# types of the parameters of a JNI signature such as "(ILjava/lang/String;[B)V".</summary>
		static Type[] ParameterTypes(string signature)
		{
			List<Type> types = new List<Type>();
			for (int i = 1; signature[i] != ')'; i++)
			{
				int start = i;
				while (signature[i] == '[') i++;
				if (signature[i] == 'L') i = signature.IndexOf(';', i);
				types.Add(DescriptorType(signature.Substring(start, i - start + 1)));
			}
			return types.ToArray();
		}

		static Type DescriptorType(string descriptor)
		{
			switch (descriptor[0])
			{
				case 'Z': return typeof(bool);
				case 'B': return typeof(byte);
				case 'C': return typeof(char);
				case 'S': return typeof(short);
				case 'I': return typeof(int);
				case 'J': return typeof(long);
				case 'F': return typeof(float);
				case 'D': return typeof(double);
				case '[': return DescriptorType(descriptor.Substring(1)).MakeArrayType();
				default: return JavaType(descriptor.Substring(1, descriptor.Length - 2));
			}
		}
		#endregion Classes

		#region Methods and fields
		const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy;

		public static IntPtr GetMethodID(IntPtr classHandle, string name, string signature)
		{
			Type type = (Type)Deref(classHandle);
			MethodBase method = (name == "<init>")
				? (MethodBase)type.GetConstructor(Members | BindingFlags.Instance, null, ParameterTypes(signature), null)
				: type.GetMethod(name, Members | BindingFlags.Instance, null, ParameterTypes(signature), null);
			if (method == null) throw new MissingMethodException("NoSuchMethodError: " + JavaName(type) + "." + name + signature);
			return NewRef(method);
		}

		public static IntPtr GetStaticMethodID(IntPtr classHandle, string name, string signature)
		{
			Type type = (Type)Deref(classHandle);
			MethodInfo method = type.GetMethod(name, Members | BindingFlags.Static, null, ParameterTypes(signature), null);
			if (method == null) throw new MissingMethodException("NoSuchMethodError: " + JavaName(type) + "." + name + signature);
			return NewRef(method);
		}

		/// <summary>
		/// The signature is ignored in this stub and the field is found by name alone, where JNI
		/// matches both the name and the signature.
		/// </summary>
		public static IntPtr GetFieldID(IntPtr classHandle, string name, string signature) { return Field(classHandle, name, BindingFlags.Instance); }
		public static IntPtr GetStaticFieldID(IntPtr classHandle, string name, string signature) { return Field(classHandle, name, BindingFlags.Static); }

		static IntPtr Field(IntPtr classHandle, string name, BindingFlags kind)
		{
			Type type = (Type)Deref(classHandle);
			FieldInfo field = type.GetField(name, Members | kind);
			if (field == null) throw new MissingFieldException("NoSuchFieldError: " + JavaName(type) + "." + name);
			return NewRef(field);
		}

		public static int GetIntField(IntPtr handle, IntPtr fieldID) { return (int)((FieldInfo)Deref(fieldID)).GetValue(Deref(handle)); }
		public static int GetStaticIntField(IntPtr classHandle, IntPtr fieldID) { return (int)((FieldInfo)Deref(fieldID)).GetValue(null); }
		public static void SetField(IntPtr handle, IntPtr fieldID, int value) { ((FieldInfo)Deref(fieldID)).SetValue(Deref(handle), value); }

		/// <summary>Calls the Java-side method with the JValue arguments converted to its parameter types.</summary>
		static object Call(IntPtr handle, IntPtr methodID, JValue* args)
		{
			MethodBase method = (MethodBase)Deref(methodID);
			ParameterInfo[] parameters = method.GetParameters();
			object[] values = new object[parameters.Length];
			for (int n = 0; n < values.Length; n++)
			{
				Type type = parameters[n].ParameterType;
				values[n] = (type == typeof(bool)) ? args[n].z : (type == typeof(int)) ? args[n].i
					: (type == typeof(long)) ? (object)args[n].j : Deref(args[n].l);
			}
			try
			{
				return method.Invoke(Deref(handle), values);
			}
			catch (TargetInvocationException e)
			{
				throw Managed(e.InnerException);
			}
		}

		/// <summary>
		/// A Java-side throwable as the managed type registered for its Java class, or for the
		/// nearest of its base classes.
		/// </summary>
		static Exception Managed(Exception javaSide)
		{
			for (Type type = javaSide.GetType(); type != null && type != typeof(Exception); type = type.BaseType)
			{
				string name = JavaName(type);
				Type managed = AppDomain.CurrentDomain.GetAssemblies().SelectMany(Types)
					.FirstOrDefault(t => typeof(Java.Lang.Throwable).IsAssignableFrom(t) && t.GetCustomAttributes(typeof(RegisterAttribute), false)
						.Cast<RegisterAttribute>().Any(r => r.Name == name));
				if (managed != null)
					return (Exception)Activator.CreateInstance(managed, Members | BindingFlags.Instance, null,
						new object[] { NewRef(javaSide), JniHandleOwnership.TransferLocalRef }, null);
			}
			return javaSide;
		}

		static IEnumerable<Type> Types(Assembly assembly)
		{
			try { return assembly.GetTypes(); }
			catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); }
		}

		public static void CallVoidMethod(IntPtr handle, IntPtr methodID) { Call(handle, methodID, null); }
		public static void CallVoidMethod(IntPtr handle, IntPtr methodID, JValue* args) { Call(handle, methodID, args); }
		public static bool CallBooleanMethod(IntPtr handle, IntPtr methodID) { return (bool)Call(handle, methodID, null); }
		public static int CallIntMethod(IntPtr handle, IntPtr methodID) { return (int)Call(handle, methodID, null); }
		public static IntPtr CallObjectMethod(IntPtr handle, IntPtr methodID) { return NewRef(Call(handle, methodID, null)); }
		public static IntPtr CallObjectMethod(IntPtr handle, IntPtr methodID, JValue* args) { return NewRef(Call(handle, methodID, args)); }
		public static int CallStaticIntMethod(IntPtr classHandle, IntPtr methodID, JValue* args) { return (int)Call(IntPtr.Zero, methodID, args); }

		/// <summary>Java-side classes are not subclassed by managed ones here, so a non-virtual call is the same call.</summary>
		public static void CallNonvirtualVoidMethod(IntPtr handle, IntPtr classHandle, IntPtr methodID) { Call(handle, methodID, null); }
		public static void CallNonvirtualVoidMethod(IntPtr handle, IntPtr classHandle, IntPtr methodID, JValue* args) { Call(handle, methodID, args); }
		public static int CallNonvirtualIntMethod(IntPtr handle, IntPtr classHandle, IntPtr methodID) { return (int)Call(handle, methodID, null); }
		#endregion Methods and fields

		#region Instances
		/// <summary>Allocates the Java-side object; FinishCreateInstance runs its constructor.</summary>
		public static IntPtr StartCreateInstance(IntPtr classHandle, IntPtr constructorID, JValue* args)
		{
			return NewRef(FormatterServices.GetUninitializedObject((Type)Deref(classHandle)));
		}

		public static IntPtr StartCreateInstance(IntPtr classHandle, IntPtr constructorID) { return StartCreateInstance(classHandle, constructorID, null); }

		public static void FinishCreateInstance(IntPtr handle, IntPtr classHandle, IntPtr constructorID, JValue* args) { Call(handle, constructorID, args); }
		public static void FinishCreateInstance(IntPtr handle, IntPtr classHandle, IntPtr constructorID) { Call(handle, constructorID, null); }

		/// <summary>For a managed subclass: the Java class its nearest Register attribute names.</summary>
		public static IntPtr StartCreateInstance(Type type, string signature, JValue* args)
		{
			while (type.GetCustomAttributes(typeof(RegisterAttribute), false).Length == 0) type = type.BaseType;
			IntPtr classHandle = FindClass(((RegisterAttribute)type.GetCustomAttributes(typeof(RegisterAttribute), false)[0]).Name);
			return StartCreateInstance(classHandle, GetMethodID(classHandle, "<init>", signature), args);
		}

		public static IntPtr StartCreateInstance(Type type, string signature) { return StartCreateInstance(type, signature, null); }

		public static void FinishCreateInstance(IntPtr handle, string signature, JValue* args)
		{
			IntPtr classHandle = GetObjectClass(handle);
			Call(handle, GetMethodID(classHandle, "<init>", signature), args);
		}

		public static void FinishCreateInstance(IntPtr handle, string signature) { FinishCreateInstance(handle, signature, null); }
		#endregion Instances
	}
}
