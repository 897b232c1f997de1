/*
 * Exposes a Java line-printer class to C# through JNI. Each public method looks up a Java method
 * ID once and caches it, packs its arguments into a stack array of JValue, and calls into Java.
 * Each matching static n_ method, together with its handler getter, lets a call arriving from Java
 * reach a C# override. Class references are resolved lazily through class_ref and cached per type.
 * A call dispatches virtually when the object is exactly the bound type, and non-virtually to the
 * bound Java class otherwise. The nested types bind the settings object the constructor takes and
 * hold integer constants for symbologies and rotation.
 */
using Android.Runtime;
using System;

namespace Com.Honeywell.Mobility.Print {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='LinePrinter']"
	[global::Android.Runtime.Register ("com/honeywell/mobility/print/LinePrinter", DoNotGenerateAcw=true)]
	public class LinePrinter : global::Com.Honeywell.Mobility.Print.Printer {

		/// <summary>
		/// Cache for the Java class reference, filled on first use by JNIEnv.FindClass through the
		/// ref argument; `new` hides the base class field of the same name so this type keeps its
		/// own class rather than the parent's.
		/// </summary>
		internal new static IntPtr java_class_handle;
		/// <summary>
		/// Every read goes through FindClass, but the result is stored in java_class_handle through
		/// the ref parameter, so later reads reuse the resolved class instead of searching by name
		/// again.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/honeywell/mobility/print/LinePrinter", ref java_class_handle);
			}
		}

		/// <summary>
		/// The Java class that the non-virtual calls below target when the runtime type is a C#
		/// subclass rather than LinePrinter itself.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Compared against GetType() in every method to choose between virtual and non-virtual
		/// dispatch, so a subclass must not override it with its own type.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (LinePrinter); }
		}

		/// <summary>
		/// Wraps a Java object that already exists; the transfer value decides whether this wrapper
		/// takes ownership of the passed reference or leaves it to the caller.
		/// </summary>
		protected LinePrinter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Constructor method ID, zero until the first construction whose runtime type is exactly
		/// LinePrinter, then reused for every later one.
		/// </summary>
		static IntPtr id_ctor_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lcom_honeywell_mobility_print_LinePrinter_ExtraSettings_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='LinePrinter']/constructor[@name='LinePrinter' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='com.honeywell.mobility.print.LinePrinter.ExtraSettings']]"
		[Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/honeywell/mobility/print/LinePrinter$ExtraSettings;)V", "")]
		public unsafe LinePrinter (string p0, string p1, string p2, global::Com.Honeywell.Mobility.Print.LinePrinter.ExtraSettings p3)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base constructor is given IntPtr.Zero, so a non-zero Handle here means a Java
			// peer is already attached; creating another would bind two Java objects to one
			// wrapper, so construction stops.
			if (Handle != IntPtr.Zero)
				return;

			// The three C# strings become Java local references before the try, and the finally
			// block deletes them on every path, including the early return taken for subclasses.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			try {
				// The array lives only for this call; its order must match the JNI signature
				// exactly: three strings first, then the settings object as the fourth argument.
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (native_p2);
				__args [3] = new JValue (p3);
				// For a C# subclass the Java instance is created from the subclass's own Java
				// class, found from GetType(), using the same signature, so Java sees the subclass
				// peer and can call back into its overrides.
				if (GetType () != typeof (LinePrinter)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/honeywell/mobility/print/LinePrinter$ExtraSettings;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					// StartCreateInstance only allocates the Java object and SetHandle binds it to
					// this wrapper; FinishCreateInstance then runs the Java constructor, so
					// callbacks made during that constructor already find this wrapper.
					JNIEnv.FinishCreateInstance (Handle, "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/honeywell/mobility/print/LinePrinter$ExtraSettings;)V", __args);
					return;
				}

				// Resolved once and kept in the static field; a zero value means the lookup has
				// not happened yet.
				if (id_ctor_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lcom_honeywell_mobility_print_LinePrinter_ExtraSettings_ == IntPtr.Zero)
					id_ctor_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lcom_honeywell_mobility_print_LinePrinter_ExtraSettings_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/honeywell/mobility/print/LinePrinter$ExtraSettings;)V");
				// Exact-type path: allocate a plain LinePrinter, bind the local reference with
				// TransferLocalRef so the wrapper owns it, then run the constructor with the
				// cached ID.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lcom_honeywell_mobility_print_LinePrinter_ExtraSettings_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lcom_honeywell_mobility_print_LinePrinter_ExtraSettings_, __args);
			} finally {
				// Freed only after the Java constructor has returned, so the Java side had the
				// strings for the whole call; the Java object keeps its own references if it
				// stores them.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p2);
			}
		}

		/// <summary>
		/// Delegate handed to the runtime for Java's newLine; kept in a static field so it is built
		/// once and stays alive while Java holds a pointer to it.
		/// </summary>
		static Delegate cb_newLine_I;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on NewLine, which is how the runtime finds it; nothing
		/// in C# calls it directly, hence the suppressed unused-member warning.
		/// </summary>
		static Delegate GetNewLine_IHandler ()
		{
			if (cb_newLine_I == null)
				cb_newLine_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_NewLine_I);
			return cb_newLine_I;
		}

		/// <summary>
		/// Entry from Java: turns the Java this pointer into its C# wrapper with DoNotTransfer,
		/// since the reference belongs to the Java caller, then calls the virtual NewLine so a C#
		/// override runs.
		/// </summary>
		static void n_NewLine_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Honeywell.Mobility.Print.LinePrinter __this = global::Java.Lang.Object.GetObject<global::Com.Honeywell.Mobility.Print.LinePrinter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.NewLine (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for Java newLine(int), cached across all instances after the first call.
		/// </summary>
		static IntPtr id_newLine_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='LinePrinter']/method[@name='newLine' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("newLine", "(I)V", "GetNewLine_IHandler")]
		public virtual unsafe void NewLine (int p0)
		{
			// Lazy lookup against class_ref, the LinePrinter class, not the runtime type's class.
			if (id_newLine_I == IntPtr.Zero)
				id_newLine_I = JNIEnv.GetMethodID (class_ref, "newLine", "(I)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// Exact type: a normal virtual call. Subclass: a non-virtual call on ThresholdClass,
			// so base.NewLine inside a C# override runs Java's own newLine instead of being routed
			// back into that override, which would recurse; this path looks up the method ID on
			// every call.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_newLine_I, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "newLine", "(I)V"), __args);
		}

		/// <summary>
		/// Cached delegate for Java setBold(boolean), built the first time the runtime asks for the
		/// handler.
		/// </summary>
		static Delegate cb_setBold_Z;
#pragma warning disable 0169
		/// <summary>
		/// Registered through the Register attribute on SetBold; its delegate type takes a bool
		/// because the JNI signature is (Z)V.
		/// </summary>
		static Delegate GetSetBold_ZHandler ()
		{
			if (cb_setBold_Z == null)
				cb_setBold_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetBold_Z);
			return cb_setBold_Z;
		}

		/// <summary>
		/// Java calls this with the raw environment and object pointers; the wrapper lookup does
		/// not take ownership of native__this.
		/// </summary>
		static void n_SetBold_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Honeywell.Mobility.Print.LinePrinter __this = global::Java.Lang.Object.GetObject<global::Com.Honeywell.Mobility.Print.LinePrinter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetBold (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for setBold, shared by all instances once resolved.
		/// </summary>
		static IntPtr id_setBold_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='LinePrinter']/method[@name='setBold' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setBold", "(Z)V", "GetSetBold_ZHandler")]
		public virtual unsafe void SetBold (bool p0)
		{
			if (id_setBold_Z == IntPtr.Zero)
				id_setBold_Z = JNIEnv.GetMethodID (class_ref, "setBold", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			// The bool is carried as a JNI boolean in the one-slot argument array.
			__args [0] = new JValue (p0);
			// Same dispatch rule as NewLine: a virtual call for LinePrinter itself, a non-virtual
			// call on LinePrinter's class for C# subclasses.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setBold_Z, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setBold", "(Z)V"), __args);
		}

		/// <summary>
		/// Cached delegate for Java setCompress(boolean).
		/// </summary>
		static Delegate cb_setCompress_Z;
#pragma warning disable 0169
		static Delegate GetSetCompress_ZHandler ()
		{
			if (cb_setCompress_Z == null)
				cb_setCompress_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetCompress_Z);
			return cb_setCompress_Z;
		}

		/// <summary>
		/// Maps the incoming Java object to its C# wrapper, then calls the virtual SetCompress so a
		/// subclass override runs.
		/// </summary>
		static void n_SetCompress_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Honeywell.Mobility.Print.LinePrinter __this = global::Java.Lang.Object.GetObject<global::Com.Honeywell.Mobility.Print.LinePrinter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetCompress (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setCompress_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='LinePrinter']/method[@name='setCompress' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setCompress", "(Z)V", "GetSetCompress_ZHandler")]
		public virtual unsafe void SetCompress (bool p0)
		{
			// Resolved once against the LinePrinter class with signature (Z)V.
			if (id_setCompress_Z == IntPtr.Zero)
				id_setCompress_Z = JNIEnv.GetMethodID (class_ref, "setCompress", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// Non-virtual path is taken when GetType() is a subclass, so overrides calling base
			// reach Java rather than themselves.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setCompress_Z, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setCompress", "(Z)V"), __args);
		}

		/// <summary>
		/// Cached delegate for Java setDoubleHigh(boolean).
		/// </summary>
		static Delegate cb_setDoubleHigh_Z;
#pragma warning disable 0169
		static Delegate GetSetDoubleHigh_ZHandler ()
		{
			if (cb_setDoubleHigh_Z == null)
				cb_setDoubleHigh_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetDoubleHigh_Z);
			return cb_setDoubleHigh_Z;
		}

		/// <summary>
		/// Callback target for Java; the handler from GetSetDoubleHigh_ZHandler wraps this method.
		/// </summary>
		static void n_SetDoubleHigh_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Honeywell.Mobility.Print.LinePrinter __this = global::Java.Lang.Object.GetObject<global::Com.Honeywell.Mobility.Print.LinePrinter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetDoubleHigh (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setDoubleHigh_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='LinePrinter']/method[@name='setDoubleHigh' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setDoubleHigh", "(Z)V", "GetSetDoubleHigh_ZHandler")]
		public virtual unsafe void SetDoubleHigh (bool p0)
		{
			// Lazy method-ID lookup; the static field is shared by every LinePrinter instance.
			if (id_setDoubleHigh_Z == IntPtr.Zero)
				id_setDoubleHigh_Z = JNIEnv.GetMethodID (class_ref, "setDoubleHigh", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// Virtual call for the exact type, non-virtual call to LinePrinter's class otherwise.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setDoubleHigh_Z, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDoubleHigh", "(Z)V"), __args);
		}

		/// <summary>
		/// Cached delegate for Java setDoubleWide(boolean).
		/// </summary>
		static Delegate cb_setDoubleWide_Z;
#pragma warning disable 0169
		static Delegate GetSetDoubleWide_ZHandler ()
		{
			if (cb_setDoubleWide_Z == null)
				cb_setDoubleWide_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetDoubleWide_Z);
			return cb_setDoubleWide_Z;
		}

		/// <summary>
		/// Java-to-C# bridge for setDoubleWide; the bool arrives already converted from the JNI
		/// boolean.
		/// </summary>
		static void n_SetDoubleWide_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Honeywell.Mobility.Print.LinePrinter __this = global::Java.Lang.Object.GetObject<global::Com.Honeywell.Mobility.Print.LinePrinter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetDoubleWide (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setDoubleWide_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='LinePrinter']/method[@name='setDoubleWide' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setDoubleWide", "(Z)V", "GetSetDoubleWide_ZHandler")]
		public virtual unsafe void SetDoubleWide (bool p0)
		{
			// Looked up once with the (Z)V signature.
			if (id_setDoubleWide_Z == IntPtr.Zero)
				id_setDoubleWide_Z = JNIEnv.GetMethodID (class_ref, "setDoubleWide", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setDoubleWide_Z, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDoubleWide", "(Z)V"), __args);
		}

		/// <summary>
		/// Cached delegate for Java setItalic(boolean).
		/// </summary>
		static Delegate cb_setItalic_Z;
#pragma warning disable 0169
		static Delegate GetSetItalic_ZHandler ()
		{
			if (cb_setItalic_Z == null)
				cb_setItalic_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetItalic_Z);
			return cb_setItalic_Z;
		}

		/// <summary>
		/// Forwards a Java call on a subclass peer to the C# SetItalic override.
		/// </summary>
		static void n_SetItalic_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Honeywell.Mobility.Print.LinePrinter __this = global::Java.Lang.Object.GetObject<global::Com.Honeywell.Mobility.Print.LinePrinter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetItalic (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setItalic_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='LinePrinter']/method[@name='setItalic' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setItalic", "(Z)V", "GetSetItalic_ZHandler")]
		public virtual unsafe void SetItalic (bool p0)
		{
			if (id_setItalic_Z == IntPtr.Zero)
				id_setItalic_Z = JNIEnv.GetMethodID (class_ref, "setItalic", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// The non-virtual branch finds its method ID on ThresholdClass each time instead of
			// using id_setItalic_Z.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setItalic_Z, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setItalic", "(Z)V"), __args);
		}

		/// <summary>
		/// Cached delegate for Java setStrikeout(boolean).
		/// </summary>
		static Delegate cb_setStrikeout_Z;
#pragma warning disable 0169
		static Delegate GetSetStrikeout_ZHandler ()
		{
			if (cb_setStrikeout_Z == null)
				cb_setStrikeout_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetStrikeout_Z);
			return cb_setStrikeout_Z;
		}

		/// <summary>
		/// Java-side entry for setStrikeout; the wrapper lookup uses DoNotTransfer because the Java
		/// caller owns the reference.
		/// </summary>
		static void n_SetStrikeout_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Honeywell.Mobility.Print.LinePrinter __this = global::Java.Lang.Object.GetObject<global::Com.Honeywell.Mobility.Print.LinePrinter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetStrikeout (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setStrikeout_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='LinePrinter']/method[@name='setStrikeout' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setStrikeout", "(Z)V", "GetSetStrikeout_ZHandler")]
		public virtual unsafe void SetStrikeout (bool p0)
		{
			// Resolved on the first call to SetStrikeout.
			if (id_setStrikeout_Z == IntPtr.Zero)
				id_setStrikeout_Z = JNIEnv.GetMethodID (class_ref, "setStrikeout", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setStrikeout_Z, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setStrikeout", "(Z)V"), __args);
		}

		/// <summary>
		/// Cached delegate for Java setUnderline(boolean).
		/// </summary>
		static Delegate cb_setUnderline_Z;
#pragma warning disable 0169
		static Delegate GetSetUnderline_ZHandler ()
		{
			if (cb_setUnderline_Z == null)
				cb_setUnderline_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetUnderline_Z);
			return cb_setUnderline_Z;
		}

		/// <summary>
		/// Bridges Java setUnderline calls to the virtual C# SetUnderline.
		/// </summary>
		static void n_SetUnderline_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Honeywell.Mobility.Print.LinePrinter __this = global::Java.Lang.Object.GetObject<global::Com.Honeywell.Mobility.Print.LinePrinter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetUnderline (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setUnderline_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='LinePrinter']/method[@name='setUnderline' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setUnderline", "(Z)V", "GetSetUnderline_ZHandler")]
		public virtual unsafe void SetUnderline (bool p0)
		{
			if (id_setUnderline_Z == IntPtr.Zero)
				id_setUnderline_Z = JNIEnv.GetMethodID (class_ref, "setUnderline", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// The exact type uses the cached ID with a virtual call; a subclass uses a non-virtual
			// call on LinePrinter's class.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setUnderline_Z, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setUnderline", "(Z)V"), __args);
		}

		/// <summary>
		/// Cached delegate for Java writeBarcode; its delegate type has an IntPtr in the string's
		/// place because Java passes a string reference, not text.
		/// </summary>
		static Delegate cb_writeBarcode_ILjava_lang_String_II;
#pragma warning disable 0169
		static Delegate GetWriteBarcode_ILjava_lang_String_IIHandler ()
		{
			if (cb_writeBarcode_ILjava_lang_String_II == null)
				cb_writeBarcode_ILjava_lang_String_II = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr, int, int>) n_WriteBarcode_ILjava_lang_String_II);
			return cb_writeBarcode_ILjava_lang_String_II;
		}

		/// <summary>
		/// The string arrives as a Java reference and is converted with GetString; DoNotTransfer
		/// leaves that reference to the Java caller to release.
		/// </summary>
		static void n_WriteBarcode_ILjava_lang_String_II (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1, int p2, int p3)
		{
			global::Com.Honeywell.Mobility.Print.LinePrinter __this = global::Java.Lang.Object.GetObject<global::Com.Honeywell.Mobility.Print.LinePrinter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.WriteBarcode (p0, p1, p2, p3);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for writeBarcode with signature (ILjava/lang/String;II)V: an int, a string,
		/// then two ints.
		/// </summary>
		static IntPtr id_writeBarcode_ILjava_lang_String_II;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='LinePrinter']/method[@name='writeBarcode' and count(parameter)=4 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
		[Register ("writeBarcode", "(ILjava/lang/String;II)V", "GetWriteBarcode_ILjava_lang_String_IIHandler")]
		public virtual unsafe void WriteBarcode (int p0, string p1, int p2, int p3)
		{
			if (id_writeBarcode_ILjava_lang_String_II == IntPtr.Zero)
				id_writeBarcode_ILjava_lang_String_II = JNIEnv.GetMethodID (class_ref, "writeBarcode", "(ILjava/lang/String;II)V");
			// Created before the try: if NewString throws there is nothing to free, and once it
			// succeeds the finally releases it even when the Java call throws.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JValue* __args = stackalloc JValue [4];
				// Slots follow the Java parameter order exactly; a mismatch with the signature
				// would pass the wrong values or types.
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (p2);
				__args [3] = new JValue (p3);
				// Virtual call for LinePrinter itself, non-virtual call to LinePrinter's class for
				// C# subclasses.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_writeBarcode_ILjava_lang_String_II, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "writeBarcode", "(ILjava/lang/String;II)V"), __args);
			} finally {
				// Deleted after the call returns, as Java has finished reading the argument.
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Cached delegate for Java writeGraphic, whose string comes first and is followed by four
		/// ints.
		/// </summary>
		static Delegate cb_writeGraphic_Ljava_lang_String_IIII;
#pragma warning disable 0169
		static Delegate GetWriteGraphic_Ljava_lang_String_IIIIHandler ()
		{
			if (cb_writeGraphic_Ljava_lang_String_IIII == null)
				cb_writeGraphic_Ljava_lang_String_IIII = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, int, int, int>) n_WriteGraphic_Ljava_lang_String_IIII);
			return cb_writeGraphic_Ljava_lang_String_IIII;
		}

		/// <summary>
		/// Converts the string reference to a C# string before calling the virtual WriteGraphic so
		/// an override gets managed text.
		/// </summary>
		static void n_WriteGraphic_Ljava_lang_String_IIII (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2, int p3, int p4)
		{
			global::Com.Honeywell.Mobility.Print.LinePrinter __this = global::Java.Lang.Object.GetObject<global::Com.Honeywell.Mobility.Print.LinePrinter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.WriteGraphic (p0, p1, p2, p3, p4);
		}
#pragma warning restore 0169

		static IntPtr id_writeGraphic_Ljava_lang_String_IIII;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='LinePrinter']/method[@name='writeGraphic' and count(parameter)=5 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int']]"
		[Register ("writeGraphic", "(Ljava/lang/String;IIII)V", "GetWriteGraphic_Ljava_lang_String_IIIIHandler")]
		public virtual unsafe void WriteGraphic (string p0, int p1, int p2, int p3, int p4)
		{
			// Resolved once with the (Ljava/lang/String;IIII)V signature.
			if (id_writeGraphic_Ljava_lang_String_IIII == IntPtr.Zero)
				id_writeGraphic_Ljava_lang_String_IIII = JNIEnv.GetMethodID (class_ref, "writeGraphic", "(Ljava/lang/String;IIII)V");
			// Local reference for the string argument, released in the finally block below.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// Five slots: the string, then the four ints in their Java parameter order.
				JValue* __args = stackalloc JValue [5];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				__args [3] = new JValue (p3);
				__args [4] = new JValue (p4);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_writeGraphic_Ljava_lang_String_IIII, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "writeGraphic", "(Ljava/lang/String;IIII)V"), __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Cached delegate for Java writeGraphicBase64, which has the same parameter shape as
		/// writeGraphic.
		/// </summary>
		static Delegate cb_writeGraphicBase64_Ljava_lang_String_IIII;
#pragma warning disable 0169
		static Delegate GetWriteGraphicBase64_Ljava_lang_String_IIIIHandler ()
		{
			if (cb_writeGraphicBase64_Ljava_lang_String_IIII == null)
				cb_writeGraphicBase64_Ljava_lang_String_IIII = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, int, int, int>) n_WriteGraphicBase64_Ljava_lang_String_IIII);
			return cb_writeGraphicBase64_Ljava_lang_String_IIII;
		}

		/// <summary>
		/// Same conversion as n_WriteGraphic, but it calls the virtual WriteGraphicBase64.
		/// </summary>
		static void n_WriteGraphicBase64_Ljava_lang_String_IIII (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2, int p3, int p4)
		{
			global::Com.Honeywell.Mobility.Print.LinePrinter __this = global::Java.Lang.Object.GetObject<global::Com.Honeywell.Mobility.Print.LinePrinter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.WriteGraphicBase64 (p0, p1, p2, p3, p4);
		}
#pragma warning restore 0169

		static IntPtr id_writeGraphicBase64_Ljava_lang_String_IIII;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='LinePrinter']/method[@name='writeGraphicBase64' and count(parameter)=5 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int']]"
		[Register ("writeGraphicBase64", "(Ljava/lang/String;IIII)V", "GetWriteGraphicBase64_Ljava_lang_String_IIIIHandler")]
		public virtual unsafe void WriteGraphicBase64 (string p0, int p1, int p2, int p3, int p4)
		{
			// A separate cached ID, as this Java method differs from writeGraphic in name only.
			if (id_writeGraphicBase64_Ljava_lang_String_IIII == IntPtr.Zero)
				id_writeGraphicBase64_Ljava_lang_String_IIII = JNIEnv.GetMethodID (class_ref, "writeGraphicBase64", "(Ljava/lang/String;IIII)V");
			// The string goes to Java unchanged; this wrapper does not decode or check it.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [5];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				__args [3] = new JValue (p3);
				__args [4] = new JValue (p4);
				// Same dispatch choice as every other method, keyed on whether GetType() equals
				// ThresholdType.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_writeGraphicBase64_Ljava_lang_String_IIII, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "writeGraphicBase64", "(Ljava/lang/String;IIII)V"), __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Cached delegate for Java writeLine(String).
		/// </summary>
		static Delegate cb_writeLine_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetWriteLine_Ljava_lang_String_Handler ()
		{
			if (cb_writeLine_Ljava_lang_String_ == null)
				cb_writeLine_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_WriteLine_Ljava_lang_String_);
			return cb_writeLine_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the Java string reference to C# text and calls the virtual WriteLine.
		/// </summary>
		static void n_WriteLine_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Honeywell.Mobility.Print.LinePrinter __this = global::Java.Lang.Object.GetObject<global::Com.Honeywell.Mobility.Print.LinePrinter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.WriteLine (p0);
		}
#pragma warning restore 0169

		static IntPtr id_writeLine_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='LinePrinter']/method[@name='writeLine' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("writeLine", "(Ljava/lang/String;)V", "GetWriteLine_Ljava_lang_String_Handler")]
		public virtual unsafe void WriteLine (string p0)
		{
			// Resolved once with signature (Ljava/lang/String;)V.
			if (id_writeLine_Ljava_lang_String_ == IntPtr.Zero)
				id_writeLine_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "writeLine", "(Ljava/lang/String;)V");
			// The only argument needing a local reference; it is freed in the finally block
			// whether or not the Java call throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_writeLine_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "writeLine", "(Ljava/lang/String;)V"), __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='LinePrinter.BarcodeSymbologies']"
		[global::Android.Runtime.Register ("com/honeywell/mobility/print/LinePrinter$BarcodeSymbologies", DoNotGenerateAcw=true)]
		public class BarcodeSymbologies : global::Java.Lang.Object {
			/// <summary>
			/// Each constant is mapped to its Java static field by name; being C# const, the value
			/// is copied into calling assemblies when they compile.
			/// </summary>
			[global::Android.Runtime.Register ("SYMBOLOGY_CODE128")]
			public const int SymbologyCode128 = (int) 2;
			[global::Android.Runtime.Register ("SYMBOLOGY_CODE39")]
			public const int SymbologyCode39 = (int) 1;


			/// <summary>
			/// Separate from LinePrinter's own handle, so each nested type resolves and caches its
			/// own Java class.
			/// </summary>
			internal new static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/honeywell/mobility/print/LinePrinter$BarcodeSymbologies", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (BarcodeSymbologies); }
			}

			/// <summary>
			/// The only constructor wraps an existing Java object, so C# code cannot create
			/// instances and uses the constants directly.
			/// </summary>
			protected BarcodeSymbologies (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='LinePrinter.ExtraSettings']"
		[global::Android.Runtime.Register ("com/honeywell/mobility/print/LinePrinter$ExtraSettings", DoNotGenerateAcw=true)]
		public new class ExtraSettings : global::Com.Honeywell.Mobility.Print.Printer.ExtraSettings {

			/// <summary>
			/// Hides the handle of the parent ExtraSettings type so this one caches
			/// LinePrinter$ExtraSettings instead.
			/// </summary>
			internal new static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/honeywell/mobility/print/LinePrinter$ExtraSettings", ref java_class_handle);
				}
			}

			/// <summary>
			/// Used for dispatch decisions on this nested type, matching the pattern of the outer
			/// class.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (ExtraSettings); }
			}

			/// <summary>
			/// Wraps a Java settings object that already exists, for example one returned from
			/// Java.
			/// </summary>
			protected ExtraSettings (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Constructor ID for the no-argument Java constructor, resolved on first direct
			/// construction.
			/// </summary>
			static IntPtr id_ctor;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='LinePrinter.ExtraSettings']/constructor[@name='LinePrinter.ExtraSettings' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public ExtraSettings ()
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A peer already attached means no new Java object is created.
				if (Handle != IntPtr.Zero)
					return;

				// C# subclasses get a Java object of their own Java class so overrides can be
				// reached from Java.
				if (GetType () != typeof (ExtraSettings)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// Looked up against class_ref, the nested settings class, not the outer printer
				// class.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// Allocation and constructor run in two steps, with the handle bound in between.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='LinePrinter.GraphicRotationDegrees']"
		[global::Android.Runtime.Register ("com/honeywell/mobility/print/LinePrinter$GraphicRotationDegrees", DoNotGenerateAcw=true)]
		public class GraphicRotationDegrees : global::Java.Lang.Object {
			/// <summary>
			/// Constants named for rotation angles; their values 0, 90, 180 and 270 match the
			/// numbers in their names.
			/// </summary>
			[global::Android.Runtime.Register ("DEGREE_0")]
			public const int Degree0 = (int) 0;
			[global::Android.Runtime.Register ("DEGREE_180")]
			public const int Degree180 = (int) 180;
			[global::Android.Runtime.Register ("DEGREE_270")]
			public const int Degree270 = (int) 270;
			[global::Android.Runtime.Register ("DEGREE_90")]
			public const int Degree90 = (int) 90;


			/// <summary>
			/// Cached Java class reference for the rotation constants type.
			/// </summary>
			internal new static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/honeywell/mobility/print/LinePrinter$GraphicRotationDegrees", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (GraphicRotationDegrees); }
			}

			/// <summary>
			/// As with BarcodeSymbologies, only existing Java objects can be wrapped; the constants
			/// need no instance.
			/// </summary>
			protected GraphicRotationDegrees (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}
	}
}
