/*
 * Exposes the Java listener interface com/honeywell/mobility/print/PrintProgressListener to C#.
 * The Register attributes tie the interface and its single receivedStatus callback, which takes a
 * PrintProgressEvent and returns void, to their Java names and signature and to the invoker type
 * that relays calls between the two sides.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Lang;
using Java.Util;
using Com.Honeywell.Mobility.Print;

namespace Com.Honeywell.Mobility.Print {
	[Register ("com/honeywell/mobility/print/PrintProgressListener", "", "Com.Honeywell.Mobility.Print.IPrintProgressListenerInvoker")]
	public interface IPrintProgressListener : IEventListener, IJavaObject, IDisposable {

		[Register ("receivedStatus", "(Lcom/honeywell/mobility/print/PrintProgressEvent;)V", "GetReceivedStatus_Lcom_honeywell_mobility_print_PrintProgressEvent_Handler:Com.Honeywell.Mobility.Print.IPrintProgressListenerInvoker, Honeywell.AIDC.CrossPlatform.Print")]
		void ReceivedStatus (PrintProgressEvent p0);
	}
}
