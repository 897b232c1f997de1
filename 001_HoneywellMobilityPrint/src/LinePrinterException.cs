using System;

namespace Honeywell.Mobility.Print
{
    /// <summary>
	/// Exception class for printer operations. 
	/// </summary>
    public class LinePrinterException : Exception
    {

        //COM Error codes used by SendMessage to report XML config errors for Printer
        public const int E_UNEXPECTED = -2147418113;
        /// <summary>
        /// This value is the HRESULT form of the code, so it is negative as an int.
        /// </summary>
        public const int ERROR_NOT_SUPPORTED = -2147221454;
        public const int ERROR_INVALIDXML = -2147220222;
        public const int ERROR_REGISTERDEVICE = -2147220221;
        public const int ERROR_NOIRDADEVICE = -2147220223;
        public const int COR_E_IO = -2146232800;

        /// <summary>
		/// Enumeration of error types
		/// </summary>
		public enum ErrorTypes
		{
            /// <summary>
            /// The numeric values are part of the public contract, because callers may store or
            /// compare them as integers, so renumbering changes what those callers see.
            /// </summary>
            PRINTER_ERROR = 1,						// There was an error found on the PocketPrinter; Message from printer in exception data (Method, Exception message)
			CONFIG_ERROR = 2, 						// XML config file in exception data (Method, Exception message)
			SYSTEM_ERROR = 3, 						// Unexpected IF error (Method, Exception message)
			RESPONSE_ERROR = 4 						// Unable to get a response in exception data (exception message)
		}

		/// <summary>
		/// Every constructor fills these fields with fixed strings, so TypeName and Namespace never
		/// change per instance.
		/// </summary>
		private string ClassNameHolder;
		private string NamespaceHolder;
		private LinePrinter.MethodIdentification MethodIdentHolder;
		private int ErrorCodeHolder;
		/// <summary>
		/// Only this field has a default, so PortName returns an empty string, not null, when the
		/// first constructor is used.
		/// </summary>
		private String PortNameHolder = "";
		private ErrorTypes ErrorTypeHolder;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ErrorType">  enum: PRINTER_ERROR, CONFIG_ERROR, SYSTEM_ERROR or RESPONSE_ERROR</param>
        /// <param name="ErrorCode">hex code value</param>
        /// <param name="MethodId">enum</param>
        /// <param name="Msg">message</param>
        public LinePrinterException(ErrorTypes ErrorType, int ErrorCode, LinePrinter.MethodIdentification MethodId, string Msg)
            : base(Msg)
        {
			// TypeName always reports LinePrinter, whichever class actually raised the error.
			this.ClassNameHolder = "LinePrinter";
			this.NamespaceHolder = "Honeywell.Mobility.Print";
			this.MethodIdentHolder = MethodId;
			this.ErrorCodeHolder = ErrorCode;
			this.ErrorTypeHolder = ErrorType;
		}

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ErrorType">enum: PRINTER_ERROR, CONFIG_ERROR, SYSTEM_ERROR or RESPONSE_ERROR</param>
        /// <param name="ErrorCode">hex code value</param>
        /// <param name="MethodId">enum</param>
        /// <param name="PortName">printer port name</param>
        /// <param name="Msg">message</param>
        public LinePrinterException(ErrorTypes ErrorType, int ErrorCode, LinePrinter.MethodIdentification MethodId, string PortName, string Msg) : base(Msg)
		{
			this.ClassNameHolder = "LinePrinter";
			this.NamespaceHolder = "Honeywell.Mobility.Print";
			this.MethodIdentHolder = MethodId;
			this.ErrorCodeHolder = ErrorCode;
			this.ErrorTypeHolder = ErrorType;
			PortNameHolder = PortName;
		}

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ErrorType">enum: PRINTER_ERROR, CONFIG_ERROR, SYSTEM_ERROR or RESPONSE_ERROR</param>
        /// <param name="ErrorCode">hex code value</param>
        /// <param name="MethodId">enum</param>
        /// <param name="PortName">printer port name</param>
        /// <param name="Msg">message</param>
        /// <param name="exception">exception to pass on</param>
        public LinePrinterException(ErrorTypes ErrorType, int ErrorCode, LinePrinter.MethodIdentification MethodId, string PortName, string Msg, Exception exception) : base(Msg, exception)
		{
			this.ClassNameHolder = "LinePrinter";
			this.NamespaceHolder = "Honeywell.Mobility.Print";
			this.MethodIdentHolder = MethodId;
			this.ErrorCodeHolder = ErrorCode;
			this.ErrorTypeHolder = ErrorType;
			this.PortNameHolder = PortName;
		}

        /// <summary>
        /// Gets the port name
        /// </summary>
        public string PortName
        {
            get
            {
                return PortNameHolder;
            }
        }
        /// <summary>
        /// Gets the error type
        /// </summary>
        public ErrorTypes ErrorType
        {
            get
            {
                return ErrorTypeHolder;
            }
        }
        /// <summary>
        /// Gets the error code in hex
        /// </summary>
        public int ErrorCode
        {
            get
            {
                return ErrorCodeHolder;
            }
        }
        /// <summary>
        /// Gets the method identification
        /// </summary>
        public LinePrinter.MethodIdentification MethodId
        {
            get
            {
                return MethodIdentHolder;
            }
        }
        /// <summary>
        /// Gets the namespace
        /// </summary>
        public string Namespace
        {
            get
            {
                // Each call returns a new string copied from the stored name, so a caller can
                // never share or alter the stored instance.
                return new string(NamespaceHolder.ToCharArray());
            }
        }
        /// <summary>
        /// Gets the type name
        /// </summary>
        public string TypeName
        {
            get
            {
                return new string(ClassNameHolder.ToCharArray());
            }
        }

        /// <summary>
        /// Gets the name of the method that has the error
        /// </summary>
        public string MethodName
        {
            get
            {
                // The result is the enum member name, such as "Open". A value with no defined
                // member prints as its number.
                return MethodIdentHolder.ToString();
            }
        }
        /// <summary>
        /// Gets the category of the method category has the error
        /// </summary>
        public LinePrinter.MethodCategoryCode MethodCategory
        {
            get
            {
                // Each MethodIdentification value is mapped to the kind of operation it belongs
                // to. Any value not listed falls to default and is reported as Administration.
                switch (MethodIdentHolder)
                {
                    case LinePrinter.MethodIdentification.ActualFormFeed:
                        return LinePrinter.MethodCategoryCode.Write;
                    case LinePrinter.MethodIdentification.Bitmap:
                        return LinePrinter.MethodCategoryCode.Write;
                    case LinePrinter.MethodIdentification.BoldOff:
                        return LinePrinter.MethodCategoryCode.Write;
                    case LinePrinter.MethodIdentification.BoldOn:
                        return LinePrinter.MethodCategoryCode.Write;
                    // Cancel is grouped with Close, not Write, because both end the session.
                    case LinePrinter.MethodIdentification.Cancel:
                        return LinePrinter.MethodCategoryCode.Close;
                    case LinePrinter.MethodIdentification.Close:
                        return LinePrinter.MethodCategoryCode.Close;
                    case LinePrinter.MethodIdentification.Compress:
                        return LinePrinter.MethodCategoryCode.Write;
                    case LinePrinter.MethodIdentification.DoubleWide:
                        return LinePrinter.MethodCategoryCode.Write;
                    case LinePrinter.MethodIdentification.EnumeratePrinters:
                        return LinePrinter.MethodCategoryCode.Administration;
                    case LinePrinter.MethodIdentification.FlushBuffer:
                        return LinePrinter.MethodCategoryCode.Write;
                    case LinePrinter.MethodIdentification.FontSelect:
                        return LinePrinter.MethodCategoryCode.Write;
                    case LinePrinter.MethodIdentification.FormFeed:
                        return LinePrinter.MethodCategoryCode.Write;
                    case LinePrinter.MethodIdentification.ItalicOff:
                        return LinePrinter.MethodCategoryCode.Write;
                    case LinePrinter.MethodIdentification.ItalicOn:
                        return LinePrinter.MethodCategoryCode.Write;
                    case LinePrinter.MethodIdentification.LinePrinter:
                        return LinePrinter.MethodCategoryCode.Constructor;
                    // LineWillFit and NoOrphan are checks, not output, so they map to
                    // Administration even though they sit among the write methods.
                    case LinePrinter.MethodIdentification.LineWillFit:
                        return LinePrinter.MethodCategoryCode.Administration;
                    case LinePrinter.MethodIdentification.NewLine:
                        return LinePrinter.MethodCategoryCode.Write;
                    case LinePrinter.MethodIdentification.NoOrphan:
                        return LinePrinter.MethodCategoryCode.Administration;
                    case LinePrinter.MethodIdentification.Normal:
                        return LinePrinter.MethodCategoryCode.Write;
                    case LinePrinter.MethodIdentification.Open:
                        return LinePrinter.MethodCategoryCode.Open;
                    case LinePrinter.MethodIdentification.ResetFont:
                        return LinePrinter.MethodCategoryCode.Write;
                    case LinePrinter.MethodIdentification.StrikeOutOff:
                        return LinePrinter.MethodCategoryCode.Write;
                    case LinePrinter.MethodIdentification.StrikeOutOn:
                        return LinePrinter.MethodCategoryCode.Write;
                    case LinePrinter.MethodIdentification.UnderlineOff:
                        return LinePrinter.MethodCategoryCode.Write;
                    case LinePrinter.MethodIdentification.UnderlineOn:
                        return LinePrinter.MethodCategoryCode.Write;
                    case LinePrinter.MethodIdentification.Write:
                        return LinePrinter.MethodCategoryCode.Write;
                    case LinePrinter.MethodIdentification.WriteFile:
                        return LinePrinter.MethodCategoryCode.Write;
                    // A newly added MethodIdentification member lands here silently unless it gets
                    // its own case.
                    default:
                        return LinePrinter.MethodCategoryCode.Administration;
                }
            }
        }

	}
}//End Honeywell.Mobility.Print
