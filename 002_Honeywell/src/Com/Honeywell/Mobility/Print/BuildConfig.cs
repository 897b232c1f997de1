/*
 * Exposes the build constants of the Java print library as managed constants, and lets managed
 * code create a Java BuildConfig instance through JNI.
 */
using System;
using Android.Runtime;

namespace Com.Honeywell.Mobility.Print
{
	[Register ("com/honeywell/mobility/print/BuildConfig", DoNotGenerateAcw=true)]
	public sealed class BuildConfig : Java.Lang.Object
	{
		[Register ("DEBUG")]
		public const bool Debug = false;
		[Register ("APPLICATION_ID")]
		public const string ApplicationId = "com.honeywell.mobility.print";
		[Register ("BUILD_TYPE")] 
		public const string BuildType = "release";
		[Register ("FLAVOR")]
		public const string Flavor = "";
		[Register ("VERSION_CODE")]
		public const int VersionCode = 1200010411;
		[Register ("VERSION_NAME")]
		public const string VersionName = "2.00.01.0411";

		/// <summary>
		/// Cached JNI class handle, filled by FindClass the first time class_ref is read and reused
		/// after that.
		/// </summary>
		internal static IntPtr java_class_handle;
		static IntPtr id_ctor;

		internal static IntPtr class_ref {
			get { return JNIEnv.FindClass ("com/honeywell/mobility/print/BuildConfig", ref java_class_handle); }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (BuildConfig); }
		}

		internal BuildConfig (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "()V", "")]
		public BuildConfig () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means the Java peer exists, so no second Java object is
			// created.
			if (Handle != IntPtr.Zero)
				return;

			// A managed subclass needs a Java object of its own generated class, so creation goes
			// by the runtime type and not by the cached constructor ID.
			if (GetType () != typeof (BuildConfig)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}

			// The constructor method ID is looked up once and kept in a static field for later
			// constructions.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}
	}
}
