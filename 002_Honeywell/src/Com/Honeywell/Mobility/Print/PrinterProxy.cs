/*
 * Binds two Java types to managed classes. PrinterProxyFacilityCodes wraps the nested Java class
 * IPrinterProxy$FacilityCodes and can be constructed through JNI. PrinterProxy exposes the integer
 * error constants declared on the Java IPrinterProxy interface as static properties. Each property
 * looks up its field ID once, then reads the Java static field on every access. PrinterProxyConsts
 * is an obsolete alias of PrinterProxy that cannot be instantiated.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Android.Content;
namespace Com.Honeywell.Mobility.Print
{
	[Register ("com/honeywell/mobility/print/IPrinterProxy$FacilityCodes", DoNotGenerateAcw=true)]
	public class PrinterProxyFacilityCodes : global::Java.Lang.Object
	{
		/// <summary>
		/// Holds the class handle that FindClass fills the first time class_ref is read.
		/// </summary>
		internal static IntPtr java_class_handle;
		static IntPtr id_ctor;

		internal static IntPtr class_ref {
			get { return JNIEnv.FindClass ("com/honeywell/mobility/print/IPrinterProxy$FacilityCodes", ref java_class_handle); }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (PrinterProxyFacilityCodes); }
		}

		protected PrinterProxyFacilityCodes (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "()V", "")]
		public PrinterProxyFacilityCodes () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns early when a Java peer already exists, so this constructor never creates a
			// second Java object.
			if (Handle != IntPtr.Zero)
				return;

			// For a managed subclass, the Java object is created from the subclass's own type so
			// that the peer matches it, whereas the cached constructor ID would give a plain
			// FacilityCodes.
			if (GetType () != typeof (PrinterProxyFacilityCodes)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}

			// The constructor method ID is resolved once and reused.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}
	}

	[Register ("com/honeywell/mobility/print/IPrinterProxy", DoNotGenerateAcw=true)]
	public abstract class PrinterProxy : global::Java.Lang.Object
	{
		/// <summary>
		/// With an internal constructor, only code in this assembly can derive from PrinterProxy,
		/// and the class itself holds only static members.
		/// </summary>
		internal PrinterProxy ()
		{
		}

		static IntPtr ERROR_ALREADY_CLOSED_jfieldId;

		[Register ("ERROR_ALREADY_CLOSED")]
		public static int ErrorAlreadyClosed {
			get {
				// The field ID is looked up once and cached, but the int value is read from Java
				// on each get, so no managed copy of the constant is kept. The other error
				// properties follow the same pattern, each with its own cached field ID.
				if (ERROR_ALREADY_CLOSED_jfieldId == IntPtr.Zero)
					ERROR_ALREADY_CLOSED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ERROR_ALREADY_CLOSED", "I");
				return JNIEnv.GetStaticIntField (class_ref, ERROR_ALREADY_CLOSED_jfieldId);
			}
		}

		static IntPtr ERROR_ALREADY_CONNECTED_jfieldId;

		[Register ("ERROR_ALREADY_CONNECTED")]
		public static int ErrorAlreadyConnected {
			get {
				if (ERROR_ALREADY_CONNECTED_jfieldId == IntPtr.Zero)
					ERROR_ALREADY_CONNECTED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ERROR_ALREADY_CONNECTED", "I");
				return JNIEnv.GetStaticIntField (class_ref, ERROR_ALREADY_CONNECTED_jfieldId);
			}
		}

		static IntPtr ERROR_INVALID_CONTEXT_jfieldId;

		[Register ("ERROR_INVALID_CONTEXT")]
		public static int ErrorInvalidContext {
			get {
				if (ERROR_INVALID_CONTEXT_jfieldId == IntPtr.Zero)
					ERROR_INVALID_CONTEXT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ERROR_INVALID_CONTEXT", "I");
				return JNIEnv.GetStaticIntField (class_ref, ERROR_INVALID_CONTEXT_jfieldId);
			}
		}

		static IntPtr ERROR_INVALID_PARAMETER_jfieldId;

		[Register ("ERROR_INVALID_PARAMETER")]
		public static int ErrorInvalidParameter {
			get {
				if (ERROR_INVALID_PARAMETER_jfieldId == IntPtr.Zero)
					ERROR_INVALID_PARAMETER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ERROR_INVALID_PARAMETER", "I");
				return JNIEnv.GetStaticIntField (class_ref, ERROR_INVALID_PARAMETER_jfieldId);
			}
		}

		static IntPtr ERROR_INVALID_THREAD_jfieldId;

		[Register ("ERROR_INVALID_THREAD")]
		public static int ErrorInvalidThread {
			get {
				if (ERROR_INVALID_THREAD_jfieldId == IntPtr.Zero)
					ERROR_INVALID_THREAD_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ERROR_INVALID_THREAD", "I");
				return JNIEnv.GetStaticIntField (class_ref, ERROR_INVALID_THREAD_jfieldId);
			}
		}

		static IntPtr ERROR_NOT_SUPPORTED_jfieldId;

		[Register ("ERROR_NOT_SUPPORTED")]
		public static int ErrorNotSupported {
			get {
				if (ERROR_NOT_SUPPORTED_jfieldId == IntPtr.Zero)
					ERROR_NOT_SUPPORTED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ERROR_NOT_SUPPORTED", "I");
				return JNIEnv.GetStaticIntField (class_ref, ERROR_NOT_SUPPORTED_jfieldId);
			}
		}

		static IntPtr ERROR_NO_CONNECTION_jfieldId;

		[Register ("ERROR_NO_CONNECTION")]
		public static int ErrorNoConnection {
			get {
				if (ERROR_NO_CONNECTION_jfieldId == IntPtr.Zero)
					ERROR_NO_CONNECTION_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ERROR_NO_CONNECTION", "I");
				return JNIEnv.GetStaticIntField (class_ref, ERROR_NO_CONNECTION_jfieldId);
			}
		}

		static IntPtr ERROR_SERVICE_NOT_AVAILABLE_jfieldId;

		[Register ("ERROR_SERVICE_NOT_AVAILABLE")]
		public static int ErrorServiceNotAvailable {
			get {
				if (ERROR_SERVICE_NOT_AVAILABLE_jfieldId == IntPtr.Zero)
					ERROR_SERVICE_NOT_AVAILABLE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ERROR_SERVICE_NOT_AVAILABLE", "I");
				return JNIEnv.GetStaticIntField (class_ref, ERROR_SERVICE_NOT_AVAILABLE_jfieldId);
			}
		}

		static IntPtr ERROR_UNEXPECTED_EXCEPTION_jfieldId;

		[Register ("ERROR_UNEXPECTED_EXCEPTION")]
		public static int ErrorUnexpectedException {
			get {
				if (ERROR_UNEXPECTED_EXCEPTION_jfieldId == IntPtr.Zero)
					ERROR_UNEXPECTED_EXCEPTION_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ERROR_UNEXPECTED_EXCEPTION", "I");
				return JNIEnv.GetStaticIntField (class_ref, ERROR_UNEXPECTED_EXCEPTION_jfieldId);
			}
		}

		/// <summary>
		/// Resolved when the type is initialized, unlike the lazily filled class_ref of
		/// FacilityCodes. Every error property reads its static field from this class.
		/// </summary>
		static IntPtr class_ref = JNIEnv.FindClass ("com/honeywell/mobility/print/IPrinterProxy");
	}

	[Register ("com/honeywell/mobility/print/IPrinterProxy", DoNotGenerateAcw=true)]
	[Obsolete ("Use the 'PrinterProxy' type. This type will be removed in a future release.")]
	public abstract class PrinterProxyConsts : PrinterProxy
	{
		/// <summary>
		/// A private constructor on an abstract class means no instance can be made and no other
		/// type can derive from it, so the type only carries the static properties it inherits.
		/// </summary>
		private PrinterProxyConsts ()
		{
		}
	}
}
