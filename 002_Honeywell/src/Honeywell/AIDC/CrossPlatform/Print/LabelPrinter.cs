/*
 * Provides the label printer: after the base Printer is set up with the label type name,
 * WriteLabel sends a label format and a dictionary of variable values through
 * adroidPrintWrap.SendLabel. Before sending, it checks disposal and then the connection, and it
 * turns any failure into a PrinterException. Dispose marks the object disposed and passes on to
 * the base only once.
 */
using System;
using Android.Content;

using Com.Honeywell.Mobility.Print;
using Honeywell.AIDC.CrossPlatform;


using System.Collections.Generic;
namespace Honeywell.AIDC.CrossPlatform.Print
{
	/// <summary>
	/// Represents Label printer.
	/// </summary>
    public sealed class LabelPrinter : Printer
	{

        #region Constructors
        private const string dbgTag = "LabelPrinter.cs";

        /// <summary>
        /// disposed is cleared only after the base constructor has returned.
        /// </summary>
        public LabelPrinter(string cmdAttribFilePath, string printerID, string printerURI) : base(cmdAttribFilePath, printerID, printerURI, "LabelPrinter")
        {
            Printer.DebugOut(Printer.LOG_DEBUG, dbgTag, "In LabelPrinter Constructor");
            disposed = false;
        }

        #endregion

        #region Methods

        public void WriteLabel(String format, Dictionary<String, String> varDictionary)
        {
            Printer.DebugOut(Printer.LOG_DEBUG, dbgTag, "In WriteLabel");

            // Disposal is checked first, so a disposed printer reports the invalid-handle error
            // even when it is also disconnected.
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
                adroidPrintWrap.SendLabel(format, varDictionary);
            }
            catch (Exception e)
            {
                // Only an exception of exactly type PrinterException is rethrown as is; any other
                // type, including a subclass, is wrapped with its HResult and message, with the
                // original passed along.
                if (e.GetType() == typeof(PrinterException))
                    throw e;
                else
                    throw new PrinterException(e.HResult, e.Message, e);
            }
        }
        #endregion



        #region Properties

        private bool disposed { get; set; }

        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // The flag is set before the base call, so a second Dispose does nothing even if
                // the base call threw.
                disposed = true;

                base.Dispose(disposing);
            }
        }

        #endregion
	}
}
