/*
 * Exposes a Java print service interface to C#: callers register ILinePrintListener callbacks with
 * AddLinePrintListener, pass a string to Execute and get a string result, and detach callbacks
 * with RemoveLinePrintListener.
 */
using System;

using Android.OS;
using Android.Runtime;

namespace Com.Intermec.Print.Service
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.intermec.print.service']/interface[@name='ILinePrintService']"
	[Register ("com/intermec/print/service/ILinePrintService", "", "Com.Intermec.Print.Service.ILinePrintServiceInvoker")]
	public interface ILinePrintService : IInterface, IJavaObject {
		
		/// <summary>
		/// The JNI signature passes the listener across as a Java ILinePrintListener object.
		/// </summary>
		[Register ("addLinePrintListener", "(Lcom/intermec/print/service/ILinePrintListener;)V", "GetAddLinePrintListener_Lcom_intermec_print_service_ILinePrintListener_Handler:Com.Intermec.Print.Service.ILinePrintServiceInvoker, Honeywell.AIDC.CrossPlatform.Print")]
		void AddLinePrintListener (ILinePrintListener p0);

		/// <summary>
		/// The JNI signature (Ljava/lang/String;)Ljava/lang/String; means one Java String in and
		/// one Java String returned.
		/// </summary>
		[Register ("execute", "(Ljava/lang/String;)Ljava/lang/String;", "GetExecute_Ljava_lang_String_Handler:Com.Intermec.Print.Service.ILinePrintServiceInvoker, Honeywell.AIDC.CrossPlatform.Print")]
		string Execute (string p0);

		/// <summary>
		/// Takes the same JNI parameter type as AddLinePrintListener and returns void.
		/// </summary>
		[Register ("removeLinePrintListener", "(Lcom/intermec/print/service/ILinePrintListener;)V", "GetRemoveLinePrintListener_Lcom_intermec_print_service_ILinePrintListener_Handler:Com.Intermec.Print.Service.ILinePrintServiceInvoker, Honeywell.AIDC.CrossPlatform.Print")]
		void RemoveLinePrintListener (ILinePrintListener p0);

	}
}
