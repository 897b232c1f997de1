using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Honeywell.Mobility.DataCollection
  {
    /// <summary>
    /// The native scanner API: one declaration per ITCSCAN_ call, in the form BarcodeReader calls
    /// it. Every call returns 0 on success or the native error code.
    /// </summary>
    internal static class DllImportWrapper
      {
        private const string ITCSCAN = "ITCScan.dll";

        [DllImport(ITCSCAN)]
        internal static extern int ITCSCAN_Open(ref int handle, StringBuilder deviceName, uint bufferSize);

        [DllImport(ITCSCAN)]
        internal static extern int ITCSCAN_Close(int handle);

        /// <summary>
        /// Blocks until the next message; msgPointer identifies a read or a notification, or holds
        /// the error code of an error message.
        /// </summary>
        [DllImport(ITCSCAN)]
        internal static extern int ITCSCAN_GetBarcodeMessage(int handle, ref int eventType, ref int msgPointer);

        [DllImport(ITCSCAN)]
        internal static extern int ITCSCAN_GetScannedDataValues(IntPtr message, byte[] dataBuffer, ref int bytesInBuffer,
                                      ref int dataType, ref int symbologyId, StringBuilder symbologyName,
                                      ref int portId, StringBuilder portName, StringBuilder deviceType);

        [DllImport(ITCSCAN)]
        internal static extern unsafe int ITCSCAN_GetNotificationValues(IntPtr message, int* portId, StringBuilder portName,
                                      StringBuilder deviceType, int* stateId, StringBuilder stateName);

        [DllImport(ITCSCAN)]
        internal static extern int ITCSCAN_SetPostRead(int handle, bool postRead);

        [DllImport(ITCSCAN)]
        internal static extern int ITCSCAN_GetNumPorts(int handle, ref int numberOfPorts);

        [DllImport(ITCSCAN)]
        internal static extern int ITCSCAN_GetFirstPortID(int handle, ref int portId);

        /// <summary>
        /// Moves portId on to the next port; returns 1 when portId was the last one.
        /// </summary>
        [DllImport(ITCSCAN)]
        internal static extern int ITCSCAN_GetNextPortID(int handle, ref int portId);

        [DllImport(ITCSCAN)]
        internal static extern int ITCSCAN_GetPortDetail(int handle, int portId, StringBuilder deviceType,
                                      StringBuilder portName, ref int portState, StringBuilder portStateName);

        [DllImport(ITCSCAN)]
        internal static extern int ITCSCAN_GetPortName(int handle, int portId, StringBuilder portName);

        [DllImport(ITCSCAN)]
        internal static extern int ITCSCAN_GetPortDeviceType(int handle, int portId, StringBuilder deviceType);

        [DllImport(ITCSCAN)]
        internal static extern int ITCSCAN_SetPortDeviceType(int handle, int portId, StringBuilder deviceType);

        [DllImport(ITCSCAN)]
        internal static extern int ITCSCAN_GetPortStateString(int handle, int portId, ref int stateId, StringBuilder portStateName);

        [DllImport(ITCSCAN)]
        internal static extern int ITCSCAN_SetPortState(int handle, int portId, int portState);

        [DllImport(ITCSCAN)]
        internal static extern int ITCSCAN_SetConfigInfo(int handle, byte[] command, int commandSize);

        /// <summary>
        /// retBufferSize gives the size of retBuffer and comes back as the size of the answer.
        /// </summary>
        [DllImport(ITCSCAN)]
        internal static extern int ITCSCAN_GetConfigInfo(int handle, byte[] command, int commandSize, byte[] retBuffer, ref int retBufferSize);

        [DllImport(ITCSCAN)]
        internal static extern int ITCSCAN_ControlCommandSettings(int handle, byte[] command, int commandSize);

        [DllImport(ITCSCAN)]
        internal static extern int ITCSCAN_StatusReadCommand(int handle, byte[] command, int commandSize, byte[] retBuffer, ref int retBufferSize);
     }
  }
