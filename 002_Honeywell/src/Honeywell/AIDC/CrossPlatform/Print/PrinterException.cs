using System;

namespace Honeywell.AIDC.CrossPlatform.Print
{
    /// <summary>
    /// The exception that is thrown when a library method fails.
    /// </summary>
    public sealed class PrinterException : Exception
    {
        private const string dbgTag = "PrinterException";
        // Declaring these constant values here FOR NOW to avoid
        // using the Win32 definitions
        /// <summary>
        /// The handle is invalid.
        /// </summary>
        public static int ERROR_INVALID_HANDLE { get { return (6); } }
        /// <summary>
        /// One of the parameters is wrong
        /// </summary>
        public static int ERROR_INVALID_PARAMETER { get { return (87); } }
        /// <summary>
        /// The method is not implemented.
        /// </summary>
        public static int E_NOTIMPL { get { return unchecked((int)0x80004001); } }
        /// <summary>
        /// Catastrophic failure
        /// </summary>
        public static int E_UNEXPECTED { get { return unchecked((int)0x8000FFFF); } }
        /// <summary>
        /// The device is not connected.
        /// </summary>
        public static int ERROR_DEVICE_NOT_CONNECTED{ get { return (1167); } }

        /// <summary>
        /// HResult is overwritten with the code given, which ErrorCode then returns.
        /// </summary>
        internal PrinterException(int errorCode, string message)
            : base(message)
        {
            HResult = errorCode;

            Printer.DebugOut(Printer.LOG_DEBUG, dbgTag, "ExceptionConstructor: " + this.HResult.ToString("X") + " ," + this.Message);
        }

        internal PrinterException(int errorCode, string message, Exception innerException)
            : base(message, innerException)
        {
            HResult = errorCode;

            int counter = 0;
            // Walks this exception and each inner one, logging them as 001, 002 and so on.
            for (Exception curEx = this; curEx != null; curEx = curEx.InnerException)
            {
                Printer.DebugOut(Printer.LOG_DEBUG, dbgTag,
                    (++counter).ToString("D3") + ": Exception Constructor: "
                    + curEx.HResult.ToString("X") + " ,"
                    + curEx.Message);
            }
        }

        /// <summary>
        /// Error code returned by the internal API.
        /// Please refer to documentation for errors constant definition as return from this API call.
        /// </summary>
        public int ErrorCode
        {
            // Equals the HResult set by the constructor, either a raw code such as 1167 or a full
            // HResult.
            get { return (HResult); }
        }
    }
}
