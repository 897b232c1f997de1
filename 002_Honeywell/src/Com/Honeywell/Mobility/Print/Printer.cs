/*
 * Binds the abstract Java printer class so managed code can drive it: connection control, output
 * of strings and raw bytes, document and feed commands, named settings, file echo, and status
 * queries. Every member follows one pattern: look up and cache the Java method ID in a static
 * field on first use, turn the arguments into JNI values, call the method on Handle, and release
 * any local references made for the arguments in a finally block. None of these members is virtual
 * and none checks ThresholdType, so each call goes straight to the Java method. ExtraSettings
 * wraps a Java settings object that carries an Android context, and PrinterInvoker gives the
 * runtime a concrete type for wrapping Java printer objects.
 */
using System;
using Android.Runtime;

#pragma warning disable 1591

namespace Com.Honeywell.Mobility.Print
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='Printer']"
	[global::Android.Runtime.Register ("com/honeywell/mobility/print/Printer", DoNotGenerateAcw=true)]
	public abstract class Printer : global::Java.Lang.Object {

		/// <summary>
		/// Cached once per process; LinePrinter and LabelPrinter hide it with their own, so each
		/// class resolves to its own Java class.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Resolves the Java Printer class once and caches it in java_class_handle; every method ID
		/// in this class is looked up against this class reference.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/honeywell/mobility/print/Printer", ref java_class_handle);
			}
		}

		/// <summary>
		/// The threshold members tell the runtime which Java class and managed type this binding
		/// stands for; the methods below do not consult them.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Printer); }
		}

		/// <summary>
		/// The runtime and the subclasses wrap an existing Java object through this constructor; the
		/// Java class is abstract, so no Java constructor is bound.
		/// </summary>
		protected Printer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Zero until the first BytesWritten read, then the cached method ID.
		/// </summary>
		static IntPtr id_getBytesWritten;
		/// <summary>
		/// Bytes the Java printer has sent to the device so far.
		/// </summary>
		public unsafe int BytesWritten {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='Printer']/method[@name='getBytesWritten' and count(parameter)=0]"
			[Register ("getBytesWritten", "()I", "")]
			get {
				if (id_getBytesWritten == IntPtr.Zero)
					id_getBytesWritten = JNIEnv.GetMethodID (class_ref, "getBytesWritten", "()I");
				// The count is fetched from the Java object on each read; nothing is kept on the
				// managed side, so two reads can differ.
				return JNIEnv.CallIntMethod (Handle, id_getBytesWritten);
			}
		}

		static IntPtr id_connect;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='Printer']/method[@name='connect' and count(parameter)=0]"
		[Register ("connect", "()V", "")]
		public unsafe void Connect ()
		{
			// Connect returns nothing, so a caller learns of a failure only through an exception
			// raised by the Java call.
			if (id_connect == IntPtr.Zero)
				id_connect = JNIEnv.GetMethodID (class_ref, "connect", "()V");
			JNIEnv.CallVoidMethod (Handle, id_connect);
		}

		static IntPtr id_disconnect;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='Printer']/method[@name='disconnect' and count(parameter)=0]"
		[Register ("disconnect", "()Z", "")]
		public unsafe bool Disconnect ()
		{
			if (id_disconnect == IntPtr.Zero)
				id_disconnect = JNIEnv.GetMethodID (class_ref, "disconnect", "()Z");
			// Unlike Connect and Close, the Java disconnect returns a boolean, which is passed
			// back unchanged.
			return JNIEnv.CallBooleanMethod (Handle, id_disconnect);
		}

		static IntPtr id_close;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='Printer']/method[@name='close' and count(parameter)=0]"
		[Register ("close", "()V", "")]
		public unsafe void Close ()
		{
			if (id_close == IntPtr.Zero)
				id_close = JNIEnv.GetMethodID (class_ref, "close", "()V");
			// Close is a separate Java call from Disconnect; this binding does not call one from
			// the other.
			JNIEnv.CallVoidMethod (Handle, id_close);
		}

		static IntPtr id_write_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='Printer']/method[@name='write' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("write", "(Ljava/lang/String;)V", "")]
		public unsafe void Write (string p0)
		{
			if (id_write_Ljava_lang_String_ == IntPtr.Zero)
				id_write_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "write", "(Ljava/lang/String;)V");
			// NewString makes a Java string and a local reference to it; the finally block deletes
			// that reference even if the Java call throws, so repeated writes do not pile up local
			// references.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// A one-slot argument array on the stack, matching the single String parameter of
				// the signature.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				JNIEnv.CallVoidMethod (Handle, id_write_Ljava_lang_String_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_write_arrayB;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='Printer']/method[@name='write' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("write", "([B)V", "")]
		public unsafe void Write (byte[] p0)
		{
			if (id_write_arrayB == IntPtr.Zero)
				id_write_arrayB = JNIEnv.GetMethodID (class_ref, "write", "([B)V");
			// NewArray copies the managed bytes into a new Java byte array and returns a local
			// reference to it.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				JNIEnv.CallVoidMethod (Handle, id_write_arrayB, __args);
			} finally {
				// After the call the Java array is copied back into p0, so any change the Java
				// method made to the bytes shows in the caller's array; with a null p0 there is
				// nothing to copy into, and the local reference is still deleted.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
				}
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_flush;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='Printer']/method[@name='flush' and count(parameter)=0]"
		[Register ("flush", "()V", "")]
		public unsafe void Flush ()
		{
			if (id_flush == IntPtr.Zero)
				id_flush = JNIEnv.GetMethodID (class_ref, "flush", "()V");
			// Flush and FormFeed take no arguments, so there are no local references to release.
			JNIEnv.CallVoidMethod (Handle, id_flush);
		}

		static IntPtr id_formFeed;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='Printer']/method[@name='formFeed' and count(parameter)=0]"
		[Register ("formFeed", "()V", "")]
		public unsafe void FormFeed ()
		{
			if (id_formFeed == IntPtr.Zero)
				id_formFeed = JNIEnv.GetMethodID (class_ref, "formFeed", "()V");
			JNIEnv.CallVoidMethod (Handle, id_formFeed);
		}

		static IntPtr id_getStatus;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='Printer']/method[@name='getStatus' and count(parameter)=0]"
		[Register ("getStatus", "()[I", "")]
		public unsafe int[] GetStatus ()
		{
			if (id_getStatus == IntPtr.Zero)
				id_getStatus = JNIEnv.GetMethodID (class_ref, "getStatus", "()[I");
			// CallObjectMethod returns a local reference to a Java int array; GetArray copies it
			// into a new managed int[] and, because of TransferLocalRef, takes over and releases
			// that reference.
			return (int[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod (Handle, id_getStatus), JniHandleOwnership.TransferLocalRef, typeof (int));
		}

		static IntPtr id_endDoc;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='Printer']/method[@name='endDoc' and count(parameter)=0]"
		[Register ("endDoc", "()V", "")]
		public unsafe void EndDoc ()
		{
			if (id_endDoc == IntPtr.Zero)
				id_endDoc = JNIEnv.GetMethodID (class_ref, "endDoc", "()V");
			// EndDoc is a plain call with no arguments or result.
			JNIEnv.CallVoidMethod (Handle, id_endDoc);
		}

		static IntPtr id_sendCustomCommand_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='Printer']/method[@name='sendCustomCommand' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("sendCustomCommand", "(Ljava/lang/String;)V", "")]
		public unsafe void SendCustomCommand (string p0)
		{
			if (id_sendCustomCommand_Ljava_lang_String_ == IntPtr.Zero)
				id_sendCustomCommand_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "sendCustomCommand", "(Ljava/lang/String;)V");
			// The command text crosses as a Java string; as in Write(string), its local reference
			// is freed in finally whatever the call does.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				JNIEnv.CallVoidMethod (Handle, id_sendCustomCommand_Ljava_lang_String_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_setSettingBool_Ljava_lang_String_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='Printer']/method[@name='setSettingBool' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='boolean']]"
		[Register ("setSettingBool", "(Ljava/lang/String;Z)V", "")]
		public unsafe void SetSettingBool (string p0, bool p1)
		{
			if (id_setSettingBool_Ljava_lang_String_Z == IntPtr.Zero)
				id_setSettingBool_Ljava_lang_String_Z = JNIEnv.GetMethodID (class_ref, "setSettingBool", "(Ljava/lang/String;Z)V");
			// Only the setting name needs a Java object; the bool goes straight into its JValue
			// slot and needs no cleanup.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (Handle, id_setSettingBool_Ljava_lang_String_Z, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_setSettingBytes_Ljava_lang_String_arrayB;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='Printer']/method[@name='setSettingBytes' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='byte[]']]"
		[Register ("setSettingBytes", "(Ljava/lang/String;[B)V", "")]
		public unsafe void SetSettingBytes (string p0, byte[] p1)
		{
			if (id_setSettingBytes_Ljava_lang_String_arrayB == IntPtr.Zero)
				id_setSettingBytes_Ljava_lang_String_arrayB = JNIEnv.GetMethodID (class_ref, "setSettingBytes", "(Ljava/lang/String;[B)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Both references are made before the try, so the finally block can release both.
			IntPtr native_p1 = JNIEnv.NewArray (p1);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);
				JNIEnv.CallVoidMethod (Handle, id_setSettingBytes_Ljava_lang_String_arrayB, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				// As in Write(byte[]), the Java array's contents are copied back into p1 after the
				// call when p1 is not null.
				if (p1 != null) {
					JNIEnv.CopyArray (native_p1, p1);
				}
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		static IntPtr id_setSettingNum_Ljava_lang_String_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='Printer']/method[@name='setSettingNum' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
		[Register ("setSettingNum", "(Ljava/lang/String;I)V", "")]
		public unsafe void SetSettingNum (string p0, int p1)
		{
			if (id_setSettingNum_Ljava_lang_String_I == IntPtr.Zero)
				id_setSettingNum_Ljava_lang_String_I = JNIEnv.GetMethodID (class_ref, "setSettingNum", "(Ljava/lang/String;I)V");
			// The name becomes a Java string and the number is passed as a plain int, so only one
			// reference is released.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (Handle, id_setSettingNum_Ljava_lang_String_I, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_setSettingString_Ljava_lang_String_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='Printer']/method[@name='setSettingString' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("setSettingString", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
		public unsafe void SetSettingString (string p0, string p1)
		{
			if (id_setSettingString_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_setSettingString_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setSettingString", "(Ljava/lang/String;Ljava/lang/String;)V");
			// Two Java strings are created, one for the setting name and one for its value, and
			// both are deleted in finally.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);
				JNIEnv.CallVoidMethod (Handle, id_setSettingString_Ljava_lang_String_Ljava_lang_String_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		static IntPtr id_startFileEcho_Ljava_lang_String_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='Printer']/method[@name='startFileEcho' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='boolean']]"
		[Register ("startFileEcho", "(Ljava/lang/String;Z)V", "")]
		public unsafe void StartFileEcho (string p0, bool p1)
		{
			if (id_startFileEcho_Ljava_lang_String_Z == IntPtr.Zero)
				id_startFileEcho_Ljava_lang_String_Z = JNIEnv.GetMethodID (class_ref, "startFileEcho", "(Ljava/lang/String;Z)V");
			// p0 goes over as a Java string and p1 as a boolean; the binding attaches no meaning
			// to either.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (Handle, id_startFileEcho_Ljava_lang_String_Z, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_stopFileEcho;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='Printer']/method[@name='stopFileEcho' and count(parameter)=0]"
		[Register ("stopFileEcho", "()V", "")]
		public unsafe void StopFileEcho ()
		{
			if (id_stopFileEcho == IntPtr.Zero)
				id_stopFileEcho = JNIEnv.GetMethodID (class_ref, "stopFileEcho", "()V");
			// StopFileEcho takes no arguments and only forwards the call.
			JNIEnv.CallVoidMethod (Handle, id_stopFileEcho);
		}
		// Metadata.xml XPath class reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='Printer.ExtraSettings']"
		[global::Android.Runtime.Register ("com/honeywell/mobility/print/Printer$ExtraSettings", DoNotGenerateAcw=true)]
		public class ExtraSettings : global::Java.Lang.Object {

			/// <summary>
			/// ExtraSettings caches its own class reference for the nested Java class named with
			/// the $ExtraSettings suffix.
			/// </summary>
			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/honeywell/mobility/print/Printer$ExtraSettings", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (ExtraSettings); }
			}

			/// <summary>
			/// The subclasses of each printer type create the Java settings object; this one only
			/// wraps it.
			/// </summary>
			protected ExtraSettings (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// The getter and the setter each cache their own method ID, looked up on their first
			/// use.
			/// </summary>
			static IntPtr id_getContext;
			static IntPtr id_setContext_Landroid_content_Context_;
			/// <summary>
			/// The Android context the Java printer works in.
			/// </summary>
			public unsafe global::Android.Content.Context Context {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='Printer.ExtraSettings']/method[@name='getContext' and count(parameter)=0]"
				[Register ("getContext", "()Landroid/content/Context;", "")]
				get {
					if (id_getContext == IntPtr.Zero)
						id_getContext = JNIEnv.GetMethodID (class_ref, "getContext", "()Landroid/content/Context;");
					// The Java context comes back as a local reference; GetObject with
					// TransferLocalRef wraps it as a managed Context and releases that reference.
					return global::Java.Lang.Object.GetObject<global::Android.Content.Context> (JNIEnv.CallObjectMethod (Handle, id_getContext), JniHandleOwnership.TransferLocalRef);
				}
				// Metadata.xml XPath method reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='Printer.ExtraSettings']/method[@name='setContext' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
				[Register ("setContext", "(Landroid/content/Context;)V", "")]
				set {
					if (id_setContext_Landroid_content_Context_ == IntPtr.Zero)
						id_setContext_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "setContext", "(Landroid/content/Context;)V");
					JValue* __args = stackalloc JValue [1];
					// JValue(value) passes the context's existing Java handle; no local reference
					// is created here, so nothing needs deleting.
					__args [0] = new JValue (value);
					JNIEnv.CallVoidMethod (Handle, id_setContext_Landroid_content_Context_, __args);
				}
			}
		}
	} // class Printer

	// Metadata.xml XPath class reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='Printer']"
	[global::Android.Runtime.Register ("com/honeywell/mobility/print/Printer", DoNotGenerateAcw=true)]
	internal class PrinterInvoker : global::Com.Honeywell.Mobility.Print.Printer {

		/// <summary>
		/// Printer is abstract and cannot be instantiated, so the runtime uses this concrete type,
		/// registered to the same Java class, when it has to wrap a Java printer object.
		/// </summary>
		public PrinterInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		/// <summary>
		/// Reports the invoker as the bound type, so the runtime sees a wrapper of this class as
		/// the bound type itself.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (PrinterInvoker); }
		}

	} // class PrinterInvoker

}
#pragma warning restore 1591
