using System;

namespace Honeywell.Mobility.Print
{
	/// <summary>
	/// Exception raised by the communication engine and the configuration reader; LinePrinter
	/// translates it into a LinePrinterException.
	/// </summary>
	internal class CommunicationEngineException : Exception
	{
		/// <summary>
		/// Enumeration of error types, numbered as LinePrinterException.ErrorTypes
		/// </summary>
		public enum ErrorTypes
		{
			PRINTER_ERROR = 1,		// The printer or its port failed
			CONFIG_ERROR = 2,		// The XML config file or the port specification is bad
			SYSTEM_ERROR = 3,		// Unexpected error
			RESPONSE_ERROR = 4		// No usable response from the printer
		}

		private ErrorTypes ErrorTypeHolder;
		private int ErrorCodeHolder;
		private CommunicationEngine.MethodIdentification MethodIdentHolder;
		private string PortNameHolder;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="ErrorType">enum: PRINTER_ERROR, CONFIG_ERROR, SYSTEM_ERROR or RESPONSE_ERROR</param>
		/// <param name="ErrorCode">hex code value</param>
		/// <param name="MethodId">enum</param>
		/// <param name="PortName">printer port name</param>
		/// <param name="Msg">message</param>
		public CommunicationEngineException(ErrorTypes ErrorType, int ErrorCode, CommunicationEngine.MethodIdentification MethodId, string PortName, string Msg)
			: this(ErrorType, ErrorCode, MethodId, PortName, Msg, null)
		{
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
		public CommunicationEngineException(ErrorTypes ErrorType, int ErrorCode, CommunicationEngine.MethodIdentification MethodId, string PortName, string Msg, Exception exception)
			: base(Msg, exception)
		{
			ErrorTypeHolder = ErrorType;
			ErrorCodeHolder = ErrorCode;
			MethodIdentHolder = MethodId;
			PortNameHolder = PortName;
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
	}//end class CommunicationEngineException
}
