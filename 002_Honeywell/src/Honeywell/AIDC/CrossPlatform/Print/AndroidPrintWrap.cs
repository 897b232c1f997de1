/*
 * Wraps exactly one Java-bound printer object, either LinePrinter or LabelPrinter, chosen once by
 * the type string given to the constructor. The constructor reads a command-attribute JSON file,
 * builds that printer's ExtraSettings with the Android application context, and creates the
 * printer. Shared operations branch on currentPrintType and forward to whichever printer exists.
 * The formatting, graphic, barcode, WriteLine and EndDoc methods call mLinePrinter directly, and
 * SendLabel calls mLabelPrinter directly. If the type string matches neither constant, no printer
 * is created: the branching methods then do nothing, GetBytesWritten yields 0 and GetPrinterStatus
 * yields null.
 */
using System.Collections.Generic;
using System.Linq;
using System.Security;
using Honeywell.AIDC.CrossPlatform.Print;
using Com.Honeywell.Mobility.Print;
using Java.Interop;

namespace Honeywell.AIDC.CrossPlatform.Print
{
    /// <summary>
    /// Created by the Printer base class, which holds it in adroidPrintWrap, checks disposal and
    /// connection state, and wraps exceptions before calling into it.
    /// </summary>
    internal class AndroidPrintWrap
    {
        private Com.Honeywell.Mobility.Print.LinePrinter mLinePrinter;
        private Com.Honeywell.Mobility.Print.LinePrinter.ExtraSettings mlineExtrSettings;
        
        private Com.Honeywell.Mobility.Print.LabelPrinter mLabelPrinter;
        private Com.Honeywell.Mobility.Print.LabelPrinter.ExtraSettings mlabelExtrSettings;
        
        /// <summary>
        /// The printType argument must equal one of these two strings exactly; the comparison is
        /// ordinal and case-sensitive, so "lineprinter" selects neither printer.
        /// </summary>
        const string LINE_PRINTER = "LinePrinter";
        const string LABEL_PRINTER = "LabelPrinter";
        /// <summary>
        /// Set only in the constructor, so every later call takes the same branch for the life of
        /// the object.
        /// </summary>
        private string currentPrintType = string.Empty;
        //this is the constuctor called from derived classes of Printer
        public AndroidPrintWrap(string cmdAttribFilePath, string printerID, string printerURI, string printType)
        {   
            // The whole file is read before any printer object exists, so a missing or unreadable
            // path throws here and nothing is created; its text is passed to the Java constructor
            // as a string, not as a path.
            string jsonCmdAttribStr = System.IO.File.ReadAllText(cmdAttribFilePath);
            currentPrintType = printType;
            if(LINE_PRINTER == currentPrintType) { 
                mlineExtrSettings = new Com.Honeywell.Mobility.Print.LinePrinter.ExtraSettings();
                // The Java printer needs an Android Context; the application-wide context is used,
                // so the printer does not depend on any activity.
                mlineExtrSettings.Context	= global::Android.App.Application.Context;
                mLinePrinter = new Com.Honeywell.Mobility.Print.LinePrinter(jsonCmdAttribStr, printerID, printerURI, mlineExtrSettings);
            } else if(LABEL_PRINTER == currentPrintType) {
                mlabelExtrSettings = new Com.Honeywell.Mobility.Print.LabelPrinter.ExtraSettings();
                mlabelExtrSettings.Context	= global::Android.App.Application.Context;
                mLabelPrinter = new Com.Honeywell.Mobility.Print.LabelPrinter(jsonCmdAttribStr, printerID, printerURI, mlabelExtrSettings);
            }
        }

        public void Connect() {
            if(LINE_PRINTER == currentPrintType) { mLinePrinter.Connect(); }
            else if(LABEL_PRINTER == currentPrintType) { mLabelPrinter.Connect(); }
        }

        public void Write(string text) {
            if(LINE_PRINTER == currentPrintType) { mLinePrinter.Write(text); }
            else if(LABEL_PRINTER == currentPrintType) { mLabelPrinter.Write(text); }
        }

        public void Flush() {
            if(LINE_PRINTER == currentPrintType) { mLinePrinter.Flush(); }
            else if(LABEL_PRINTER == currentPrintType) { mLabelPrinter.Flush(); }
        }
        
        /// <summary>
        /// count starts at 0 so an unmatched type still returns a defined value; BytesWritten from
        /// the Java side is cast to uint.
        /// </summary>
        public void GetBytesWritten(out uint count) {
            count = 0;
            if(LINE_PRINTER == currentPrintType) { count = (uint)mLinePrinter.BytesWritten; }
                else if(LABEL_PRINTER == currentPrintType) { count = (uint)mLabelPrinter.BytesWritten; }
        }

        public void FormFeed() {
            if(LINE_PRINTER == currentPrintType) { mLinePrinter.FormFeed(); }
                else if(LABEL_PRINTER == currentPrintType) { mLabelPrinter.FormFeed(); }
        }

        public void SendArray(byte[] bytes) {
            // SendArray sends raw bytes through the byte[] overload of Write, unlike Write(string)
            // above.
            if(LINE_PRINTER == currentPrintType) { mLinePrinter.Write(bytes); }
                else if(LABEL_PRINTER == currentPrintType) { mLabelPrinter.Write(bytes); }
        }
        
        public void Disconnect() {
            if(LINE_PRINTER == currentPrintType) { mLinePrinter.Disconnect(); }
                else if(LABEL_PRINTER == currentPrintType) { mLabelPrinter.Disconnect(); }
        }
        
        public void Close() {
            if(LINE_PRINTER == currentPrintType) { mLinePrinter.Close(); }
            else if(LABEL_PRINTER == currentPrintType) { mLabelPrinter.Close(); }
        }
        
        /// <summary>
        /// Meant as the final call. The Printer base class calls Close first and then this, and
        /// afterwards drops its reference to the wrapper, so the nulled field is never used again
        /// through that path.
        /// </summary>
        public void Dispose() {
            if(LINE_PRINTER == currentPrintType) {
                mLinePrinter.Dispose();
                mLinePrinter = null;
            } else if(LABEL_PRINTER == currentPrintType) {
                mLabelPrinter.Dispose();
                mLabelPrinter = null;
            }
        }
        
        public void GetPrinterStatus(out uint[] errArray)
        {
            // errArray stays null when the type matches neither printer.
            errArray = null;
            if(LINE_PRINTER == currentPrintType) { errArray = (uint[])(object)mLinePrinter.GetStatus() ; }
            else if(LABEL_PRINTER == currentPrintType) { errArray = (uint[])(object)mLabelPrinter.GetStatus(); }
        }

        //LinePrinter APIs
        public void SetBold(bool enabled) {
            // This and the following line-printer methods use mLinePrinter without checking
            // currentPrintType; on a wrapper built as LabelPrinter that field was never assigned
            // and is null.
            mLinePrinter.SetBold(enabled);
        }
        /// <summary>
        /// This and the other Get* methods below do not query the printer: they set value to false
        /// and return PrinterException.E_NOTIMPL as an int code instead of throwing.
        /// </summary>
        public int GetBold(out bool value) {
            value = false;
            return(PrinterException.E_NOTIMPL);
        }
        

        public void SetDoubleWide(bool enabled) {
            mLinePrinter.SetDoubleWide(enabled);
        }
        public int GetDoubleWide(out bool value) {
            value = false;
            return(PrinterException.E_NOTIMPL);
        }

        public void SetDoubleHigh(bool enabled) {
            mLinePrinter.SetDoubleHigh(enabled);
        }
        public int GetDoubleHigh(out bool value) {
            value = false;
            return(PrinterException.E_NOTIMPL);
        }

        public void SetItalic(bool enabled) {
            mLinePrinter.SetItalic(enabled);
        }
        public int GetItalic(out bool value) {
            value = false;
            return(PrinterException.E_NOTIMPL);
        }

        public void SetStrikeout(bool enabled) {
            mLinePrinter.SetStrikeout(enabled);
        }
        public int GetStrikeout(out bool value) {
            value = false;
            return(PrinterException.E_NOTIMPL);
        }

        public void SetUnderline(bool enabled) {
            mLinePrinter.SetUnderline(enabled);
        }
        public int GetUnderline(out bool value) {
            value = false;
            return(PrinterException.E_NOTIMPL);
        }

        public void NewLine(int num) {
            // num is passed straight to the Java NewLine call.
            mLinePrinter.NewLine(num);
        }

        
        public void SetCompress(bool enable) {
            mLinePrinter.SetCompress(enable);
        }
        public int GetCompress(out bool value) {
            value = false;
            return(PrinterException.E_NOTIMPL);
        }
        
        public void SendGraphic(string graphicFilePath, ImageRotation rotation, uint xOffset,
            uint width, uint height) {
            // The enum and uint arguments are cast to int for the Java call; in the default
            // unchecked context a uint above int.MaxValue becomes negative, for example 4294967295
            // becomes -1.
            mLinePrinter.WriteGraphic(graphicFilePath,(int)rotation,(int)xOffset,(int)width,(int)height);
        }

        public void SendGraphicBase64(string base64Image, ImageRotation rotation, uint xOffset,
            uint width, uint height) {
            // Same conversions as SendGraphic, but the image comes as a Base64 string instead of a
            // file path.
            mLinePrinter.WriteGraphicBase64(base64Image,(int)rotation,(int)xOffset,(int)width,(int)height);
        }

        public void SendBarcode(BarcodeSymbology symbology, string data, uint size, uint xOffset) {
            // The Java side receives the numeric value of the BarcodeSymbology member, so the enum
            // values must line up with the codes WriteBarcode expects.
            mLinePrinter.WriteBarcode((int)symbology,data,(int)size,(int)xOffset);
        }
        
        public void WriteLine(string str) {
            mLinePrinter.WriteLine(str);
        }

        public void EndDoc() {
            mLinePrinter.EndDoc();
        }

        /// <summary>
        /// Label-only: mLabelPrinter is used without a type check. The format name and variable
        /// values are handed to WriteLabel, which fills the named variables of the label format.
        /// </summary>
        public void SendLabel(string format, Dictionary<string,string> varDictionary) {
            Com.Honeywell.Mobility.Print.LabelPrinter.VarDictionary mvarDictionary = new Com.Honeywell.Mobility.Print.LabelPrinter.VarDictionary();
            // Iterate through the dictionary to build a LabelPrinter.VarDictionary Java object
            // which can be passed as parameter to WriteLabel
            foreach(KeyValuePair<string,string> dicEntry in varDictionary)
            {
                // Each .NET entry is copied into the Java VarDictionary one at a time; a null
                // value makes ToString throw before WriteLabel runs.
                mvarDictionary.Put(dicEntry.Key.ToString(), dicEntry.Value.ToString());
            }
            try
            {
                mLabelPrinter.WriteLabel(format, mvarDictionary);
            }
            finally
            {
                // Disposed whether or not WriteLabel throws.
                mvarDictionary.Dispose();
            }
        }

        public void SendCustomCommand(string commandID) {
            // commandID is forwarded unchanged to the selected printer's SendCustomCommand.
            if(LINE_PRINTER == currentPrintType) { mLinePrinter.SendCustomCommand(commandID); }
                else if(LABEL_PRINTER == currentPrintType) { mLabelPrinter.SendCustomCommand(commandID); }
        }



        public void SetSettingBool(string settingName, bool boolValue) {
            // The four SetSetting* methods forward a setting name and a typed value; each value
            // type maps to its own Java method (Bool, Bytes, Num, String).
            if(LINE_PRINTER == currentPrintType) { mLinePrinter.SetSettingBool(settingName, boolValue); }
                else if(LABEL_PRINTER == currentPrintType) { mLabelPrinter.SetSettingBool(settingName, boolValue); }
        }

        public void SetSettingBytes(string settingName, byte[] bytesValue) {
            if(LINE_PRINTER == currentPrintType) { mLinePrinter.SetSettingBytes(settingName, bytesValue); }
                else if(LABEL_PRINTER == currentPrintType) { mLabelPrinter.SetSettingBytes(settingName, bytesValue); }
        }

        public void SetSettingNum(string settingName, int numValue) {
            if(LINE_PRINTER == currentPrintType) { mLinePrinter.SetSettingNum(settingName, numValue); }
                else if(LABEL_PRINTER == currentPrintType) { mLabelPrinter.SetSettingNum(settingName, numValue); }
        }

        public void SetSettingString(string settingName, string stringValue) {
            if(LINE_PRINTER == currentPrintType) { mLinePrinter.SetSettingString(settingName, stringValue); }
                else if(LABEL_PRINTER == currentPrintType) { mLabelPrinter.SetSettingString(settingName, stringValue); }
        }
        
        public void StartFileEcho(string filePath, bool clearFile) {
            // filePath and clearFile go to the selected printer's StartFileEcho; StopFileEcho
            // below ends that echo.
            if(LINE_PRINTER == currentPrintType) { mLinePrinter.StartFileEcho(filePath, clearFile); }
            else if(LABEL_PRINTER == currentPrintType) { mLabelPrinter.StartFileEcho(filePath, clearFile); }
        }

        public void StopFileEcho() {
            if(LINE_PRINTER == currentPrintType) { mLinePrinter.StopFileEcho(); }
            else if(LABEL_PRINTER == currentPrintType) { mLabelPrinter.StopFileEcho(); }
        }
        
    }
}
