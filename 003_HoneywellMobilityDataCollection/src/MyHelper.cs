using System;

namespace Honeywell.Mobility.DataCollection
  {
    /// <summary>
    /// The result of the reader's last native call or check, kept for the application to read.
    /// </summary>
    public static class MyHelper
      {
        /// <summary>
        /// 0 or the native error code of the last call; the readers' own checks put negative
        /// codes here (-20 buffer too small, -21 reader not open, -22 fewer ports, -23 more ports,
        /// -100 a reader already open).
        /// </summary>
        public static int BCResult;

        /// <summary>
        /// The code BCResult takes when TestValues finds a value out of its range.
        /// </summary>
        public const int E_INVALIDARG = unchecked((int)0x80070057);

        /// <summary>
        /// Records E_INVALIDARG in BCResult when value lies outside min to max; the caller goes on.
        /// </summary>
        /// <param name="name">the method that checks the value</param>
        public static void TestValues(int value, int min, int max, string name)
          {
            if (value < min || value > max)
              {
                BCResult = E_INVALIDARG;
                System.Diagnostics.Trace.WriteLine(name + ": " + value + " is outside " + min + " to " + max);
              }
          }
      }
  }
