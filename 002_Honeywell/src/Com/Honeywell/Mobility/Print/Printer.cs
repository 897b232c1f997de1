using System;
using Android.Runtime;

#pragma warning disable 1591

namespace Com.Honeywell.Mobility.Print
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.honeywell.mobility.print']/class[@name='Printer']"
	[global::Android.Runtime.Register ("com/honeywell/mobility/print/Printer", DoNotGenerateAcw=true)]
	internal class PrinterInvoker : global::Com.Honeywell.Mobility.Print.Printer {

		/// <summary>
		/// Concrete managed type used to wrap a Java Printer reference when no more specific
		/// managed subclass is available.
		/// </summary>
		public PrinterInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (PrinterInvoker); }
		}

	} // class PrinterInvoker

}
#pragma warning restore 1591
