/*
 * Binds the Java printer exception so managed code can create one, read its error code, and use
 * its error constants. Some codes are compile-time constants copied into calling code, while
 * ErrorAlreadyConnected and ErrorNoConnection read Java static fields on every access. MIErrorCode
 * reads and writes the Java instance field directly, ErrorCode calls the Java getter and can be
 * overridden in managed code, and FormatError calls a static Java method. As in the other
 * bindings, each field and method ID is looked up once and cached in a static.
 */
using System;
using Android.Runtime;

#pragma warning disable 1591

namespace Com.Honeywell.Mobility.Print
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='PrinterException']"
	[global::Android.Runtime.Register ("com/honeywell/mobility/print/PrinterException", DoNotGenerateAcw=true)]
	public class PrinterException : global::Java.Lang.Exception
	{

		/// <summary>
		/// Only the field ID is cached; the field's value is fetched from Java on every read.
		/// </summary>
		static IntPtr ERROR_ALREADY_CONNECTED_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='PrinterException']/field[@name='ERROR_ALREADY_CONNECTED']"
		
		[Register ("ERROR_ALREADY_CONNECTED")] 
        public static int ErrorAlreadyConnected {
			get {
				if (ERROR_ALREADY_CONNECTED_jfieldId == IntPtr.Zero)
					ERROR_ALREADY_CONNECTED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ERROR_ALREADY_CONNECTED", "I");
			// GetStaticIntField reads the static field on the class itself, so no exception
			// instance is needed.
			return JNIEnv.GetStaticIntField (class_ref, ERROR_ALREADY_CONNECTED_jfieldId);
			}
		}

		/// <summary>
		/// Same lazy pattern as ErrorAlreadyConnected, with its own cached field ID.
		/// </summary>
		static IntPtr ERROR_NO_CONNECTION_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='PrinterException']/field[@name='ERROR_NO_CONNECTION']"
		
		[Register ("ERROR_NO_CONNECTION")] 
        public static int ErrorNoConnection {
			get {
				if (ERROR_NO_CONNECTION_jfieldId == IntPtr.Zero)
					ERROR_NO_CONNECTION_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ERROR_NO_CONNECTION", "I");
			return JNIEnv.GetStaticIntField (class_ref, ERROR_NO_CONNECTION_jfieldId);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='PrinterException']/field[@name='ERROR_FILE_INVALID']"
		[Register ("ERROR_FILE_INVALID")]
		public const int ErrorFileInvalid = (int) -1996422162;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='PrinterException']/field[@name='ERROR_FILE_NOT_FOUND']"
		[Register ("ERROR_FILE_NOT_FOUND")]
		public const int ErrorFileNotFound = (int) -1996423166;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='PrinterException']/field[@name='ERROR_INVALID_NET_ADDRESS']"
		[Register ("ERROR_INVALID_NET_ADDRESS")]
		public const int ErrorInvalidNetAddress = (int) -1996421954;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='PrinterException']/field[@name='ERROR_INVALID_PRINTER_ID']"
		[Register ("ERROR_INVALID_PRINTER_ID")]
		public const int ErrorInvalidPrinterId = (int) -1996421367;

		/// <summary>
		/// One field ID serves both the getter and the setter; whichever runs first fills it.
		/// </summary>
		static IntPtr m_iErrorCode_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='PrinterException']/field[@name='m_iErrorCode']"
		
		[Register ("m_iErrorCode")]
		protected int MIErrorCode {
			get {
				if (m_iErrorCode_jfieldId == IntPtr.Zero)
					m_iErrorCode_jfieldId = JNIEnv.GetFieldID (class_ref, "m_iErrorCode", "I");
				// Reads the Java field directly instead of calling getErrorCode, so a managed
				// ErrorCode override has no effect on this value.
				return JNIEnv.GetIntField (Handle, m_iErrorCode_jfieldId);
			}
			set {
				if (m_iErrorCode_jfieldId == IntPtr.Zero)
					m_iErrorCode_jfieldId = JNIEnv.GetFieldID (class_ref, "m_iErrorCode", "I");
				// Writes the field in place on the Java object this wrapper points to.
				JNIEnv.SetField (Handle, m_iErrorCode_jfieldId, value);
			}
		}

		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/honeywell/mobility/print/PrinterException", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (PrinterException); }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java exception it already holds, for instance one raised
		/// by a Java printer call.
		/// </summary>
		protected PrinterException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor_Ljava_lang_String_I;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='PrinterException']/constructor[@name='PrinterException' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
		[Register (".ctor", "(Ljava/lang/String;I)V", "")]
		public unsafe PrinterException (string p0, int p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Handle is already set when the runtime is activating this wrapper for an existing
			// Java exception, so no new Java object is made.
			if (Handle != IntPtr.Zero)
				return;

			// The message string is created before the try so the finally block always deletes it,
			// including on the early return taken for a subclass.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				// A managed subclass must be created as its own generated Java class, so creation
				// goes by GetType() and the signature rather than the cached constructor ID.
				if (GetType () != typeof (PrinterException)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Ljava/lang/String;I)V", __args),
							JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Ljava/lang/String;I)V", __args);
					return;
				}

				if (id_ctor_Ljava_lang_String_I == IntPtr.Zero)
					id_ctor_Ljava_lang_String_I = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;I)V");
				// The local reference from StartCreateInstance is handed to SetHandle, and
				// FinishCreateInstance then runs the Java constructor with the message and code.
				SetHandle (global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_I, __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_I, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Cached once so that Java calls of getErrorCode on managed subclasses reuse one delegate.
		/// </summary>
		static Delegate cb_getErrorCode;
#pragma warning disable 0169
		/// <summary>
		/// Named as the connector in the Register attribute on ErrorCode; the runtime asks it for
		/// the delegate it binds to the Java method.
		/// </summary>
		static Delegate GetGetErrorCodeHandler ()
		{
			if (cb_getErrorCode == null)
				cb_getErrorCode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetErrorCode);
			return cb_getErrorCode;
		}

		/// <summary>
		/// Java enters here; the managed peer is found without taking over native__this, and its
		/// ErrorCode, possibly overridden, is returned.
		/// </summary>
		static int n_GetErrorCode (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Honeywell.Mobility.Print.PrinterException __this = global::Java.Lang.Object.GetObject<global::Com.Honeywell.Mobility.Print.PrinterException> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ErrorCode;
		}
#pragma warning restore 0169

		static IntPtr id_getErrorCode;
		public virtual unsafe int ErrorCode {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='PrinterException']/method[@name='getErrorCode' and count(parameter)=0]"
			[Register ("getErrorCode", "()I", "GetGetErrorCodeHandler")]
			get {
				if (id_getErrorCode == IntPtr.Zero)
					id_getErrorCode = JNIEnv.GetMethodID (class_ref, "getErrorCode", "()I");
				// An exact PrinterException gets a virtual Java call; a managed subclass gets a
				// nonvirtual call to ThresholdClass's method so Java's implementation runs instead
				// of looping back into the override.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod (Handle, id_getErrorCode);
				else
					return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getErrorCode", "()I"));
			}
		}

		static IntPtr id_formatError_II;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='PrinterException']/method[@name='formatError' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("formatError", "(II)I", "")]
		protected static unsafe int FormatError (int p0, int p1)
		{
			// A static Java method, looked up with GetStaticMethodID and called on the class, so
			// no PrinterException instance is needed.
			if (id_formatError_II == IntPtr.Zero)
				id_formatError_II = JNIEnv.GetStaticMethodID (class_ref, "formatError", "(II)I");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			// The int from Java is passed back unchanged; no formatting happens on the managed
			// side.
			int __ret = JNIEnv.CallStaticIntMethod  (class_ref, id_formatError_II, __args);
			return __ret;
		}

	}
}
#pragma warning restore 1591
