/*
 * A listener registered through ILinePrintService.AddLinePrintListener is a Java-bound callback
 * whose only member, HandleEvent, takes one string and returns nothing.
 */
using System;

using Android.Runtime;
using Android.OS;

namespace Com.Intermec.Print.Service
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.intermec.print.service']/interface[@name='ILinePrintListener']"
	[Register ("com/intermec/print/service/ILinePrintListener", "", "Com.Intermec.Print.Service.ILinePrintListenerInvoker")]
	public interface ILinePrintListener : IInterface, IJavaObject {
		
		/// <summary>
		/// The JNI signature (Ljava/lang/String;)V means one Java String in and void out.
		/// </summary>
		[Register ("handleEvent", "(Ljava/lang/String;)V", "GetHandleEvent_Ljava_lang_String_Handler:Com.Intermec.Print.Service.ILinePrintListenerInvoker, Honeywell.AIDC.CrossPlatform.Print")]
		void HandleEvent (string p0);

	}
}
