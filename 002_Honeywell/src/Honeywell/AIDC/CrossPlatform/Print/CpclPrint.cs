/*
 * Gives a default implementation of the printing interface in which every operation does nothing
 * and returns PrinterException.E_NOTIMPL. Before returning, each method sets its out parameters to
 * zero, false, null or an empty string. A subclass overrides the operations its platform supports
 * and inherits this failure code for the rest, so a caller that checks the returned int can tell
 * which operations are unavailable. The class keeps no state, and nothing here reads the int
 * handle that most methods take first, so the methods do not depend on each other or on call
 * order.
 */
using Honeywell.AIDC.CrossPlatform.Print;
using System.Collections.Generic;
using System.Runtime.InteropServices.WindowsRuntime;

namespace Honeywell.AIDC.CrossPlatform.Print
{
	/// <summary>
	/// All members are virtual, so a platform class can replace any subset. Anything it leaves
	/// alone keeps the E_NOTIMPL result, and callers cannot tell whether they reached this class
	/// directly or through a subclass.
	/// </summary>
	internal class CpclPrint : ICpclPrint
	{


		public virtual int Initialize(int handle)
		{
			return PrinterException.E_NOTIMPL;
		}
		/// <summary>
		/// C# requires every out parameter to be assigned before return, so handle is given 0. A
		/// caller must trust the return code rather than the handle value, because 0 comes back
		/// together with the failure code.
		/// </summary>
		public virtual int GetPrintHandle(out int handle, string entryName, string configFile)
		{
			handle = 0;
			return PrinterException.E_NOTIMPL;
		}
		public virtual int ReleasePrintHandle(int handle)
		{
			return PrinterException.E_NOTIMPL;
		}
		/// <summary>
		/// rcvBuf becomes an empty string rather than null. This differs from the other string
		/// outputs in this class, which come back null, so only this one is safe to read without a
		/// null check.
		/// </summary>
		public virtual int DBGErrorString(int errNo, out string rcvBuf)
		{
			rcvBuf = "";
			return PrinterException.E_NOTIMPL;
		}
		public virtual int ConnectBt(int handle, string address, string pin)
		{
			return PrinterException.E_NOTIMPL;
		}
		public virtual int ConnectIP(int handle, string address, uint ipPort)
		{
			return PrinterException.E_NOTIMPL;
		}
		public virtual int ConnectSer(int handle, string commPort)
		{
			return PrinterException.E_NOTIMPL;
		}
		public virtual int ConnectFile(int handle, string fileName)
		{
			return PrinterException.E_NOTIMPL;
		}
		public virtual int Disconnect(int handle)
		{
			return PrinterException.E_NOTIMPL;
		}
		/// <summary>
		/// bytesSent is 0 for every send stub, so a caller that sums bytes sent across calls adds
		/// nothing when it reaches this class.
		/// </summary>
		public virtual int SendArray(int handle, [ReadOnlyArray] byte[] buf, out uint bytesSent)
		{
			bytesSent = 0;
			return PrinterException.E_NOTIMPL;
		}
		public virtual int SendStr(int handle, string str, out uint bytesSent)
		{
			bytesSent = 0;
			return PrinterException.E_NOTIMPL;
		}
		public virtual int SendFile(int handle, string fileName, out uint bytesSent)
		{
			bytesSent = 0;
			return PrinterException.E_NOTIMPL;
		}
		public virtual int SendBarcode(int handle, BarcodeSymbology bcType, string data, uint size, uint leftOffset, out uint bytesSent)
		{
			bytesSent = 0;
			return PrinterException.E_NOTIMPL;
		}
		public virtual int SendGraphic(int handle, string fileName, out uint bytesSent, ImageRotation rotation, uint xOffset, uint xSize, uint ySize)
		{
			bytesSent = 0;
			return PrinterException.E_NOTIMPL;
		}
		public virtual int SendGraphicBase64(int handle, string imgBuf, out uint bytesSent, ImageRotation rotation, uint xOffset, uint xSize, uint ySize)
		{
			bytesSent = 0;
			return PrinterException.E_NOTIMPL;
		}
		public virtual int SendLabel(int handle, string labelName, Dictionary<string, string> dictionary, out uint bytesSent)
		{
			bytesSent = 0;
			return PrinterException.E_NOTIMPL;
		}
		/// <summary>
		/// The caller's rcvBuf is left exactly as passed and unitsReceived is 0. A caller that
		/// reads the first unitsReceived bytes therefore reads none and never sees stale array
		/// contents as received data.
		/// </summary>
		public virtual int Receive(int handle, byte[] rcvBuf, out uint unitsReceived, string endFlag)
		{
			unitsReceived = 0;
			return PrinterException.E_NOTIMPL;
		}
		/// <summary>
		/// Both outputs are reset: bytesSent to 0 and rcvBuf to null. A caller must check the
		/// status before using the reply string.
		/// </summary>
		public virtual int QueryStr(int handle, string sndBuf, out uint bytesSent, out string rcvBuf, string endFlag)
		{
			bytesSent = 0;
			rcvBuf = null;
			return PrinterException.E_NOTIMPL;
		}
		public virtual int QueryByte(int handle, [ReadOnlyArray] byte[] sndBuf, out uint bytesSent, out byte[] rcvBuf, string endFlag)
		{
			bytesSent = 0;
			rcvBuf = null;
			return PrinterException.E_NOTIMPL;
		}
		/// <summary>
		/// rcvBuf comes back null, not as an empty array, so indexing the status words without
		/// checking the return code throws.
		/// </summary>
		public virtual int GetPrinterStatus(int handle, out uint[] rcvBuf)
		{
			rcvBuf = null;
			return PrinterException.E_NOTIMPL;
		}
		public virtual int GetPrinterConfiguration(int handle, out string rcvBuf)
		{
			rcvBuf = null;
			return PrinterException.E_NOTIMPL;
		}
		/// <summary>
		/// As in Receive, the caller-owned rcvBuf is not touched. Only source is reset to 0.
		/// </summary>
		public virtual int GetSettingBytes(int handle, string setting, out uint source, byte[] rcvBuf)
		{
			source = 0;
			return PrinterException.E_NOTIMPL;
		}
		public virtual int GetSettingString(int handle, string setting, out uint source, out string rcvBuf)
		{
			rcvBuf = null;
			source = 0;
			return PrinterException.E_NOTIMPL;
		}
		public virtual int GetSettingNum(int handle, string setting, out uint source, out long rcvBuf)
		{
			rcvBuf = 0;
			source = 0;
			return PrinterException.E_NOTIMPL;
		}
		public virtual int GetSettingBool(int handle, string setting, out uint source, out bool rcvBuf)
		{
			source = 0;
			rcvBuf = false;
			return PrinterException.E_NOTIMPL;
		}
		public virtual int SetSettingBytes(int handle, string setting, [ReadOnlyArray] byte[] buf)
		{
			return PrinterException.E_NOTIMPL;
		}
		public virtual int SetSettingString(int handle, string setting, string buf)
		{
			return PrinterException.E_NOTIMPL;
		}
		public virtual int SetSettingNum(int handle, string setting, long val)
		{
			return PrinterException.E_NOTIMPL;
		}
		public virtual int SetSettingBool(int handle, string setting, bool val)
		{
			return PrinterException.E_NOTIMPL;
		}
		public virtual int GetBytesWritten(int handle, out uint count)
		{
			count = 0;
			return PrinterException.E_NOTIMPL;
		}
		public virtual int GetBytesRead(int handle, out uint count)
		{
			count = 0;
			return PrinterException.E_NOTIMPL;
		}
		public virtual int GetIsConnected(int handle, out bool value)
		{
			value = false;
			return PrinterException.E_NOTIMPL;
		}
		public virtual int StartFileEcho(int handle, string fileName, bool clearFile)
		{
			return PrinterException.E_NOTIMPL;
		}
		public virtual int StopFileEcho(int handle)
		{
			return PrinterException.E_NOTIMPL;
		}
		public virtual int GetPageLen(int handle, out uint count)
		{
			count = 0;
			return PrinterException.E_NOTIMPL;
		}
		public virtual int SetPageLen(int handle, uint count)
		{
			count = 0;
			return PrinterException.E_NOTIMPL;
		}
		public virtual int GetPageNumber(int handle, out uint count)
		{
			count = 0;
			return PrinterException.E_NOTIMPL;
		}
		public virtual int GetNumLinesHeader(int handle, out uint count)
		{
			count = 0;
			return PrinterException.E_NOTIMPL;
		}
		public virtual int GetNumLinesFooter(int handle, out uint count)
		{
			count = 0;
			return PrinterException.E_NOTIMPL;
		}
		/// <summary>
		/// This is the only query that takes no handle, so it can be called before any handle
		/// exists. Here it still yields null and E_NOTIMPL.
		/// </summary>
		public virtual int GetPlatformName(out string rcvBuf)
		{
			rcvBuf = null;
			return PrinterException.E_NOTIMPL;
		}
		/// <summary>
		/// Each style setter ignores its value, and each matching getter reports false. A style set
		/// through this class therefore never reads back as set.
		/// </summary>
		public virtual int SetBold(int handle, bool value)
		{
			return PrinterException.E_NOTIMPL;
		}
		public virtual int GetBold(int handle, out bool value)
		{
			value = false;
			return PrinterException.E_NOTIMPL;
		}
		public virtual int SetUnderline(int handle, bool value)
		{
			return PrinterException.E_NOTIMPL;
		}
		public virtual int GetUnderline(int handle, out bool value)
		{
			value = false;
			return PrinterException.E_NOTIMPL;
		}
		public virtual int SetItalic(int handle, bool value)
		{
			return PrinterException.E_NOTIMPL;
		}
		public virtual int GetItalic(int handle, out bool value)
		{
			value = false;
			return PrinterException.E_NOTIMPL;
		}
		public virtual int SetDoubleHigh(int handle, bool value)
		{
			return PrinterException.E_NOTIMPL;
		}
		public virtual int GetDoubleHigh(int handle, out bool value)
		{
			value = false;
			return PrinterException.E_NOTIMPL;
		}
		public virtual int SetDoubleWide(int handle, bool value)
		{
			return PrinterException.E_NOTIMPL;
		}
		public virtual int GetDoubleWide(int handle, out bool value)
		{
			value = false;
			return PrinterException.E_NOTIMPL;
		}
		public virtual int SetCompress(int handle, bool value)
		{
			return PrinterException.E_NOTIMPL;
		}
		public virtual int GetCompress(int handle, out bool value)
		{
			value = false;
			return PrinterException.E_NOTIMPL;
		}
		public virtual int SetStrikeout(int handle, bool value)
		{
			return PrinterException.E_NOTIMPL;
		}
		public virtual int GetStrikeout(int handle, out bool value)
		{
			value = false;
			return PrinterException.E_NOTIMPL;
		}
		/// <summary>
		/// The page and job control calls below only return E_NOTIMPL; none of them changes
		/// anything a later call could observe.
		/// </summary>
		public virtual int SendCustomCommand(int handle, string commandID)
		{
			return PrinterException.E_NOTIMPL;
		}
		public virtual int FormFeed(int handle)
		{
			return PrinterException.E_NOTIMPL;
		}
		public virtual int PageBreak(int handle)
		{
			return PrinterException.E_NOTIMPL;
		}
		public virtual int NewLine(int handle, int lines)
		{
			return PrinterException.E_NOTIMPL;
		}
		public virtual int NoOrphan(int handle, uint lines)
		{
			return PrinterException.E_NOTIMPL;
		}
		public virtual int MoveFromBottom(int handle, uint lines)
		{
			return PrinterException.E_NOTIMPL;
		}
		public virtual int Abort(int handle)
		{
			return PrinterException.E_NOTIMPL;
		}
		public virtual int Flush(int handle)
		{
			return PrinterException.E_NOTIMPL;
		}
		public virtual int EndDoc(int handle)
		{
			return PrinterException.E_NOTIMPL;
		}
		/// <summary>
		/// The handler is neither stored nor invoked, so no progress events are raised through this
		/// class.
		/// </summary>
		public virtual int RegisterProgress(int handle, PrintProgressEventHandler progressProc)
		{
			return PrinterException.E_NOTIMPL;
		}
		/// <summary>
		/// Each capability query reports false together with E_NOTIMPL. A caller that reads only
		/// value, and ignores the status, sees every capability as absent.
		/// </summary>
		public virtual int GetIsCapableOfBluetooth(int handle, out bool value)
		{
			value = false;
			return PrinterException.E_NOTIMPL;
		}
		public virtual int GetIsCapableOfReceive(int handle, out bool value)
		{
			value = false;
			return PrinterException.E_NOTIMPL;
		}
		public virtual int GetIsCapableOfRealtimePrinterStatus(int handle, out bool value)
		{
			value = false;
			return PrinterException.E_NOTIMPL;
		}
		public virtual int GetIsCapableOfGetPrinterConfiguration(int handle, out bool value)
		{
			value = false;
			return PrinterException.E_NOTIMPL;
		}
		public virtual int GetIsCapableOfAbort(int handle, out bool value)
		{
			value = false;
			return PrinterException.E_NOTIMPL;
		}
		public virtual int GetIsCapableOfGetStatus(int handle, out bool value)
		{
			value = false;
			return PrinterException.E_NOTIMPL;
		}
		public virtual int GetIsCapableOfWriteGraphic(int handle, out bool value)
		{
			value = false;
			return PrinterException.E_NOTIMPL;
		}


		/// <summary>
		/// DebugOut ignores its priority, tag and message and produces no output. Because it is
		/// static, the subclass hides it with new rather than overriding it.
		/// </summary>
		internal static void DebugOut(int prio, string tag, string msg) { }
	}
}
