/*
 * Implements the printing interface by forwarding each operation to the static methods of
 * CrossPlatformPrinter and returning that call's int status unchanged. Most overrides pass their
 * arguments straight through. The rest adapt argument types, discard extra native outputs, or copy
 * data between arrays the native layer returns and arrays the caller owns. SendLabel forwards only
 * some of the caller's dictionary entries, and ConnectBt turns a null pin into an empty string.
 * SendFile and RegisterProgress are not overridden, so they keep the base class's E_NOTIMPL
 * result.
 */
using System;
using Honeywell.AIDC.CrossPlatform.Print;
using Honeywell_AIDC_Win_Print;
using System.Collections.Generic;
using System.Runtime.InteropServices.WindowsRuntime;
namespace Honeywell.AIDC.CrossPlatform.Print
{
	/// <summary>
	/// Holds no state of its own. The int handle that GetPrintHandle yields from the native layer
	/// is the value later calls pass back to it unchanged.
	/// </summary>
	internal class CpclPrintWinRT:CpclPrint
	{
		public override int Initialize(int handle)
		{
			return CrossPlatformPrinter.Initialize(handle);
		}
		public override int GetPrintHandle(out int handle, string entryName, string configFile)
		{
			int ret;
			handle = 0;
			// The native call assigns handle through out, so the 0 set just above only satisfies
			// the compiler and is always overwritten.
			ret= CrossPlatformPrinter.GetPrintHandle(out handle, entryName, configFile);
			
			return ret;
		}
		public override int ReleasePrintHandle(int handle)
		{
			return CrossPlatformPrinter.ReleasePrintHandle(handle);
		}
		public override int DBGErrorString(int errNo, out string rcvBuf)
		{
			return CrossPlatformPrinter.DBGErrorString(errNo, out rcvBuf);
		}
		public override int ConnectBt(int handle, string address, string pin)
		{
			// A null pin is replaced by an empty string, so the native call always receives a
			// string instance. An empty pin passes through unchanged.
			if (pin == null)
				pin = "";
			return CrossPlatformPrinter.ConnectBt(handle, address, pin);
		}
		public override int ConnectIP(int handle, string address, uint ipPort)
		{
			return CrossPlatformPrinter.ConnectIP(handle, address, ipPort);
		}
		public override int ConnectSer(int handle, string commPort)
		{
			return CrossPlatformPrinter.ConnectSer(handle, commPort);
		}
		public override int ConnectFile(int handle, string fileName)
		{
			return CrossPlatformPrinter.ConnectFile(handle, fileName);
		}
		public override int Disconnect(int handle)
		{
			return CrossPlatformPrinter.Disconnect(handle);
		}
		public override int SendArray(int handle, [System.Runtime.InteropServices.WindowsRuntime.ReadOnlyArray] byte[] buf, out uint bytesSent)
		{
			bytesSent = 0;
			return CrossPlatformPrinter.SendArray(handle, buf, out bytesSent);
		}
		public override int SendStr(int handle, string str, out uint bytesSent)
		{
			return CrossPlatformPrinter.SendStr(handle, str, out bytesSent);
		}
		public override int SendBarcode(int handle, BarcodeSymbology bcType, string data, uint size, uint leftOffset, out uint bytesSent)
		{
			bytesSent = 0;
			// The symbology enum is cast to its numeric value for the native method. Renumbering
			// or reordering BarcodeSymbology members therefore changes the barcode type the native
			// layer receives.
			return CrossPlatformPrinter.SendBarcode(handle, (uint)bcType, data, size, leftOffset, out bytesSent);
		}

		public override int SendGraphic(int handle, string fileName, out uint bytesSent, ImageRotation rotation, uint xOffset, uint xSize, uint ySize)
		{
			bytesSent = 0;
			
			// Rotation goes to the native method as the int value of ImageRotation, so the same
			// numbering rule applies as for barcode symbologies. The uint casts on the offsets and
			// sizes leave their values unchanged.
			return CrossPlatformPrinter.SendGraphic(handle, fileName, out bytesSent, (int)rotation, (uint)xOffset, (uint)xSize, (uint)ySize);
		}

		public override int SendGraphicBase64(int handle, string imgBuf, out uint bytesSent, ImageRotation rotation, uint xOffset, uint xSize, uint ySize)
		{
			bytesSent = 0;

			// The Base64 text is passed through as given. No decoding or validation happens at
			// this level, so a malformed string is reported only through the native status.
			return CrossPlatformPrinter.SendGraphicBase64(handle, imgBuf, out bytesSent, (int)rotation, (uint)xOffset, (uint)xSize, (uint)ySize);
		}

		/// <summary>
		/// Builds a new dictionary holding only the entries whose key contains lProp_ anywhere in
		/// it, then sends the label with that copy. For example, keys lProp_Name and x_lProp_Y are
		/// forwarded while Name is dropped. The match is ordinal and case-sensitive, so LPROP_Name
		/// is dropped too. A null dictionary throws when enumerated, before any native call.
		/// </summary>
		public override int SendLabel(int handle, string labelName, Dictionary<string, string> dictionary, out uint bytesSent)
		{
			int ret = (int)0;
			Dictionary<string, string> LpropDictionary = new Dictionary<string, string>();

			bytesSent = 0;
			foreach (KeyValuePair<string, string> kvps in dictionary)
			{

				if (kvps.Key.Contains("lProp_"))
				{
					// Add cannot meet a duplicate key here, because each key comes from a
					// dictionary and so appears only once.
					LpropDictionary.Add(kvps.Key, kvps.Value);
				}
			}

			if (ret == (int)0)
			{
				// Dictionary implements IReadOnlyDictionary, so the cast always succeeds.
				// bytesSent goes by ref, so the native call starts from the 0 set above.
				ret = CrossPlatformPrinter.SendLabel(handle, labelName, (IReadOnlyDictionary<String, String>)LpropDictionary, ref bytesSent);

			}
			else
				return ret;

			return ret;

		}


		public override int Receive(int handle, byte[] rcvBuf, out uint unitsReceived, string endFlag)
		{
			unitsReceived = 0;
			byte[] outBuf;
			// The native call hands back a new array; its data is copied into the caller's array,
			// up to the native unit count and the length of either array.
			int ret = CrossPlatformPrinter.Receive(handle, out outBuf, out unitsReceived, endFlag);
			// For example, if the native layer reports 10 units in a 12-byte array and the caller
			// passed an 8-byte array, 8 bytes are copied while unitsReceived still reports 10. On
			// a non-zero status or a null native array, the caller's array is left unchanged. A
			// null rcvBuf throws when its Length is read.
			if (ret == 0 && outBuf != null)
				Array.Copy(outBuf, 0, rcvBuf, 0, Math.Min(Math.Min(unitsReceived, (uint)outBuf.Length), (uint)rcvBuf.Length));
			return ret;
		}
		public override int QueryStr(int handle, string sndBuf, out uint bytesSent, out string rcvBuf, string endFlag)
		{
			bytesSent = 0;
			uint unitsReceived;
			int ret;
			// The native method takes the reply string before bytesSent and adds a received-unit
			// count, which is discarded here. Any edit must keep this argument order aligned with
			// the native signature.
			ret= CrossPlatformPrinter.QueryStr(handle, sndBuf, out rcvBuf, out bytesSent, out unitsReceived, endFlag);
			
			return ret;
		}
		public override int QueryByte(int handle, [System.Runtime.InteropServices.WindowsRuntime.ReadOnlyArray] byte[] sndBuf, out uint bytesSent, out byte[] rcvBuf, string endFlag)
		{
			uint unitsReceived;
			int ret;
			bytesSent = 0;
			byte[] outBuf;

			rcvBuf = null;
			ret = CrossPlatformPrinter.QueryByte(handle, sndBuf, out outBuf, out bytesSent, out unitsReceived, endFlag);
			if (ret == 0 && outBuf != null)
			{
				// The reply is trimmed to the reported unit count. For example, 5 units in a
				// 64-byte native array give a new 5-byte rcvBuf. On a non-zero status or a null
				// native array, rcvBuf stays null.
				rcvBuf = new byte[Math.Min(unitsReceived, (uint)outBuf.Length)];
				Array.Copy(outBuf, 0, rcvBuf, 0, rcvBuf.Length);
			}
			
			
			return ret;
		}
		public override int GetPrinterStatus(int handle, out uint[] rcvBuf)
		{
			uint unitsReceived;
			rcvBuf = null;
			uint flag;
			int ret;
			// The native call also yields a unit count and a flag, and both are dropped. The
			// status array is handed back as the native layer produced it, so its length is
			// whatever that layer chose.
			ret = CrossPlatformPrinter.GetPrinterStatus(handle, out rcvBuf, out unitsReceived, out flag);

			return ret;
		}
		public override int GetPrinterConfiguration(int handle, out string rcvBuf)
		{
			rcvBuf = null;
			int ret = 0;
			uint unit;
			uint unit2;
			// The two numeric outputs of the native call are discarded; callers receive only the
			// configuration text and the status.
			ret = CrossPlatformPrinter.GetPrinterConfiguration(handle, out rcvBuf, out unit, out unit2);
			return ret;
		}
		public override int GetSettingBytes(int handle, string setting, out uint source, byte[] rcvBuf)
		{
			source = 0;
			byte[] outBuf;
			// The bytes the native call returns are copied into the caller's array, as many as fit.
			int ret = CrossPlatformPrinter.GetSettingBytes(handle, setting, out source, out outBuf);
			if (ret == 0 && outBuf != null)
				Array.Copy(outBuf, 0, rcvBuf, 0, Math.Min(outBuf.Length, rcvBuf.Length));
			
			return ret;
		}
		public override int GetSettingString(int handle, string setting, out uint source, out string rcvBuf)
		{
			source = 0;

			// The string and source both come straight from the native call, including on failure,
			// so callers must check ret before trusting them.
			int ret= CrossPlatformPrinter.GetSettingString(handle, setting, out source, out rcvBuf);
			
			return ret;
		}
		public override int GetSettingNum(int handle, string setting, out uint source, out long rcvBuf)
		{
			rcvBuf = 0;
			source = 0;
			return CrossPlatformPrinter.GetSettingNum(handle, setting, out source, out rcvBuf);

		}
		public override int GetSettingBool(int handle, string setting, out uint source, out bool rcvBuf)
		{
			source = 0;
			rcvBuf = false;
			return CrossPlatformPrinter.GetSettingBool(handle, setting, out source, out rcvBuf);
		}
		public override int SetSettingBytes(int handle, string setting, [System.Runtime.InteropServices.WindowsRuntime.ReadOnlyArray] byte[] buf)
		{
			return CrossPlatformPrinter.SetSettingBytes(handle, setting, buf);
		}
		public override int SetSettingString(int handle, string setting, string buf)
		{
			return CrossPlatformPrinter.SetSettingString(handle, setting, buf);
		}
		public override int SetSettingNum(int handle, string setting, long val)
		{
			return CrossPlatformPrinter.SetSettingNum(handle, setting, val);
		}
		public override int SetSettingBool(int handle, string setting, bool val)
		{
			return CrossPlatformPrinter.SetSettingBool(handle, setting, val);
		}
		public override int GetBytesWritten(int handle, out uint count)
		{
			count = 0;
			// The getters that preset their out value to 0 or false do so only to satisfy the
			// compiler; the native call always assigns the final value.
			return CrossPlatformPrinter.GetBytesWritten(handle, out count);
		}
		public override int GetBytesRead(int handle, out uint count)
		{
			count = 0;
			return CrossPlatformPrinter.GetBytesRead(handle, out count);
		}
		public override int GetIsConnected(int handle, out bool value)
		{
			value = false;
			return CrossPlatformPrinter.GetIsConnected(handle, out value);
		}
		public override int StartFileEcho(int handle, string fileName, bool clearFile)
		{
			return CrossPlatformPrinter.StartFileEcho(handle, fileName, clearFile);
		}
		public override int StopFileEcho(int handle)
		{
			return CrossPlatformPrinter.StopFileEcho(handle);
		}
		public override int GetPageLen(int handle, out uint count)
		{
			return CrossPlatformPrinter.GetPageLen(handle, out count);
		}
		public override int SetPageLen(int handle, uint count)
		{
			return CrossPlatformPrinter.SetPageLen(handle, count);
		}
		public override int GetPageNumber(int handle, out uint count)
		{
			count = 0;
			return CrossPlatformPrinter.GetPageNumber(handle, out count);
		}
		public override int GetNumLinesHeader(int handle, out uint count)
		{
			count = 0;
			return CrossPlatformPrinter.GetNumLinesHeader(handle, out count);
		}
		public override int GetNumLinesFooter(int handle, out uint count)
		{
			count = 0;
			return CrossPlatformPrinter.GetNumLinesFooter(handle, out count);
		}
		public override int GetPlatformName(out string rcvBuf)
		{
			rcvBuf = null;
			return CrossPlatformPrinter.GetPlatformName(out rcvBuf);
		}
		public override int SetBold(int handle, bool value)
		{
			return CrossPlatformPrinter.SetBold(handle, value);
		}
		public override int GetBold(int handle, out bool value)
		{
			value = false;
			return CrossPlatformPrinter.GetBold(handle, out value);
		}
		public override int SetUnderline(int handle, bool value)
		{
			return CrossPlatformPrinter.SetUnderline(handle, value);
		}
		public override int GetUnderline(int handle, out bool value)
		{
			value = false;
			return CrossPlatformPrinter.GetUnderline(handle, out value);
		}
		public override int SetItalic(int handle, bool value)
		{
			return CrossPlatformPrinter.SetItalic(handle, value);
		}
		public override int GetItalic(int handle, out bool value)
		{
			value = false;
			return CrossPlatformPrinter.GetItalic(handle, out value);
		}
		public override int SetDoubleHigh(int handle, bool value)
		{
			return CrossPlatformPrinter.SetDoubleHigh(handle, value);
		}
		public override int GetDoubleHigh(int handle, out bool value)
		{
			value = false;
			return CrossPlatformPrinter.GetDoubleHigh(handle, out value);
		}
		public override int SetDoubleWide(int handle, bool value)
		{
			return CrossPlatformPrinter.SetDoubleWide(handle, value);
		}
		public override int GetDoubleWide(int handle, out bool value)
		{
			value = false;
			return CrossPlatformPrinter.GetDoubleWide(handle, out value);
		}
		public override int SetCompress(int handle, bool value)
		{
			return CrossPlatformPrinter.SetCompress(handle, value);
		}
		public override int GetCompress(int handle, out bool value)
		{
			value = false;
			return CrossPlatformPrinter.GetCompress(handle, out value);
		}
		public override int SetStrikeout(int handle, bool value)
		{
			return CrossPlatformPrinter.SetStrikeout(handle, value);
		}
		public override int GetStrikeout(int handle, out bool value)
		{
			value = false;
			return CrossPlatformPrinter.GetStrikeout(handle, out value);
		}
		public override int SendCustomCommand(int handle, string commandID)
		{
			return CrossPlatformPrinter.SendCustomCommand(handle, commandID);
		}
		public override int FormFeed(int handle)
		{
			return CrossPlatformPrinter.FormFeed(handle);
		}
		public override int PageBreak(int handle)
		{
			return CrossPlatformPrinter.PageBreak(handle);
		}
		public override int NewLine(int handle, int lines)
		{
			// The interface name NewLine maps to the native NewLines. The int cast does not change
			// the value, so a negative line count reaches the native layer as given.
			return CrossPlatformPrinter.NewLines(handle, (int)lines);
		}
		public override int NoOrphan(int handle, uint lines)
		{
			return CrossPlatformPrinter.NoOrphan(handle, lines);
		}
		public override int MoveFromBottom(int handle, uint lines)
		{
			return CrossPlatformPrinter.MoveFromBottom(handle, lines);
		}
		public override int Abort(int handle)
		{
			return CrossPlatformPrinter.Abort(handle);
		}
		public override int Flush(int handle)
		{
			return CrossPlatformPrinter.Flush(handle);
		}
		public override int EndDoc(int handle)
		{
			return CrossPlatformPrinter.EndDoc(handle);
		}
		/// <summary>
		/// Capability answers come straight from the native layer for the given handle. The false
		/// set beforehand is always replaced by the native call's out value.
		/// </summary>
		public override int GetIsCapableOfBluetooth(int handle, out bool value)
		{
			value = false;
			return CrossPlatformPrinter.GetIsCapableOfBluetooth(handle, out value);
		}
		public override int GetIsCapableOfReceive(int handle, out bool value)
		{
			value = false;
			return CrossPlatformPrinter.GetIsCapableOfReceive(handle, out value);
		}
		public override int GetIsCapableOfRealtimePrinterStatus(int handle, out bool value)
		{
			value = false;
			return CrossPlatformPrinter.GetIsCapableOfRealtimePrinterStatus(handle, out value);
		}
		public override int GetIsCapableOfGetPrinterConfiguration(int handle, out bool value)
		{
			value = false;
			return CrossPlatformPrinter.GetIsCapableOfGetPrinterConfiguration(handle, out value);
		}
		public override int GetIsCapableOfAbort(int handle, out bool value)
		{
			value = false;
			return CrossPlatformPrinter.GetIsCapableOfAbort(handle, out value);
		}
		public override int GetIsCapableOfGetStatus(int handle, out bool value)
		{
			value = false;
			return CrossPlatformPrinter.GetIsCapableOfGetStatus(handle, out value);
		}
		public override int GetIsCapableOfWriteGraphic(int handle, out bool value)
		{
			value = false;
			return CrossPlatformPrinter.GetIsCapableOfWriteGraphic(handle, out value);
		}

		/// <summary>
		/// new hides the base class's static DebugOut, so a call through CpclPrintWinRT binds here,
		/// and through CpclPrint binds there. Both bodies are empty, so neither call produces
		/// output.
		/// </summary>
		internal new static void DebugOut(int prio, string tag, string msg) { }

	}
}
