/*
 * Declares the managed side of a Java printer interface: each member's Register attribute maps it
 * to a Java method name and JNI signature, and names a handler getter on IPrinterProxyInvoker, the
 * type that the interface's own Register attribute names for wrapping Java objects that implement
 * it. The members cover connecting and closing, text output and styles, settings, file echo,
 * barcodes, graphics, labels and progress listeners.
 */
using System;

using Android.Runtime;

using IPrintProgressListener = Com.Honeywell.Mobility.Print.IPrintProgressListener;
using Printer = Com.Honeywell.Mobility.Print.Printer;
using Hashtable = Java.Util.Hashtable;

namespace Com.Honeywell.Mobility.Print
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.honeywell.mobility.print']/interface[@name='IPrinterProxy']"
	[Register ("com/honeywell/mobility/print/IPrinterProxy", "", "Com.Honeywell.Mobility.Print.IPrinterProxyInvoker")]
	public interface IPrinterProxy : IJavaObject {
		
		/// <summary>
		/// Maps to Java getBytesWritten with signature ()I, so the value comes back as a 32-bit
		/// int, and it is read-only on the managed side.
		/// </summary>
		int BytesWritten {
			[Register ("getBytesWritten", "()I", "GetGetBytesWrittenHandler:Com.Honeywell.Mobility.Print.IPrinterProxyInvoker, Honeywell.AIDC.CrossPlatform.Print")] get;
		}
		
		/// <summary>
		/// The JNI signature passes the IPrintProgressListener to Java as a PrintProgressListener
		/// object.
		/// </summary>
		[Register ("addPrintProgressListener", "(Lcom/honeywell/mobility/print/PrintProgressListener;)V", "GetAddPrintProgressListener_Lcom_honeywell_mobility_print_PrintProgressListener_Handler:Com.Honeywell.Mobility.Print.IPrinterProxyInvoker, Honeywell.AIDC.CrossPlatform.Print")]
		void AddPrintProgressListener (IPrintProgressListener p0);

		[Register ("close", "()V", "GetCloseHandler:Com.Honeywell.Mobility.Print.IPrinterProxyInvoker, Honeywell.AIDC.CrossPlatform.Print")]
		void Close ();

		[Register ("connect", "()V", "GetConnectHandler:Com.Honeywell.Mobility.Print.IPrinterProxyInvoker, Honeywell.AIDC.CrossPlatform.Print")]
		void Connect ();

		/// <summary>
		/// Unlike Connect and Close, the ()Z signature makes Disconnect return the Java boolean
		/// result.
		/// </summary>
		[Register ("disconnect", "()Z", "GetDisconnectHandler:Com.Honeywell.Mobility.Print.IPrinterProxyInvoker, Honeywell.AIDC.CrossPlatform.Print")]
		bool Disconnect ();

		[Register ("endDoc", "()V", "GetEndDocHandler:Com.Honeywell.Mobility.Print.IPrinterProxyInvoker, Honeywell.AIDC.CrossPlatform.Print")]
		void EndDoc ();

		[Register ("flush", "()V", "GetFlushHandler:Com.Honeywell.Mobility.Print.IPrinterProxyInvoker, Honeywell.AIDC.CrossPlatform.Print")]
		void Flush ();

		[Register ("formFeed", "()V", "GetFormFeedHandler:Com.Honeywell.Mobility.Print.IPrinterProxyInvoker, Honeywell.AIDC.CrossPlatform.Print")]
		void FormFeed ();

		[Register ("getStatus", "()[I", "GetGetStatusHandler:Com.Honeywell.Mobility.Print.IPrinterProxyInvoker, Honeywell.AIDC.CrossPlatform.Print")]
		int[] GetStatus ();

		/// <summary>
		/// The JNI signature fixes the parameter order as a Printer, then three Java strings, then
		/// the nested Printer.ExtraSettings type, which is written Printer$ExtraSettings in JNI
		/// form.
		/// </summary>
		[Register ("init", "(Lcom/honeywell/mobility/print/Printer;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/honeywell/mobility/print/Printer$ExtraSettings;)V", "GetInit_Lcom_honeywell_mobility_print_Printer_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lcom_honeywell_mobility_print_Printer_ExtraSettings_Handler:Com.Honeywell.Mobility.Print.IPrinterProxyInvoker, Honeywell.AIDC.CrossPlatform.Print")]
		void Init (Printer p0, string p1, string p2, string p3, Printer.ExtraSettings p4);

		/// <summary>
		/// Takes a single Java int, per the (I)V signature.
		/// </summary>
		[Register ("newLine", "(I)V", "GetNewLine_IHandler:Com.Honeywell.Mobility.Print.IPrinterProxyInvoker, Honeywell.AIDC.CrossPlatform.Print")]
		void NewLine (int p0);

		[Register ("removePrintProgressListener", "(Lcom/honeywell/mobility/print/PrintProgressListener;)V", "GetRemovePrintProgressListener_Lcom_honeywell_mobility_print_PrintProgressListener_Handler:Com.Honeywell.Mobility.Print.IPrinterProxyInvoker, Honeywell.AIDC.CrossPlatform.Print")]
		void RemovePrintProgressListener (IPrintProgressListener p0);

		[Register ("sendCustomCommand", "(Ljava/lang/String;)V", "GetSendCustomCommand_Ljava_lang_String_Handler:Com.Honeywell.Mobility.Print.IPrinterProxyInvoker, Honeywell.AIDC.CrossPlatform.Print")]
		void SendCustomCommand (string p0);

		/// <summary>
		/// Each of the style setters from here on takes one Java boolean and returns nothing.
		/// </summary>
		[Register ("setBold", "(Z)V", "GetSetBold_ZHandler:Com.Honeywell.Mobility.Print.IPrinterProxyInvoker, Honeywell.AIDC.CrossPlatform.Print")]
		void SetBold (bool p0);

		[Register ("setCompress", "(Z)V", "GetSetCompress_ZHandler:Com.Honeywell.Mobility.Print.IPrinterProxyInvoker, Honeywell.AIDC.CrossPlatform.Print")]
		void SetCompress (bool p0);

		[Register ("setDoubleHigh", "(Z)V", "GetSetDoubleHigh_ZHandler:Com.Honeywell.Mobility.Print.IPrinterProxyInvoker, Honeywell.AIDC.CrossPlatform.Print")]
		void SetDoubleHigh (bool p0);

		[Register ("setDoubleWide", "(Z)V", "GetSetDoubleWide_ZHandler:Com.Honeywell.Mobility.Print.IPrinterProxyInvoker, Honeywell.AIDC.CrossPlatform.Print")]
		void SetDoubleWide (bool p0);

		[Register ("setItalic", "(Z)V", "GetSetItalic_ZHandler:Com.Honeywell.Mobility.Print.IPrinterProxyInvoker, Honeywell.AIDC.CrossPlatform.Print")]
		void SetItalic (bool p0);

		/// <summary>
		/// The four SetSetting methods share a Java string as their first argument and differ only
		/// in the type of the second: boolean, byte array, int or string.
		/// </summary>
		[Register ("setSettingBool", "(Ljava/lang/String;Z)V", "GetSetSettingBool_Ljava_lang_String_ZHandler:Com.Honeywell.Mobility.Print.IPrinterProxyInvoker, Honeywell.AIDC.CrossPlatform.Print")]
		void SetSettingBool (string p0, bool p1);

		[Register ("setSettingBytes", "(Ljava/lang/String;[B)V", "GetSetSettingBytes_Ljava_lang_String_arrayBHandler:Com.Honeywell.Mobility.Print.IPrinterProxyInvoker, Honeywell.AIDC.CrossPlatform.Print")]
		void SetSettingBytes (string p0, byte[] p1);

		[Register ("setSettingNum", "(Ljava/lang/String;I)V", "GetSetSettingNum_Ljava_lang_String_IHandler:Com.Honeywell.Mobility.Print.IPrinterProxyInvoker, Honeywell.AIDC.CrossPlatform.Print")]
		void SetSettingNum (string p0, int p1);

		[Register ("setSettingString", "(Ljava/lang/String;Ljava/lang/String;)V", "GetSetSettingString_Ljava_lang_String_Ljava_lang_String_Handler:Com.Honeywell.Mobility.Print.IPrinterProxyInvoker, Honeywell.AIDC.CrossPlatform.Print")]
		void SetSettingString (string p0, string p1);

		[Register ("setStrikeout", "(Z)V", "GetSetStrikeout_ZHandler:Com.Honeywell.Mobility.Print.IPrinterProxyInvoker, Honeywell.AIDC.CrossPlatform.Print")]
		void SetStrikeout (bool p0);

		[Register ("setUnderline", "(Z)V", "GetSetUnderline_ZHandler:Com.Honeywell.Mobility.Print.IPrinterProxyInvoker, Honeywell.AIDC.CrossPlatform.Print")]
		void SetUnderline (bool p0);

		/// <summary>
		/// Takes a Java string and a boolean, per the (Ljava/lang/String;Z)V signature.
		/// </summary>
		[Register ("startFileEcho", "(Ljava/lang/String;Z)V", "GetStartFileEcho_Ljava_lang_String_ZHandler:Com.Honeywell.Mobility.Print.IPrinterProxyInvoker, Honeywell.AIDC.CrossPlatform.Print")]
		void StartFileEcho (string p0, bool p1);

		[Register ("stopFileEcho", "()V", "GetStopFileEchoHandler:Com.Honeywell.Mobility.Print.IPrinterProxyInvoker, Honeywell.AIDC.CrossPlatform.Print")]
		void StopFileEcho ();

		/// <summary>
		/// Both Write overloads share the Java name write and are told apart only by signature,
		/// ([B)V for bytes and (Ljava/lang/String;)V for text, and each has its own handler on the
		/// invoker.
		/// </summary>
		[Register ("write", "([B)V", "GetWrite_arrayBHandler:Com.Honeywell.Mobility.Print.IPrinterProxyInvoker, Honeywell.AIDC.CrossPlatform.Print")]
		void Write (byte[] p0);

		[Register ("write", "(Ljava/lang/String;)V", "GetWrite_Ljava_lang_String_Handler:Com.Honeywell.Mobility.Print.IPrinterProxyInvoker, Honeywell.AIDC.CrossPlatform.Print")]
		void Write (string p0);

		/// <summary>
		/// Signature (ILjava/lang/String;II)V: an int, then a string, then two ints.
		/// </summary>
		[Register ("writeBarcode", "(ILjava/lang/String;II)V", "GetWriteBarcode_ILjava_lang_String_IIHandler:Com.Honeywell.Mobility.Print.IPrinterProxyInvoker, Honeywell.AIDC.CrossPlatform.Print")]
		void WriteBarcode (int p0, string p1, int p2, int p3);

		/// <summary>
		/// WriteGraphic and WriteGraphicBase64 have the same signature, a string followed by four
		/// ints, and differ only in the Java method name.
		/// </summary>
		[Register ("writeGraphic", "(Ljava/lang/String;IIII)V", "GetWriteGraphic_Ljava_lang_String_IIIIHandler:Com.Honeywell.Mobility.Print.IPrinterProxyInvoker, Honeywell.AIDC.CrossPlatform.Print")]
		void WriteGraphic (string p0, int p1, int p2, int p3, int p4);

		[Register ("writeGraphicBase64", "(Ljava/lang/String;IIII)V", "GetWriteGraphicBase64_Ljava_lang_String_IIIIHandler:Com.Honeywell.Mobility.Print.IPrinterProxyInvoker, Honeywell.AIDC.CrossPlatform.Print")]
		void WriteGraphicBase64 (string p0, int p1, int p2, int p3, int p4);

		/// <summary>
		/// The second argument is a java.util.Hashtable, imported here under the alias Hashtable,
		/// not a managed dictionary.
		/// </summary>
		[Register ("writeLabel", "(Ljava/lang/String;Ljava/util/Hashtable;)V", "GetWriteLabel_Ljava_lang_String_Ljava_util_Hashtable_Handler:Com.Honeywell.Mobility.Print.IPrinterProxyInvoker, Honeywell.AIDC.CrossPlatform.Print")]
		void WriteLabel (string p0, Hashtable p1);

		[Register ("writeLine", "(Ljava/lang/String;)V", "GetWriteLine_Ljava_lang_String_Handler:Com.Honeywell.Mobility.Print.IPrinterProxyInvoker, Honeywell.AIDC.CrossPlatform.Print")]
		void WriteLine (string p0);

	}
}
