/*
 * Binds a Java print-progress event for managed code. PrintProgressEvent wraps a Java event object
 * built from a Printer and an int, and exposes the message type Java reports for it. The nested
 * MessageTypes holds the integer codes that value is compared with. Both types find their Java
 * class lazily through class_ref and cache it in java_class_handle, and each Java call caches its
 * method ID in a static field on first use. A managed subclass can override MessageType, and Java
 * calls then reach the override through GetGetMessageTypeHandler and n_GetMessageType.
 */
using System;
using Android.Runtime;

#pragma warning disable 1591

namespace Com.Honeywell.Mobility.Print
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='PrintProgressEvent']"
	[global::Android.Runtime.Register ("com/honeywell/mobility/print/PrintProgressEvent", DoNotGenerateAcw=true)]
	public class PrintProgressEvent : global::Java.Util.EventObject
	{
		// Metadata.xml XPath class reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='PrintProgressEvent.MessageTypes']"
		[global::Android.Runtime.Register ("com/honeywell/mobility/print/PrintProgressEvent$MessageTypes", DoNotGenerateAcw=true)]
		public class MessageTypes : global::Java.Lang.Object
		{

			// Metadata.xml XPath field reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='PrintProgressEvent.MessageTypes']/field[@name='NONE']"
			[Register ("NONE")]
			public const int None = (int) 0;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='PrintProgressEvent.MessageTypes']/field[@name='STARTDOC']"
			[Register ("STARTDOC")]
			public const int Startdoc = (int) 1;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='PrintProgressEvent.MessageTypes']/field[@name='ENDDOC']"
			[Register ("ENDDOC")]
			public const int Enddoc = (int) 4;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='PrintProgressEvent.MessageTypes']/field[@name='CANCEL']"
			[Register ("CANCEL")]
			public const int Cancel = (int) 6;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='PrintProgressEvent.MessageTypes']/field[@name='FINISHED']"
			[Register ("FINISHED")]
			public const int Finished = (int) 7;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='PrintProgressEvent.MessageTypes']/field[@name='COMPLETE']"
			[Register ("COMPLETE")]
			public const int Complete = (int) 8;

			/// <summary>
			/// The new modifier hides the inherited member of the same name, so this nested type
			/// keeps a cached class reference of its own and never shares one with
			/// PrintProgressEvent.
			/// </summary>
			internal static new IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					// FindClass looks the class up only while java_class_handle is still zero and
					// stores the result through the ref argument, so later reads return the cached
					// reference without a new lookup.
					return JNIEnv.FindClass ("com/honeywell/mobility/print/PrintProgressEvent$MessageTypes", ref java_class_handle);
				}
			}

			/// <summary>
			/// The binding runtime compares ThresholdType with the object's real type to choose
			/// between a virtual and a nonvirtual Java call; ThresholdClass is the Java class used
			/// on the nonvirtual path.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (MessageTypes); }
			}

			/// <summary>
			/// MessageTypes has no public constructor, so only the runtime creates it, wrapping a
			/// Java object it already holds; transfer says whether the wrapper takes over the given
			/// reference.
			/// </summary>
			protected MessageTypes (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		/// <summary>
		/// A separate cache from the one in MessageTypes, because the two Java class names differ
		/// by the $MessageTypes suffix and must resolve to different classes.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/honeywell/mobility/print/PrintProgressEvent", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (PrintProgressEvent); }
		}

		/// <summary>
		/// Used by the runtime when it wraps a Java event it already holds, so no Java constructor
		/// runs on this path.
		/// </summary>
		protected PrintProgressEvent (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Java constructor ID, looked up on the first direct construction of an exact
		/// PrintProgressEvent and reused afterwards.
		/// </summary>
		static IntPtr id_ctor_Lcom_honeywell_mobility_print_Printer_I;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='PrintProgressEvent']/constructor[@name='PrintProgressEvent' and count(parameter)=2 and parameter[1][@type='com.honeywell.mobility.print.Printer'] and parameter[2][@type='int']]"
		[Register (".ctor", "(Lcom/honeywell/mobility/print/Printer;I)V", "")]
		public unsafe PrintProgressEvent (global::Com.Honeywell.Mobility.Print.Printer p0, int p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Handle is already set when the runtime is activating this wrapper for an existing
			// Java object, and creating a second Java object would orphan the first.
			if (Handle != IntPtr.Zero)
				return;

			// Arguments are packed on the stack in the order of the JNI signature: the Printer's
			// Java handle first, then the int.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			// A managed subclass needs an instance of its own generated Java class, so creation
			// goes by GetType() and the signature string instead of the cached constructor ID of
			// the base Java class.
			if (GetType () != typeof (PrintProgressEvent)) {
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Lcom/honeywell/mobility/print/Printer;I)V", __args),
						JniHandleOwnership.TransferLocalRef);
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Lcom/honeywell/mobility/print/Printer;I)V", __args);
				return;
			}

			// Only an exact PrintProgressEvent reaches this point, so the constructor of the bound
			// Java class is the right one to call.
			if (id_ctor_Lcom_honeywell_mobility_print_Printer_I == IntPtr.Zero)
				id_ctor_Lcom_honeywell_mobility_print_Printer_I = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/honeywell/mobility/print/Printer;I)V");
			// StartCreateInstance allocates the object and returns a local reference that
			// SetHandle takes over; FinishCreateInstance then runs the Java constructor with the
			// same two arguments.
			SetHandle (global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_honeywell_mobility_print_Printer_I, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_honeywell_mobility_print_Printer_I, __args);
		}

		/// <summary>
		/// The delegate is cached on first request, so every Java-to-managed call of getMessageType
		/// reuses one wrapper.
		/// </summary>
		static Delegate cb_getMessageType;
#pragma warning disable 0169
		/// <summary>
		/// Named as the connector in the Register attribute on MessageType; the runtime calls it to
		/// obtain the delegate it binds to the Java method for a managed subclass.
		/// </summary>
		static Delegate GetGetMessageTypeHandler ()
		{
			if (cb_getMessageType == null)
				cb_getMessageType = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetMessageType);
			return cb_getMessageType;
		}

		/// <summary>
		/// Java enters here: the managed object for native__this is found without taking over the
		/// reference, which Java still owns, and its MessageType is returned, so a managed override
		/// runs.
		/// </summary>
		static int n_GetMessageType (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Honeywell.Mobility.Print.PrintProgressEvent __this = global::Java.Lang.Object.GetObject<global::Com.Honeywell.Mobility.Print.PrintProgressEvent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.MessageType;
		}
#pragma warning restore 0169

		static IntPtr id_getMessageType;
		public virtual unsafe int MessageType {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='PrintProgressEvent']/method[@name='getMessageType' and count(parameter)=0]"
			[Register ("getMessageType", "()I", "GetGetMessageTypeHandler")]
			get {
				// The method ID is looked up on the first read and reused on every later read.
				if (id_getMessageType == IntPtr.Zero)
					id_getMessageType = JNIEnv.GetMethodID (class_ref, "getMessageType", "()I");
				// For the exact bound type a normal virtual call is made; for a managed subclass
				// the call goes nonvirtually to ThresholdClass, so Java's own getMessageType runs
				// instead of calling back into the managed override and recursing. The nonvirtual
				// path looks its method ID up on every call.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod (Handle, id_getMessageType);
				else
					return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMessageType", "()I"));
			}
		}
	}
}
#pragma warning restore 1591
