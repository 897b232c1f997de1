using System;

namespace Honeywell.AIDC.CrossPlatform.Print
{
    /// <summary>
    /// Provides progress message on print job for the current Printer.
    /// </summary>
    public sealed class PrintProgressEventArgs
    {
        /// <summary>
        /// Constants for the printer progress update.
        /// </summary>
        public enum MessageTypes
        {
            /// <summary>
            /// Initial state, if no other message is relayed.
            /// </summary>
            NONE = 0,

            /// <summary>
            /// Printer starting a new print job.
            /// </summary>
            STARTDOC = 1,

            /// <summary>
            /// Completion of the previously started print job, and the print data is still in the buffer.
            /// </summary>
            ENDDOC = 2,

            /// <summary>
            /// Printer has successfully finished printing, and no data in the buffer.
            /// </summary>
            FINISHED = 3,

            /// <summary>
            /// Printer has successfully handed over the previous print job to the printer service.
            /// </summary>
            COMPLETE = 4,

            /// <summary>
            /// Printer cancelling the current print job.
            /// </summary>
            CANCEL = 5,
        }

        /// <summary>
        /// Progress message the printer is relaying. Please see MessageTypes for list of possible messages.
        /// </summary>
        public MessageTypes Message { get; internal set; }
    }
}
