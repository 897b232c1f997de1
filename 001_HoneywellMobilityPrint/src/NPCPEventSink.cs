using System;

namespace NPCPPrint
{
	/// <summary>
	/// Sink of the warnings that the NPCP port driver reports. The NPCP driver is not available
	/// on these machines, so nothing raises NPCPWarningEvent here.
	/// </summary>
	public class NPCPEventSink
	{
		/// <summary>
		/// Used when the NPCP driver reports a warning
		/// </summary>
		public delegate void NPCPWarningHandler(object source, NPCPWarningArgs e);

		/// <summary>
		/// Raised with each warning of the NPCP driver.
		/// </summary>
		public static event NPCPWarningHandler NPCPWarningEvent;

		/// <summary>
		/// The event args of NPCPWarningEvent: the NPCP error number.
		/// </summary>
		public class NPCPWarningArgs : EventArgs
		{
			public int WarningCode;
		}//end class NPCPWarningArgs
	}//end class NPCPEventSink
}
