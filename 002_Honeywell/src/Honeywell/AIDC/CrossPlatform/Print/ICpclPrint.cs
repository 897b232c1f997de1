/*
 * Declares a printer API in which every operation returns an int status and passes results back
 * through out parameters or caller-supplied arrays. GetPrintHandle produces an int handle, and all
 * members except GetPlatformName and DBGErrorString take an int handle as their first argument.
 * Around that handle, the members cover connecting, sending bytes, text, barcodes, graphics and
 * labels, and receiving or querying replies. They also cover named settings, text styles, page
 * control and capability checks.
 */
using System.Runtime.InteropServices.WindowsRuntime;
using Honeywell.AIDC.CrossPlatform.Print;
using System.Collections.Generic;

namespace Honeywell.AIDC.CrossPlatform.Print
{
	/// <summary>
	/// CpclPrint implements every member, so a member added here needs a body there, while
	/// CpclPrintWinRT can keep inheriting its E_NOTIMPL default.
	/// </summary>
	internal interface ICpclPrint
	{

		int Initialize(int handle);
		int GetPrintHandle(out int handle, string entryName, string configFile);
		int ReleasePrintHandle(int handle);
		int DBGErrorString(int errNo, out string rcvBuf);
		int ConnectBt(int handle, string address, string pin);
		int ConnectIP(int handle, string address, uint ipPort);
		int ConnectSer(int handle, string commPort);
		int ConnectFile(int handle, string fileName);
		int Disconnect(int handle);
		/// <summary>
		/// ReadOnlyArray marks buf as input-only for Windows Runtime array marshaling, so
		/// implementations read it but must not write into it.
		/// </summary>
		int SendArray(int handle, [ReadOnlyArray] byte[] buf, out uint bytesSent);
		int SendStr(int handle, string str, out uint bytesSent);
		int SendFile(int handle, string fileName, out uint bytesSent);
		int SendBarcode(int handle, BarcodeSymbology bcType, string data, uint size, uint leftOffset, out uint bytesSent);
		int SendGraphic(int handle, string fileName, out uint bytesSent, ImageRotation rotation, uint xOffset, uint xSize, uint ySize);
		int SendGraphicBase64(int handle, string imgBuf, out uint bytesSent, ImageRotation rotation, uint xOffset, uint xSize, uint ySize);
		int SendLabel(int handle, string labelName, Dictionary<string, string> dictionary, out uint bytesSent);
		/// <summary>
		/// Receive and GetSettingBytes fill an array the caller allocates. QueryByte and
		/// GetPrinterStatus instead hand back an array through an out parameter, which may be null
		/// on failure.
		/// </summary>
		int Receive(int handle, byte[] rcvBuf, out uint unitsReceived, string endFlag);
		int QueryStr(int handle, string sndBuf, out uint bytesSent, out string rcvBuf, string endFlag);
		int QueryByte(int handle, [ReadOnlyArray] byte[] sndBuf, out uint bytesSent, out byte[] rcvBuf, string endFlag);
		int GetPrinterStatus(int handle, out uint[] rcvBuf);
		int GetPrinterConfiguration(int handle, out string rcvBuf);
		int GetSettingBytes(int handle, string setting, out uint source, byte[] rcvBuf);
		/// <summary>
		/// Each setting getter also reports a source value through out alongside the setting
		/// itself.
		/// </summary>
		int GetSettingString(int handle, string setting, out uint source, out string rcvBuf);
		int GetSettingNum(int handle, string setting, out uint source, out long rcvBuf);
		int GetSettingBool(int handle, string setting, out uint source, out bool rcvBuf);
		int SetSettingBytes(int handle, string setting, [ReadOnlyArray] byte[] buf);
		int SetSettingString(int handle, string setting, string buf);
		int SetSettingNum(int handle, string setting, long val);
		int SetSettingBool(int handle, string setting, bool val);
		int GetBytesWritten(int handle, out uint count);
		int GetBytesRead(int handle, out uint count);
		int GetIsConnected(int handle, out bool value);
		int StartFileEcho(int handle, string fileName, bool clearFile);
		int StopFileEcho(int handle);
		int GetPageLen(int handle, out uint count);
		int SetPageLen(int handle, uint count);
		int GetPageNumber(int handle, out uint count);
		int GetNumLinesHeader(int handle, out uint count);
		int GetNumLinesFooter(int handle, out uint count);
		int GetPlatformName(out string rcvBuf);
		int SetBold(int handle, bool value);
		int GetBold(int handle, out bool value);
		int SetUnderline(int handle, bool value);
		int GetUnderline(int handle, out bool value);
		int SetItalic(int handle, bool value);
		int GetItalic(int handle, out bool value);
		int SetDoubleHigh(int handle, bool value);
		int GetDoubleHigh(int handle, out bool value);
		int SetDoubleWide(int handle, bool value);
		int GetDoubleWide(int handle, out bool value);
		int SetCompress(int handle, bool value);
		int GetCompress(int handle, out bool value);
		int SetStrikeout(int handle, bool value);
		int GetStrikeout(int handle, out bool value);
		int SendCustomCommand(int handle, string commandID);
		int FormFeed(int handle);
		int PageBreak(int handle);
		int NewLine(int handle, int lines);
		int NoOrphan(int handle, uint lines);
		int MoveFromBottom(int handle, uint lines);
		int Abort(int handle);
		int Flush(int handle);
		int EndDoc(int handle);
		/// <summary>
		/// Takes a PrintProgressEventHandler delegate, which an implementation may keep and invoke
		/// for the given handle.
		/// </summary>
		int RegisterProgress(int handle, PrintProgressEventHandler progressProc);
		/// <summary>
		/// The capability queries report through value. The int result is the call's status,
		/// separate from the capability itself.
		/// </summary>
		int GetIsCapableOfBluetooth(int handle, out bool value);
		int GetIsCapableOfReceive(int handle, out bool value);
		int GetIsCapableOfRealtimePrinterStatus(int handle, out bool value);
		int GetIsCapableOfGetPrinterConfiguration(int handle, out bool value);
		int GetIsCapableOfAbort(int handle, out bool value);
		int GetIsCapableOfGetStatus(int handle, out bool value);
		int GetIsCapableOfWriteGraphic(int handle, out bool value);
	}

}
