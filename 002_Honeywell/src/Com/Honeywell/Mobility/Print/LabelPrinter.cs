/*
 * Wraps the Java label printer class for .NET code on Android. Each wrapper type finds its Java
 * class once through JNIEnv.FindClass and reports it as ThresholdClass, so calls from the base
 * wrapper resolve against that class. Each constructor builds a Java object from its arguments and
 * binds its handle to the managed object, unless a handle is already set. WriteLabel hands a
 * format name and a Hashtable of variables to the Java writeLabel method. VarDictionary is such a
 * Hashtable, and ExtraSettings is the type of the constructor's fourth argument. Constructor and
 * method IDs are looked up on first use and kept in static fields.
 */
using Android.Runtime;
using System;

#pragma warning disable 1591

namespace Com.Honeywell.Mobility.Print {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='LabelPrinter']"
	[global::Android.Runtime.Register ("com/honeywell/mobility/print/LabelPrinter", DoNotGenerateAcw=true)]
	public class LabelPrinter : global::Com.Honeywell.Mobility.Print.Printer {

		/// <summary>
		/// Hides the field of Printer, so this class caches its own class reference.
		/// </summary>
		internal new static IntPtr java_class_handle;
		/// <summary>
		/// Finds the class on the first call and stores its handle in java_class_handle. Later
		/// calls return the stored handle.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/honeywell/mobility/print/LabelPrinter", ref java_class_handle);
			}
		}

		/// <summary>
		/// Tells the base wrapper to make its calls against LabelPrinter's Java class rather than
		/// Printer's.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (LabelPrinter); }
		}

		/// <summary>
		/// Wraps a Java object that already exists. The transfer argument says whether this wrapper
		/// takes over the reference it is given.
		/// </summary>
		protected LabelPrinter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lcom_honeywell_mobility_print_LabelPrinter_ExtraSettings_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='LabelPrinter']/constructor[@name='LabelPrinter' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='com.honeywell.mobility.print.LabelPrinter.ExtraSettings']]"
		[Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/honeywell/mobility/print/LabelPrinter$ExtraSettings;)V", "")]
		public unsafe LabelPrinter (string p0, string p1, string p2, global::Com.Honeywell.Mobility.Print.LabelPrinter.ExtraSettings p3)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means a Java object exists for this instance, so a
			// second one is not created.
			if (Handle != IntPtr.Zero)
				return;

			// Each string becomes a JNI local reference. The finally block deletes all three even
			// when creation throws, so none of them leak.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			try {
				// The four arguments sit on the stack in the order of the Java signature. p3 is
				// passed as the Java object that its wrapper holds.
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (native_p2);
				__args [3] = new JValue (p3);
				// As in LinePrinter: a managed subclass creates its own Java wrapper class.
				if (GetType () != typeof (LabelPrinter)) {
					// Builds the Java object from the subclass's own type, so that Java calls can
					// reach its overrides. FinishCreateInstance then runs the constructor with the
					// same arguments.
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/honeywell/mobility/print/LabelPrinter$ExtraSettings;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/honeywell/mobility/print/LabelPrinter$ExtraSettings;)V", __args);
					return;
				}

				// The constructor ID is looked up only while the static field is still zero, so
				// later instances reuse it.
				if (id_ctor_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lcom_honeywell_mobility_print_LabelPrinter_ExtraSettings_ == IntPtr.Zero)
					id_ctor_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lcom_honeywell_mobility_print_LabelPrinter_ExtraSettings_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/honeywell/mobility/print/LabelPrinter$ExtraSettings;)V");
				// TransferLocalRef lets the wrapper take over the new local reference as its
				// handle.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lcom_honeywell_mobility_print_LabelPrinter_ExtraSettings_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lcom_honeywell_mobility_print_LabelPrinter_ExtraSettings_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p2);
			}
		}

		static IntPtr id_writeLabel_Ljava_lang_String_Ljava_util_Hashtable_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='LabelPrinter']/method[@name='writeLabel' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.Hashtable']]"
		[Register ("writeLabel", "(Ljava/lang/String;Ljava/util/Hashtable;)V", "")]
		public unsafe void WriteLabel (string p0, global::Java.Util.Hashtable p1)
		{
			// The method ID is looked up only once and reused on every later call.
			if (id_writeLabel_Ljava_lang_String_Ljava_util_Hashtable_ == IntPtr.Zero)
				id_writeLabel_Ljava_lang_String_Ljava_util_Hashtable_ = JNIEnv.GetMethodID (class_ref, "writeLabel", "(Ljava/lang/String;Ljava/util/Hashtable;)V");
			// A new Java string is made for the format name on every call, and it is deleted in
			// the finally block.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// The table goes as the Java object it wraps; the format name as a new Java string.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				// Runs writeLabel on the Java object behind this wrapper, with the two arguments
				// in signature order.
				JNIEnv.CallVoidMethod (Handle, id_writeLabel_Ljava_lang_String_Ljava_util_Hashtable_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='LabelPrinter.ExtraSettings']"
		[global::Android.Runtime.Register ("com/honeywell/mobility/print/LabelPrinter$ExtraSettings", DoNotGenerateAcw=true)]
		public new class ExtraSettings : global::Com.Honeywell.Mobility.Print.Printer.ExtraSettings {

			/// <summary>
			/// Hides the base class's field, so ExtraSettings caches its own class reference
			/// instead of Printer.ExtraSettings'.
			/// </summary>
			internal new static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/honeywell/mobility/print/LabelPrinter$ExtraSettings", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (ExtraSettings); }
			}

			protected ExtraSettings (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static IntPtr id_ctor;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='LabelPrinter.ExtraSettings']/constructor[@name='LabelPrinter.ExtraSettings' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public ExtraSettings ()
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// The object already has a Java peer, so nothing more is built.
				if (Handle != IntPtr.Zero)
					return;

				// A managed subclass gets a Java object of its own type, built with the
				// no-argument signature.
				if (GetType () != typeof (ExtraSettings)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// The no-argument constructor ID is fetched once per class and kept.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='LabelPrinter.VarDictionary']"
		[global::Android.Runtime.Register ("com/honeywell/mobility/print/LabelPrinter$VarDictionary", DoNotGenerateAcw=true)]
		public class VarDictionary : global::Java.Util.Hashtable {

			/// <summary>
			/// Not marked new, unlike in ExtraSettings, because the base here is Hashtable rather
			/// than a Printer type.
			/// </summary>
			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/honeywell/mobility/print/LabelPrinter$VarDictionary", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (VarDictionary); }
			}

			/// <summary>
			/// Label variables: a Java Hashtable of names and values, filled with Put.
			/// </summary>
			protected VarDictionary (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static IntPtr id_ctor;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='LabelPrinter.VarDictionary']/constructor[@name='LabelPrinter.VarDictionary' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public VarDictionary ()
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				// Same rule as in ExtraSettings: a subclass is created from its own type.
				if (GetType () != typeof (VarDictionary)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// Creates the Java table through the cached no-argument constructor and takes over
				// its local reference as this wrapper's handle.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			}
		}
	}
}
#pragma warning restore 1591
