/*
 * Provides the line-mode printer: text lines, line feeds, barcodes, graphics from a file or a
 * base64 string, and seven on/off text styles, each forwarded to adroidPrintWrap. Every public
 * member keeps the same guard order: log the call, reject a disposed printer with an
 * invalid-handle error, reject an unconnected one with a not-connected error, then call the
 * wrapper inside a try. Failures always leave as PrinterException: one of exactly that type is
 * rethrown, and any other is wrapped with its HResult, message and the original exception. Style
 * getters read a status code plus an out flag and throw for any nonzero code.
 */
using System;
using Android.Content;

using Com.Honeywell.Mobility.Print;
using Honeywell.AIDC.CrossPlatform;


namespace Honeywell.AIDC.CrossPlatform.Print
{
	/// <summary>
	/// Represents line mode printer.
	/// </summary>
    public sealed class LinePrinter : Printer
	{

        #region Constructors
        /// <summary>
        /// Tag passed to every DebugOut call in this class so that its log lines can be told apart
        /// from the label printer's.
        /// </summary>
        private const string dbgTag = "LinePrinter.cs";

        /// <summary>
        /// The base is built first and disposed is cleared only after that; the fourth argument is
        /// the type name handed to the base.
        /// </summary>
        public LinePrinter(string cmdAttribFilePath, string printerID, string printerURI) : base(cmdAttribFilePath, printerID, printerURI, "LinePrinter")
        {
            Printer.DebugOut(Printer.LOG_DEBUG, dbgTag, "In LinePrinter Constructor");
            disposed = false;
        }

        #endregion

        #region Methods

        /// <summary>
        /// numLines goes to the wrapper unchecked; zero or negative counts get no special handling
        /// here.
        /// </summary>
        public void NewLine(int numLines)
        {
            Printer.DebugOut(Printer.LOG_DEBUG, dbgTag, "In NewLine");

            // Disposal is checked before the connection, so a disposed printer gives the
            // invalid-handle error even when it is also disconnected.
            if (disposed)
            {
                throw new PrinterException(PrinterException.ERROR_INVALID_HANDLE, "Printer Already Disposed");
            }

            // IsConnected comes from the base; a call made before connecting fails here without
            // ever reaching the wrapper.
            if (!IsConnected)
            {
                throw new PrinterException(PrinterException.ERROR_DEVICE_NOT_CONNECTED, "Must establish a connection to the printer before calling this method");
            }
         

            try
            {
                adroidPrintWrap.NewLine(numLines);
            }
            catch (Exception e)
            {
                // Only an exception whose exact type is PrinterException is rethrown unchanged; a
                // subclass or any other type is wrapped with its HResult and message, keeping the
                // original exception.
                if (e.GetType() == typeof(PrinterException))
                    throw e;
                else
                    throw new PrinterException(e.HResult, e.Message, e);
            }
        }

        /// <summary>
        /// size and xOffset are unsigned, so a negative int cannot be passed without an explicit
        /// cast; symbology and data go to the wrapper unchanged.
        /// </summary>
        public void WriteBarcode(BarcodeSymbology symbology, string data, uint size, uint xOffset)
        {
            Printer.DebugOut(Printer.LOG_DEBUG, dbgTag, "In WriteBarcode");

            if (disposed)
            {
                throw new PrinterException(PrinterException.ERROR_INVALID_HANDLE, "Printer Already Disposed");
            }

            if (!IsConnected)
            {
                throw new PrinterException(PrinterException.ERROR_DEVICE_NOT_CONNECTED, "Must establish a connection to the printer before calling this method");
            }
            

            try
            {
                // The barcode is encoded by the wrapper; this method only guards the call and
                // normalizes its errors.
                adroidPrintWrap.SendBarcode(symbology, data, size, xOffset);
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(PrinterException))
                    throw e;
                else
                    throw new PrinterException(e.HResult, e.Message, e);
            }
        }

        /// <summary>
        /// Only the file path is passed, so opening and reading the image is left to the wrapper;
        /// rotation, offset and size pass through unchanged.
        /// </summary>
        public void WriteGraphic(string graphicFilePath, ImageRotation rotation, uint xOffset, uint width, uint height)
        {
            Printer.DebugOut(Printer.LOG_DEBUG, dbgTag, "In WriteGraphic");
            if (disposed)
            {
                throw new PrinterException(PrinterException.ERROR_INVALID_HANDLE, "Printer Already Disposed");
            }

            if (!IsConnected)
            {
                throw new PrinterException(PrinterException.ERROR_DEVICE_NOT_CONNECTED, "Must establish a connection to the printer before calling this method");
            }
           

            try
            {
                adroidPrintWrap.SendGraphic(graphicFilePath, rotation, xOffset, width, height);
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(PrinterException))
                    throw e;
                else
                    throw new PrinterException(e.HResult, e.Message, e);
            }
        }

        /// <summary>
        /// The same as WriteGraphic except that the image arrives as a base64 string instead of a
        /// path; decoding is left to the wrapper.
        /// </summary>
        public void WriteGraphicBase64(string base64Image, ImageRotation rotation, uint xOffset, uint width, uint height)
        {
            Printer.DebugOut(Printer.LOG_DEBUG, dbgTag, "In WriteGraphicBase64");

            if (disposed)
            {
                throw new PrinterException(PrinterException.ERROR_INVALID_HANDLE, "Printer Already Disposed");
            }

            if (!IsConnected)
            {
                throw new PrinterException(PrinterException.ERROR_DEVICE_NOT_CONNECTED, "Must establish a connection to the printer before calling this method");
            }
         

            try
            {
                adroidPrintWrap.SendGraphicBase64(base64Image, rotation, xOffset, width, height);
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(PrinterException))
                    throw e;
                else
                    throw new PrinterException(e.HResult, e.Message, e);
            }
        }

		/// <summary>
		/// Guards and error handling match the other writers; the string itself is passed to the
		/// wrapper unchanged.
		/// </summary>
		public void WriteLine(string str)
		{
			Printer.DebugOut (Printer.LOG_DEBUG, dbgTag, "In WriteLine");

			if (disposed) {
				throw new PrinterException (PrinterException.ERROR_INVALID_HANDLE, "Printer Already Disposed");
			}

			if (!IsConnected) {
				throw new PrinterException (PrinterException.ERROR_DEVICE_NOT_CONNECTED, "Must establish a connection to the printer before calling this method");
			}


            try
            {
                adroidPrintWrap.WriteLine(str);
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(PrinterException))
                    throw e;
                else
                    throw new PrinterException(e.HResult, e.Message, e);
            }
		}

        #endregion
        

        #region Properties


        /// <summary>
        /// Private to this class; only Dispose sets it, and each public member checks it before
        /// doing anything else.
        /// </summary>
        private bool disposed { get; set; }

        #endregion

        #region Dispose

        /// <summary>
        /// Overrides the base's Dispose(bool) and forwards to it once.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // Set before the base call, so a second Dispose does nothing even if the base call
                // threw the first time.
                disposed = true;

                base.Dispose(disposing);
            }
        }

        #endregion

        /// <summary>
        /// Indicates whether the printer is in a Bold state.
        /// </summary>
		public bool Bold
		{
			// The getter also requires a live connection, so reading a style on a disconnected
			// printer throws instead of returning false.
			get 
			{
                Printer.DebugOut(Printer.LOG_DEBUG, dbgTag, "In Bold (get)");

                if (disposed)
                {
                    throw new PrinterException(PrinterException.ERROR_INVALID_HANDLE, "Printer Already Disposed");
                }

                if (!IsConnected)
                {
                    throw new PrinterException(PrinterException.ERROR_DEVICE_NOT_CONNECTED, "Must establish a connection to the printer before calling this method");
                }


                try
                {
                    // isSet starts false and is returned only when the wrapper reports a zero
                    // result.
                    bool isSet = false;
                    int result = 0;

                    result = adroidPrintWrap.GetBold(out isSet);

                    // Any nonzero result is an error: result 0 with isSet true returns true, while
                    // result 5 throws whatever isSet holds.
                    if (result != 0)
                    {
                        // The nonzero result goes through FormatError with facility to build the
                        // exception's code; the exception is thrown inside the try, so the catch
                        // sees it and, being exactly a PrinterException, rethrows it unchanged.
                        throw new PrinterException(FormatError(result, facility), "Error Retrieving Bold Status");
                    }
                    else
                    {
                        return isSet;
                    }
                }
                catch (Exception e)
                {
                    if (e.GetType() == typeof(PrinterException))
                        throw e;
                    else
                        throw new PrinterException(e.HResult, e.Message, e);
                }
			}
            set 
            {
                Printer.DebugOut(Printer.LOG_DEBUG, dbgTag, "In Bold (set)");

                if (disposed)
                {
                    throw new PrinterException(PrinterException.ERROR_INVALID_HANDLE, "Printer Already Disposed");
                }

                if (!IsConnected)
                {
                    throw new PrinterException(PrinterException.ERROR_DEVICE_NOT_CONNECTED, "Must establish a connection to the printer before calling this method");
                }
               

                try
                {
                    // The setter has no status code to check, so only an exception thrown by the
                    // wrapper turns into an error here.
                    adroidPrintWrap.SetBold(value);
                }
                catch (Exception e)
                {
                    if (e.GetType() == typeof(PrinterException))
                        throw e;
                    else
                        throw new PrinterException(e.HResult, e.Message, e);
                }
            }
		}


        /// <summary>
        /// Indicates whether the printer is in a Compress state.
        /// </summary>
        public bool Compress
        {
            // Follows the Bold pattern with GetCompress and SetCompress.
            get
            {
                Printer.DebugOut(Printer.LOG_DEBUG, dbgTag, "In Compress (get)");

                if (disposed)
                {
                    throw new PrinterException(PrinterException.ERROR_INVALID_HANDLE, "Printer Already Disposed");
                }

                if (!IsConnected)
                {
                    throw new PrinterException(PrinterException.ERROR_DEVICE_NOT_CONNECTED, "Must establish a connection to the printer before calling this method");
                }


                try
                {
                    bool isSet = false;
                    int result = 0;

                    result = adroidPrintWrap.GetCompress(out isSet);

                    if (result != 0)
                    {
                        // The message names the property, so the error shows which style could not
                        // be read.
                        throw new PrinterException(FormatError(result, facility), "Error Retrieving Compress Status");
                    }
                    else
                    {
                        return isSet;
                    }
                }
                catch (Exception e)
                {
                    if (e.GetType() == typeof(PrinterException))
                        throw e;
                    else
                        throw new PrinterException(e.HResult, e.Message, e);
                }
            }
            set
            {
                Printer.DebugOut(Printer.LOG_DEBUG, dbgTag, "In Compress (set)");

                if (disposed)
                {
                    throw new PrinterException(PrinterException.ERROR_INVALID_HANDLE, "Printer Already Disposed");
                }

                if (!IsConnected)
                {
                    throw new PrinterException(PrinterException.ERROR_DEVICE_NOT_CONNECTED, "Must establish a connection to the printer before calling this method");
                }
               

                try
                {
                    // Like every style setter, it passes the new value on and returns no
                    // confirmation; reading Compress afterwards asks the wrapper again.
                    adroidPrintWrap.SetCompress(value);
                }
                catch (Exception e)
                {
                    if (e.GetType() == typeof(PrinterException))
                        throw e;
                    else
                        throw new PrinterException(e.HResult, e.Message, e);
                }
            }
        }


        /// <summary>
        /// Indicates whether the printer is in a DoubleHigh state.
        /// </summary>
        public bool DoubleHigh
        {
            // DoubleHigh and DoubleWide are separate flags, each read and set on its own; nothing
            // in this class changes one when the other is set.
            get
            {
                Printer.DebugOut(Printer.LOG_DEBUG, dbgTag, "In DoubleHigh (get)");

                if (disposed)
                {
                    throw new PrinterException(PrinterException.ERROR_INVALID_HANDLE, "Printer Already Disposed");
                }

                if (!IsConnected)
                {
                    throw new PrinterException(PrinterException.ERROR_DEVICE_NOT_CONNECTED, "Must establish a connection to the printer before calling this method");
                }
               

                try
                {
                    bool isSet = false;
                    int result = 0;

                    result = adroidPrintWrap.GetDoubleHigh(out isSet);

                    // As in the other getters, only a zero result returns the flag; any other
                    // value throws.
                    if (result != 0)
                    {
                        throw new PrinterException(FormatError(result, facility), "Error Retrieving DoubleHigh Status");
                    }
                    else
                    {
                        return isSet;
                    }
                }
                catch (Exception e)
                {
                    if (e.GetType() == typeof(PrinterException))
                        throw e;
                    else
                        throw new PrinterException(e.HResult, e.Message, e);
                }
            }
            set
            {
                Printer.DebugOut(Printer.LOG_DEBUG, dbgTag, "In DoubleHigh (set)");

                if (disposed)
                {
                    throw new PrinterException(PrinterException.ERROR_INVALID_HANDLE, "Printer Already Disposed");
                }

                if (!IsConnected)
                {
                    throw new PrinterException(PrinterException.ERROR_DEVICE_NOT_CONNECTED, "Must establish a connection to the printer before calling this method");
                }
                try
                {
                    // The value is forwarded as given, so setting true twice makes two wrapper
                    // calls.
                    adroidPrintWrap.SetDoubleHigh(value);
                }
                catch (Exception e)
                {
                    if (e.GetType() == typeof(PrinterException))
                        throw e;
                    else
                        throw new PrinterException(e.HResult, e.Message, e);
                }
            }
            
        }


        /// <summary>
        /// Indicates whether the printer is in a DoubleWide state.
        /// </summary>
        public bool DoubleWide
        {
            get
            {
                Printer.DebugOut(Printer.LOG_DEBUG, dbgTag, "In DoubleWide (get)");

                if (disposed)
                {
                    throw new PrinterException(PrinterException.ERROR_INVALID_HANDLE, "Printer Already Disposed");
                }

                if (!IsConnected)
                {
                    throw new PrinterException(PrinterException.ERROR_DEVICE_NOT_CONNECTED, "Must establish a connection to the printer before calling this method");
                }
               

                try
                {
                    bool isSet = false;
                    int result = 0;

                    // GetDoubleWide reports both a status code and the flag; the flag is trusted
                    // only when the code is zero.
                    result = adroidPrintWrap.GetDoubleWide(out isSet);

                    if (result != 0)
                    {
                        throw new PrinterException(FormatError(result, facility), "Error Retrieving DoubleWide Status");
                    }
                    else
                    {
                        return isSet;
                    }
                }
                catch (Exception e)
                {
                    if (e.GetType() == typeof(PrinterException))
                        throw e;
                    else
                        throw new PrinterException(e.HResult, e.Message, e);
                }
            }
            set
            {
                Printer.DebugOut(Printer.LOG_DEBUG, dbgTag, "In DoubleWide (set)");

                if (disposed)
                {
                    throw new PrinterException(PrinterException.ERROR_INVALID_HANDLE, "Printer Already Disposed");
                }

                if (!IsConnected)
                {
                    throw new PrinterException(PrinterException.ERROR_DEVICE_NOT_CONNECTED, "Must establish a connection to the printer before calling this method");
                }


                try
                {
                    // Guarded in the same order as every setter: disposal, then connection, then
                    // the wrapper call.
                    adroidPrintWrap.SetDoubleWide(value);
                }
                catch (Exception e)
                {
                    if (e.GetType() == typeof(PrinterException))
                        throw e;
                    else
                        throw new PrinterException(e.HResult, e.Message, e);
                }
            }
            
        }


        /// <summary>
        /// Indicates whether the printer is in a Italic state.
        /// </summary>
        public bool Italic
        {
            get
            {
                Printer.DebugOut(Printer.LOG_DEBUG, dbgTag, "In Italic (get)");

                if (disposed)
                {
                    throw new PrinterException(PrinterException.ERROR_INVALID_HANDLE, "Printer Already Disposed");
                }

                if (!IsConnected)
                {
                    throw new PrinterException(PrinterException.ERROR_DEVICE_NOT_CONNECTED, "Must establish a connection to the printer before calling this method");
                }
               

                try
                {
                    bool isSet = false;
                    int result = 0;

                    // Italic uses the same getter shape: a status code from GetItalic, then the
                    // out flag only on success.
                    result = adroidPrintWrap.GetItalic(out isSet);

                    if (result != 0)
                    {
                        throw new PrinterException(FormatError(result, facility), "Error Retrieving Italic Status");
                    }
                    else
                    {
                        return isSet;
                    }
                }
                catch (Exception e)
                {
                    if (e.GetType() == typeof(PrinterException))
                        throw e;
                    else
                        throw new PrinterException(e.HResult, e.Message, e);
                }
            }
            set
            {
                Printer.DebugOut(Printer.LOG_DEBUG, dbgTag, "In Italic (set)");

                if (disposed)
                {
                    throw new PrinterException(PrinterException.ERROR_INVALID_HANDLE, "Printer Already Disposed");
                }

                if (!IsConnected)
                {
                    throw new PrinterException(PrinterException.ERROR_DEVICE_NOT_CONNECTED, "Must establish a connection to the printer before calling this method");
                }

                try
                {
                    // A wrapper failure that is not exactly a PrinterException comes back wrapped
                    // with its HResult and message.
                    adroidPrintWrap.SetItalic(value);
                }
                catch (Exception e)
                {
                    if (e.GetType() == typeof(PrinterException))
                        throw e;
                    else
                        throw new PrinterException(e.HResult, e.Message, e);
                }
            }
            
        }


        /// <summary>
        /// Indicates whether the printer is in a Strikeout state.
        /// </summary>
        public bool Strikeout
        {
            get
            {
                Printer.DebugOut(Printer.LOG_DEBUG, dbgTag, "In Strikeout (get)");

                if (disposed)
                {
                    throw new PrinterException(PrinterException.ERROR_INVALID_HANDLE, "Printer Already Disposed");
                }

                if (!IsConnected)
                {
                    throw new PrinterException(PrinterException.ERROR_DEVICE_NOT_CONNECTED, "Must establish a connection to the printer before calling this method");
                }
               

                try
                {
                    bool isSet = false;
                    int result = 0;

                    result = adroidPrintWrap.GetStrikeout(out isSet);

                    if (result != 0)
                    {
                        // The PrinterException thrown for a nonzero code passes through the catch
                        // below unchanged, because its type matches exactly.
                        throw new PrinterException(FormatError(result, facility), "Error Retrieving Strikeout Status");
                    }
                    else
                    {
                        return isSet;
                    }
                }
                catch (Exception e)
                {
                    if (e.GetType() == typeof(PrinterException))
                        throw e;
                    else
                        throw new PrinterException(e.HResult, e.Message, e);
                }
            }
            set
            {
                Printer.DebugOut(Printer.LOG_DEBUG, dbgTag, "In Strikeout (set)");

                if (disposed)
                {
                    throw new PrinterException(PrinterException.ERROR_INVALID_HANDLE, "Printer Already Disposed");
                }

                if (!IsConnected)
                {
                    throw new PrinterException(PrinterException.ERROR_DEVICE_NOT_CONNECTED, "Must establish a connection to the printer before calling this method");
                }
               

                try
                {
                    // The wrapper's SetStrikeout does the work; this setter adds only the checks
                    // and the error normalization.
                    adroidPrintWrap.SetStrikeout(value);
                }
                catch (Exception e)
                {
                    if (e.GetType() == typeof(PrinterException))
                        throw e;
                    else
                        throw new PrinterException(e.HResult, e.Message, e);
                }
            }
            
        }


        /// <summary>
        /// Indicates whether the printer is in a Underline state.
        /// </summary>
        public bool Underline
        {
            get
            {
                Printer.DebugOut(Printer.LOG_DEBUG, dbgTag, "In Underline (get)");

                if (disposed)
                {
                    throw new PrinterException(PrinterException.ERROR_INVALID_HANDLE, "Printer Already Disposed");
                }

                if (!IsConnected)
                {
                    throw new PrinterException(PrinterException.ERROR_DEVICE_NOT_CONNECTED, "Must establish a connection to the printer before calling this method");
                }
               

                try
                {
                    bool isSet = false;
                    int result = 0;

                    // The last style getter, with the same zero-means-success rule as Bold.
                    result = adroidPrintWrap.GetUnderline(out isSet);

                    if (result != 0)
                    {
                        throw new PrinterException(FormatError(result, facility), "Error Retrieving Underline Status");
                    }
                    else
                    {
                        return isSet;
                    }
                }
                catch (Exception e)
                {
                    if (e.GetType() == typeof(PrinterException))
                        throw e;
                    else
                        throw new PrinterException(e.HResult, e.Message, e);
                }
            }
            set
            {
                Printer.DebugOut(Printer.LOG_DEBUG, dbgTag, "In Underline (set)");

                if (disposed)
                {
                    throw new PrinterException(PrinterException.ERROR_INVALID_HANDLE, "Printer Already Disposed");
                }

                if (!IsConnected)
                {
                    throw new PrinterException(PrinterException.ERROR_DEVICE_NOT_CONNECTED, "Must establish a connection to the printer before calling this method");
                }
               

                try
                {
                    // Like the other setters, this is reached only on a printer that is neither
                    // disposed nor disconnected.
                    adroidPrintWrap.SetUnderline(value);
                }
                catch (Exception e)
                {
                    if (e.GetType() == typeof(PrinterException))
                        throw e;
                    else
                        throw new PrinterException(e.HResult, e.Message, e);
                }
            }
            
        }
	}
}
