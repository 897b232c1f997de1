// Replacement of the Java print library (not part of the product): its PrinterException and the
// error codes of IPrinterProxy, each an HRESULT of facility 0x901 over a Win32 error number.
namespace com.honeywell.mobility.print
{
	public class PrinterException : java.lang.Exception
	{
		public static readonly int ERROR_NO_CONNECTION = IPrinterProxy.ERROR_NO_CONNECTION;
		public static readonly int ERROR_ALREADY_CONNECTED = IPrinterProxy.ERROR_ALREADY_CONNECTED;
		public static readonly int ERROR_FILE_INVALID = formatError(1006, IPrinterProxy.FACILITY);
		public static readonly int ERROR_FILE_NOT_FOUND = formatError(2, IPrinterProxy.FACILITY);
		public static readonly int ERROR_INVALID_NET_ADDRESS = formatError(1214, IPrinterProxy.FACILITY);
		public static readonly int ERROR_INVALID_PRINTER_ID = formatError(1801, IPrinterProxy.FACILITY);

		protected int m_iErrorCode;

		public PrinterException(string message, int errorCode) : base(message)
		{
			m_iErrorCode = errorCode;
		}

		public int getErrorCode()
		{
			return m_iErrorCode;
		}

		/// <summary>The HRESULT of a Win32 error number in a facility.</summary>
		protected internal static int formatError(int error, int facility)
		{
			return unchecked((int)0x80000000) | (facility << 16) | error;
		}
	}

	/// <summary>The constants of the Java interface IPrinterProxy.</summary>
	public static class IPrinterProxy
	{
		public const int FACILITY = 0x901;
		public static readonly int ERROR_ALREADY_CLOSED = PrinterException.formatError(6, FACILITY);
		public static readonly int ERROR_ALREADY_CONNECTED = PrinterException.formatError(1230, FACILITY);
		public static readonly int ERROR_INVALID_CONTEXT = PrinterException.formatError(1004, FACILITY);
		public static readonly int ERROR_INVALID_PARAMETER = PrinterException.formatError(87, FACILITY);
		public static readonly int ERROR_INVALID_THREAD = PrinterException.formatError(1159, FACILITY);
		public static readonly int ERROR_NOT_SUPPORTED = PrinterException.formatError(50, FACILITY);
		public static readonly int ERROR_NO_CONNECTION = PrinterException.formatError(2250, FACILITY);
		public static readonly int ERROR_SERVICE_NOT_AVAILABLE = PrinterException.formatError(1062, FACILITY);
		public static readonly int ERROR_UNEXPECTED_EXCEPTION = PrinterException.formatError(0xFFFF, FACILITY);
	}
}
