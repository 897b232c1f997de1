/*
 * Wraps a Java object that implements the Java ILinePrintService interface so managed code can
 * call it through JNI, and supplies the callbacks that let Java call a managed implementation.
 * Each managed method looks up its method ID against the object's own Java class on first use,
 * then calls through the object's handle. The static n_ methods go the other way: they turn JNI
 * handles back into managed objects and call the interface method. The Get...Handler methods build
 * the delegates for those n_ methods and cache them.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Android.OS;
namespace Com.Intermec.Print.Service
{
	[Register ("com/intermec/print/service/ILinePrintService", DoNotGenerateAcw=true)]
	internal class ILinePrintServiceInvoker : Java.Lang.Object, global::Com.Intermec.Print.Service.ILinePrintService {
		/// <summary>
		/// The interface class, used only by Validate for the instance-of check, while class_ref
		/// below is kept per instance.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/intermec/print/service/ILinePrintService");

		/// <summary>
		/// Global reference to the runtime Java class of the wrapped object. It is taken in the
		/// constructor, released in Dispose, and used for every method ID lookup.
		/// </summary>
		IntPtr class_ref;

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ILinePrintServiceInvoker); }
		}

		public static ILinePrintService GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<ILinePrintService> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Validate runs inside the base constructor call, so a handle that does not implement
			// ILinePrintService throws InvalidCastException before any wrapper state is set up.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.intermec.print.service.ILinePrintService"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The zero check and the reset keep a second Dispose from deleting the same global
			// reference twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ILinePrintServiceInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference, which is promoted to a global one so it
			// outlives the current JNI frame, and the local one is then freed.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_addLinePrintListener_Lcom_intermec_print_service_ILinePrintListener_;
		static Delegate GetAddLinePrintListener_Lcom_intermec_print_service_ILinePrintListener_Handler ()
		{
			// The delegate is created once and cached in a static field, so every request gets the
			// same instance and the field keeps it from being collected while Java may call it.
			if (cb_addLinePrintListener_Lcom_intermec_print_service_ILinePrintListener_ == null)
				cb_addLinePrintListener_Lcom_intermec_print_service_ILinePrintListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddLinePrintListener_Lcom_intermec_print_service_ILinePrintListener_);
			return cb_addLinePrintListener_Lcom_intermec_print_service_ILinePrintListener_;
		}

		static void n_AddLinePrintListener_Lcom_intermec_print_service_ILinePrintListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Intermec.Print.Service.ILinePrintService __this = global::Java.Lang.Object.GetObject<global::Com.Intermec.Print.Service.ILinePrintService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// With DoNotTransfer, both handles stay owned by the Java caller and the wrapper takes
			// no ownership of them.
			global::Com.Intermec.Print.Service.ILinePrintListener p0 = global::Java.Lang.Object.GetObject<global::Com.Intermec.Print.Service.ILinePrintListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.AddLinePrintListener (p0);
		}

		IntPtr id_addLinePrintListener_Lcom_intermec_print_service_ILinePrintListener_;
		public unsafe void AddLinePrintListener (global::Com.Intermec.Print.Service.ILinePrintListener p0)
		{
			// Method IDs are cached per instance because they are resolved against this object's
			// class_ref.
			if (id_addLinePrintListener_Lcom_intermec_print_service_ILinePrintListener_ == IntPtr.Zero)
				id_addLinePrintListener_Lcom_intermec_print_service_ILinePrintListener_ = JNIEnv.GetMethodID (class_ref, "addLinePrintListener", "(Lcom/intermec/print/service/ILinePrintListener;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_addLinePrintListener_Lcom_intermec_print_service_ILinePrintListener_, __args);
		}

		static Delegate cb_execute_Ljava_lang_String_;
		static Delegate GetExecute_Ljava_lang_String_Handler ()
		{
			if (cb_execute_Ljava_lang_String_ == null)
				cb_execute_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Execute_Ljava_lang_String_);
			return cb_execute_Ljava_lang_String_;
		}

		static IntPtr n_Execute_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Intermec.Print.Service.ILinePrintService __this = global::Java.Lang.Object.GetObject<global::Com.Intermec.Print.Service.ILinePrintService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// The managed result is turned into a new Java string local reference that is returned
			// to the Java caller.
			return JNIEnv.NewString (__this.Execute (p0));
		}

		IntPtr id_execute_Ljava_lang_String_;
		public unsafe string Execute (string p0)
		{
			if (id_execute_Ljava_lang_String_ == IntPtr.Zero)
				id_execute_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "execute", "(Ljava/lang/String;)Ljava/lang/String;");
			// The argument string is a local reference owned here and deleted after the call. The
			// returned string is taken over with TransferLocalRef, so its reference is released
			// once GetString has converted it.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			string __ret = JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_execute_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		static Delegate cb_removeLinePrintListener_Lcom_intermec_print_service_ILinePrintListener_;
		static Delegate GetRemoveLinePrintListener_Lcom_intermec_print_service_ILinePrintListener_Handler ()
		{
			if (cb_removeLinePrintListener_Lcom_intermec_print_service_ILinePrintListener_ == null)
				cb_removeLinePrintListener_Lcom_intermec_print_service_ILinePrintListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RemoveLinePrintListener_Lcom_intermec_print_service_ILinePrintListener_);
			return cb_removeLinePrintListener_Lcom_intermec_print_service_ILinePrintListener_;
		}

		static void n_RemoveLinePrintListener_Lcom_intermec_print_service_ILinePrintListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Intermec.Print.Service.ILinePrintService __this = global::Java.Lang.Object.GetObject<global::Com.Intermec.Print.Service.ILinePrintService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Intermec.Print.Service.ILinePrintListener p0 = global::Java.Lang.Object.GetObject<global::Com.Intermec.Print.Service.ILinePrintListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.RemoveLinePrintListener (p0);
		}

		IntPtr id_removeLinePrintListener_Lcom_intermec_print_service_ILinePrintListener_;
		public unsafe void RemoveLinePrintListener (global::Com.Intermec.Print.Service.ILinePrintListener p0)
		{
			if (id_removeLinePrintListener_Lcom_intermec_print_service_ILinePrintListener_ == IntPtr.Zero)
				id_removeLinePrintListener_Lcom_intermec_print_service_ILinePrintListener_ = JNIEnv.GetMethodID (class_ref, "removeLinePrintListener", "(Lcom/intermec/print/service/ILinePrintListener;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_removeLinePrintListener_Lcom_intermec_print_service_ILinePrintListener_, __args);
		}

		static Delegate cb_asBinder;
		static Delegate GetAsBinderHandler ()
		{
			if (cb_asBinder == null)
				cb_asBinder = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_AsBinder);
			return cb_asBinder;
		}

		static IntPtr n_AsBinder (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Intermec.Print.Service.ILinePrintService __this = global::Java.Lang.Object.GetObject<global::Com.Intermec.Print.Service.ILinePrintService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle gives Java a local reference to the binder's Java object.
			return JNIEnv.ToLocalJniHandle (__this.AsBinder ());
		}

		IntPtr id_asBinder;
		public unsafe global::Android.OS.IBinder AsBinder ()
		{
			if (id_asBinder == IntPtr.Zero)
				id_asBinder = JNIEnv.GetMethodID (class_ref, "asBinder", "()Landroid/os/IBinder;");
			// The returned binder reference is passed to GetObject with TransferLocalRef, so the
			// resulting wrapper owns it and releases it.
			return global::Java.Lang.Object.GetObject<global::Android.OS.IBinder> (JNIEnv.CallObjectMethod  (Handle, id_asBinder), JniHandleOwnership.TransferLocalRef);
		}

	}
}
