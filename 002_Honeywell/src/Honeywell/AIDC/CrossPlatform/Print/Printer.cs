/*
 * Abstract base for printer objects: it adds state checks and uniform error handling around an
 * AndroidPrintWrap created by the four-argument constructor. Most operations follow one pattern:
 * throw if disposed, throw if not connected, forward to the wrapper, and turn any exception that
 * is not a PrinterException into one that keeps the original HResult and message and holds the
 * original as InnerException. The expected order is construct, Connect, then write, flush or
 * status calls, then Disconnect and Dispose. IsConnected is set only after a successful Connect
 * and cleared by Disconnect. The settings and file-echo methods check only disposal, and the
 * BytesWritten getter also skips the connection check. Dispose disconnects if needed, then closes
 * and releases the wrapper once.
 */
using System;
using System.Runtime.InteropServices;

namespace Honeywell.AIDC.CrossPlatform.Print
{
    public abstract class Printer : IDisposable
    {
        /// <summary>
        /// Facility number placed in bits 16 and up of codes built by FormatError, via
        /// CreatePrinterExceptionFromCpclError.
        /// </summary>
        protected const int facility = 0x907;
        protected string printUri;
        internal int prtHandle;
        internal AndroidPrintWrap adroidPrintWrap;
        private const string dbgTag = "Printer.cs";
        
        /// <summary>
        /// Log priority levels from 1 (default) to 8 (silent); callers pass one as the prio
        /// argument of DebugOut.
        /// </summary>
        public static int LOG_DEFAULT { get {return(1);} }
        public static int LOG_VERBOSE { get {return(2);} }
        public static int LOG_DEBUG { get {return(3);} }
        public static int LOG_INFO { get {return(4);} }
        public static int LOG_WARN { get {return(5);} }
        public static int LOG_ERROR { get {return(6);} }
        public static int LOG_FATAL { get {return(7);} }
        public static int LOG_SILENT { get {return(8);} }

        /// <summary>
        /// The connection guards read this flag; it becomes true only after the wrapper's Connect
        /// returns without throwing.
        /// </summary>
        protected bool IsConnected { get; set; }
        
        /// <summary>
        /// Unlike the other constructor, this one creates no AndroidPrintWrap, so adroidPrintWrap
        /// stays null unless it is assigned elsewhere.
        /// </summary>
        protected Printer()
        {
            DebugOut(Printer.LOG_DEBUG, dbgTag, "In LabelPrinter Constructor");
            this.disposed = false;
        }

        protected Printer(string cmdAttribFilePath, string printerID, string printerURI, string printerType)
        {
            try
            {
                prtHandle = 0;
                printUri = printerURI;
                DebugOut(Printer.LOG_DEBUG, dbgTag, "In Constructor");
                this.disposed = false;
                // Any exception here, such as a missing command-attribute file or a failing Java
                // constructor, goes to the catch block below.
                adroidPrintWrap = new AndroidPrintWrap(cmdAttribFilePath, printerID, printerURI, printerType);
            }
            catch (Exception eX)
            {
                // Dispose(true) marks the object disposed before rethrowing; IsConnected is still
                // false and adroidPrintWrap is null if the wrapper was not built, so nothing is
                // disconnected or closed.
                Dispose(true);
                // PrinterException is sealed, so this exact type test catches every
                // PrinterException; those are rethrown as they are, and anything else is wrapped
                // with its own HResult.
                if (eX.GetType() == typeof(PrinterException))
                {
                    throw eX;
                }
                throw new PrinterException(eX.HResult, eX.Message, eX);
            }
        }

        public void Connect()
        {
            DebugOut(Printer.LOG_DEBUG, dbgTag, "In Connect");
            // Calling Connect again after a successful connect is not rejected; it simply forwards
            // to the wrapper again.
            if (this.disposed)
            {
                throw new PrinterException(PrinterException.ERROR_INVALID_HANDLE, "Printer Already Disposed");
            }

            try
            {
                adroidPrintWrap.Connect();
                // If no exception thrown mark the connection indicator as true
                IsConnected = true;
            }
            catch (Exception eX)
            {
                if (eX.GetType() == typeof(PrinterException))
                {
                    throw eX;
                }
                throw new PrinterException(eX.HResult, eX.Message, eX);
            }
        }

        public bool Disconnect()
        {
            DebugOut(Printer.LOG_DEBUG, dbgTag, "In Disconnect");
            if (this.disposed)
            {
                throw new PrinterException(PrinterException.ERROR_INVALID_HANDLE, "Printer Already Disposed");
            }

            try
            {
                // Returns false rather than throwing when there is no connection, so a second
                // Disconnect in a row returns false.
                if (IsConnected == false)
                {
                    return false;
                }
                // mark the connection indicator as false
                IsConnected = false;
                
                adroidPrintWrap.Disconnect();
                return true;
            }
            catch (Exception eX)
            {
                if (eX.GetType() == typeof(PrinterException))
                {
                    throw eX;
                }
                throw new PrinterException(eX.HResult, eX.Message, eX);
            }
        }
        
        /// <summary>
        /// Internal: reachable only from this assembly; it needs an open connection and forwards to
        /// the line-printer EndDoc.
        /// </summary>
        internal void EndDoc()
        {
            DebugOut(Printer.LOG_DEBUG, dbgTag, "In EndDoc");
            if (this.disposed)
            {
                throw new PrinterException(PrinterException.ERROR_INVALID_HANDLE , "Printer Already Disposed");
            }
            if (this.IsConnected == false)
            {
                throw new PrinterException(PrinterException.ERROR_DEVICE_NOT_CONNECTED, "Must establish a connection to the printer before calling this method");
            }

            try
            {
                adroidPrintWrap.EndDoc();
            }
            catch (Exception eX)
            {
                if (eX.GetType() == typeof(PrinterException))
                {
                    throw eX;
                }
                throw new PrinterException(eX.HResult, eX.Message, eX);
            }
        }
        
        public void Flush()
        {
            DebugOut(Printer.LOG_DEBUG, dbgTag, "In Flush");
            if (this.disposed)
            {
                throw new PrinterException(PrinterException.ERROR_INVALID_HANDLE, "Printer Already Disposed");
            }
            if (this.IsConnected == false)
            {
                throw new PrinterException(PrinterException.ERROR_DEVICE_NOT_CONNECTED, "Must establish a connection to the printer before calling this method");
            }

            try
            {
                adroidPrintWrap.Flush();
            }
            catch (Exception eX)
            {
                if (eX.GetType() == typeof(PrinterException))
                {
                    throw eX;
                }
                throw new PrinterException(eX.HResult, eX.Message, eX);
            }
        }

        public void FormFeed()
        {
            DebugOut(Printer.LOG_DEBUG, dbgTag, "In FormFeed");
            if (this.disposed)
            {
                throw new PrinterException(PrinterException.ERROR_INVALID_HANDLE, "Printer Already Disposed");
            }
            if (this.IsConnected == false)
            {
                throw new PrinterException(PrinterException.ERROR_DEVICE_NOT_CONNECTED, "Must establish a connection to the printer before calling this method");
            }

            try
            {
                adroidPrintWrap.FormFeed();
            }
            catch (Exception eX)
            {
                if (eX.GetType() == typeof(PrinterException))
                {
                    throw eX;
                }
                throw new PrinterException(eX.HResult, eX.Message, eX);
            }
        }

        public uint BytesWritten
        {
            get
            {
                DebugOut(Printer.LOG_DEBUG, dbgTag, "In BytesWritten");
                // Only disposal is checked here; with no connection the value comes from whatever
                // the wrapper reports.
                if (this.disposed)
                {
                    throw new PrinterException(PrinterException.ERROR_INVALID_HANDLE, "Printer Already Disposed");
                }
                // Starts at 0 so a wrapper whose type matched neither printer returns 0.
                uint returnVal = 0;
                try
                {
                    adroidPrintWrap.GetBytesWritten(out returnVal);
                        
                    return returnVal;
                }
                catch (Exception eX)
                {
                    if (eX.GetType() == typeof(PrinterException))
                    {
                        throw eX;
                    }
                    throw new PrinterException(eX.HResult, eX.Message, eX);
                }
            }
        }
        
        protected bool disposed { get; set; }

        public uint[] GetStatus()
        {
            DebugOut(Printer.LOG_DEBUG, dbgTag, "In GetStatus");
            if (this.disposed)
            {
                throw new PrinterException(PrinterException.ERROR_INVALID_HANDLE, "Printer Already Disposed");
            }
            if (this.IsConnected == false)
            {
                throw new PrinterException(PrinterException.ERROR_DEVICE_NOT_CONNECTED, "Must establish a connection to the printer before calling this method");
            }
            // Stays null if the wrapper's type matched neither printer, and that null is returned
            // to the caller.
            uint[] returnVal = null;
            try
            {
                adroidPrintWrap.GetPrinterStatus(out returnVal);

                return returnVal;
            }
            catch (Exception eX)
            {
                if (eX.GetType() == typeof(PrinterException))
                {
                    throw eX;
                }
                throw new PrinterException(eX.HResult, eX.Message, eX);
            }
        }

        /// <summary>
        /// Private like the SetSetting overloads and file-echo methods below: the same guards and
        /// exception wrapping, but no other member shown here calls them.
        /// </summary>
        private void SendCustomCommand(string commandID)
        {
            DebugOut(Printer.LOG_DEBUG, dbgTag, "In SendCustomCommand");
            if (this.disposed)
            {
                throw new PrinterException(PrinterException.ERROR_INVALID_HANDLE, "Printer Already Disposed");
            }
            if (this.IsConnected == false)
            {
                throw new PrinterException(PrinterException.ERROR_DEVICE_NOT_CONNECTED, "Must establish a connection to the printer before calling this method");
            }

            try
            {
                adroidPrintWrap.SendCustomCommand(commandID);
            }
            catch (Exception eX)
            {
                if (eX.GetType() == typeof(PrinterException))
                {
                    throw eX;
                }
                throw new PrinterException(eX.HResult, eX.Message, eX);
            }
        }

        /// <summary>
        /// The four SetSetting overloads differ only in value type; each is routed to the matching
        /// SetSetting* method on the wrapper.
        /// </summary>
        private void SetSetting(string settingName, bool boolValue)
        {
            DebugOut(Printer.LOG_DEBUG, dbgTag, "In SetSetting");
            if (this.disposed)
            {
                throw new PrinterException(PrinterException.ERROR_INVALID_HANDLE, "Printer Already Disposed");
            }
            // Don't check for connection, since it maybe possible to set this settings
            // before a connection has been made

            try
            {
                adroidPrintWrap.SetSettingBool(settingName, boolValue);
            }
            catch (Exception eX)
            {
                if (eX.GetType() == typeof(PrinterException))
                {
                    throw eX;
                }
                throw new PrinterException(eX.HResult, eX.Message, eX);
            }
        }

        private void SetSetting(string settingName, byte[] bytesValue)
        {
            DebugOut(Printer.LOG_DEBUG, dbgTag, "In SetSetting");
            if (this.disposed)
            {
                throw new PrinterException(PrinterException.ERROR_INVALID_HANDLE, "Printer Already Disposed");
            }
            // Don't check for connection, since it maybe possible to set this settings
            // before a connection has been made

            try
            {
                adroidPrintWrap.SetSettingBytes(settingName, bytesValue);
            }
            catch (Exception eX)
            {
                if (eX.GetType() == typeof(PrinterException))
                {
                    throw eX;
                }
                throw new PrinterException(eX.HResult, eX.Message, eX);
            }
        }

        private void SetSetting(string settingName, int numValue)
        {
            DebugOut(Printer.LOG_DEBUG, dbgTag, "In SetSetting");
            if (this.disposed)
            {
                throw new PrinterException(PrinterException.ERROR_INVALID_HANDLE, "Printer Already Disposed");
            }
            // Don't check for connection, since it maybe possible to set this settings
            // before a connection has been made

            try
            {
                adroidPrintWrap.SetSettingNum(settingName, numValue);
            }
            catch (Exception eX)
            {
                if (eX.GetType() == typeof(PrinterException))
                {
                    throw eX;
                }
                throw new PrinterException(eX.HResult, eX.Message, eX);
            }
        }

        private void SetSetting(string settingName, string stringValue)
        {
            DebugOut(Printer.LOG_DEBUG, dbgTag, "In SetSetting");
            if (this.disposed)
            {
                throw new PrinterException(PrinterException.ERROR_INVALID_HANDLE, "Printer Already Disposed");
            }
            // Don't check for connection, since it maybe possible to set this settings
            // before a connection has been made

            try
            {
                adroidPrintWrap.SetSettingString(settingName, stringValue);
            }
            catch (Exception eX)
            {
                if (eX.GetType() == typeof(PrinterException))
                {
                    throw eX;
                }
                throw new PrinterException(eX.HResult, eX.Message, eX);
            }
        }

        /// <summary>
        /// Starting or stopping file echo needs no connection; only disposal is checked.
        /// </summary>
        private void StartFileEcho(string filePath, bool clearFile)
        {
            DebugOut(Printer.LOG_DEBUG, dbgTag, "StartFileEcho");
            if (this.disposed)
            {
                throw new PrinterException(PrinterException.ERROR_INVALID_HANDLE, "Printer Already Disposed");
            }

            try
            {
                adroidPrintWrap.StartFileEcho(filePath, clearFile);
            }
            catch (Exception eX)
            {
                if (eX.GetType() == typeof(PrinterException))
                {
                    throw eX;
                }
                throw new PrinterException(eX.HResult, eX.Message, eX);
            }
        }

        private void StopFileEcho()
        {
            DebugOut(Printer.LOG_DEBUG, dbgTag, "In StopFileEcho");
            if (this.disposed)
            {
                throw new PrinterException(PrinterException.ERROR_INVALID_HANDLE, "Printer Already Disposed");
            }

            try
            {
                adroidPrintWrap.StopFileEcho();
            }
            catch (Exception eX)
            {
                if (eX.GetType() == typeof(PrinterException))
                {
                    throw eX;
                }
                throw new PrinterException(eX.HResult, eX.Message, eX);
            }
        }

        public void Write(string str)
        {
            DebugOut(Printer.LOG_DEBUG, dbgTag, "In Write String");
            if (this.disposed)
            {
                throw new PrinterException(PrinterException.ERROR_INVALID_HANDLE, "Printer Already Disposed");
            }
            if (this.IsConnected == false)
            {
                throw new PrinterException(PrinterException.ERROR_DEVICE_NOT_CONNECTED, "Must establish a connection to the printer before calling this method");
            }

            try
            {
                adroidPrintWrap.Write(str);
            }
            catch (Exception eX)
            {
                if (eX.GetType() == typeof(PrinterException))
                {
                    throw eX;
                }
                throw new PrinterException(eX.HResult, eX.Message, eX);
            }
        }

        /// <summary>
        /// Private byte overload of Write; it forwards through SendArray, so bytes reach the
        /// printer without string conversion.
        /// </summary>
        private void Write(byte[] bytes)
        {
            DebugOut(Printer.LOG_DEBUG, dbgTag, "In Write Bytes");
            if (this.disposed)
            {
                throw new PrinterException(PrinterException.ERROR_INVALID_HANDLE, "Printer Already Disposed");
            }
            if (this.IsConnected == false)
            {
                throw new PrinterException(PrinterException.ERROR_DEVICE_NOT_CONNECTED, "Must establish a connection to the printer before calling this method");
            }

            try
            {
                adroidPrintWrap.SendArray(bytes);
            }
            catch (Exception eX)
            {
                if (eX.GetType() == typeof(PrinterException))
                {
                    throw eX;
                }
                throw new PrinterException(eX.HResult, eX.Message, eX);
            }
        }

        /// <summary>
        /// The public Dispose runs the full cleanup and stops the finalizer from running it again.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The disposed flag makes repeated calls do nothing; only the first call does the
            // cleanup.
            if (false == disposed)
            {
                // Disconnects before closing; this runs even when disposing is false. A link that
                // has dropped fails to disconnect; the wrapper is still closed and disposed below.
                if (IsConnected == true)
                {
                    try
                    {
                        adroidPrintWrap.Disconnect();
                    }
                    catch (Exception)
                    {
                    }
                }
                // The wrapper is closed and disposed only when disposing is true, and only when a
                // wrapper was created; nulling the field drops the last reference here.
                if (disposing && null != adroidPrintWrap)
                {
                    DebugOut(Printer.LOG_DEBUG, dbgTag, "In close");
                    adroidPrintWrap.Close();
                    adroidPrintWrap.Dispose();
                    adroidPrintWrap = null;
                }
                // Set whether or not disposing was true, so every public guard throws
                // ERROR_INVALID_HANDLE from now on.
                disposed = true;
            }
        }

        /// <summary>
        /// Turns a small error number into a failure HRESULT by setting the top bit and putting the
        /// facility in bits 16 and up. Example with error 1167 (0x48F) and facility 0x907:
        /// 0x80000000 | 0x09070000 | 0x48F = 0x8907048F. Zero is returned as is, and so is any
        /// value with bits set in the upper 16, such as E_NOTIMPL 0x80004001.
        /// </summary>
        protected int FormatError(int error, int facility)
        {
            int hResult = error;

            if ((hResult != 0) && (hResult & 0xFFFF0000) == 0)
            {
                hResult = unchecked((int)0x80000000) | (facility << 16) | error;
            }
            return hResult;
        }

        protected int ErrorString(int errNo, out string rcvBuf)
        {
            int errCause = 0;
            rcvBuf = string.Empty;

            return (errCause);
        }

        /// <summary>
        /// The message is always defaultMsg, and the code goes through FormatError with this
        /// class's facility constant; for example, code 87 with facility 0x907 gives HResult
        /// 0x89070057.
        /// </summary>
        protected PrinterException CreatePrinterExceptionFromCpclError(int CpclErrorCode, string defaultMsg)
        {
            string msg = string.Empty;
            int errCause = 0;

            msg = defaultMsg;
            if (errCause != 0 || msg.Length == 0)
            {
                msg = defaultMsg;
            }
            return new PrinterException(FormatError(CpclErrorCode, facility), msg);
        }

        internal static void DebugOut(int prio, string tag, string msg)
        {
        }

        private event PrintProgressEventHandler PrintProgressEvent;

    }
}
