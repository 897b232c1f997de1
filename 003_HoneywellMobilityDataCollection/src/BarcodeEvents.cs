/*
 * Wraps a native scanner library as a component. BarcodeInit opens a handle, sizes PortInfoArray
 * and starts a background worker. The worker blocks in ITCSCAN_GetBarcodeMessage and routes each
 * message by type to a read, notification or error sender. Each sender builds an args object into
 * a shared field, then runs the matching raise method on the thread of bcrFormsCtrl through a
 * synchronous Invoke; that raise method fires the event and clears the field. Properties, port
 * methods and the static config helpers call the native library with the same handle and report
 * status through MyHelper.BCResult. Dispose closes the handle, waits briefly for the worker and
 * releases the instance count taken by a successful open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;

namespace Honeywell.Mobility.DataCollection
  {
    // declare event arguments
    public class BarcodeReadEventArgs : EventArgs
      {
        /// <summary>
        /// Holds its own copy of exactly BytesInBuffer bytes, independent of the caller's buffer,
        /// which is sized to the whole receive buffer; with a count of zero or less it stays null.
        /// </summary>
        public byte[]  DataBuffer;
        public int BytesInBuffer;
        public int  SymbologyId;
        public string SymbologyName;
        public int DataType;
        public string StrBarcodeData;
        public int PortId;
        public string PortName;
        public string PortDeviceType;

        public BarcodeReadEventArgs( byte[] inpDataBuffer, int inpBytesInBuffer, string inpStrBarcodeData,
                                     int inpDataType, int inpSymbologyId, string strSymbologyName, 
                                     int inpPortId, string strPortName, string strPortDeviceType )
         {
           StrBarcodeData = inpStrBarcodeData;
           BytesInBuffer =inpBytesInBuffer;
           SymbologyId = inpSymbologyId;
           SymbologyName = strSymbologyName;
           DataType = inpDataType;
           PortId = inpPortId;
           PortName = strPortName;
           PortDeviceType = strPortDeviceType;
          
            // The source array is usually longer than the data because SendScanGetData sizes it to
            // BCDataBufferSize, so only the first inpBytesInBuffer bytes are copied. A zero or
            // negative count leaves DataBuffer null while StrBarcodeData is still set.
            if (inpBytesInBuffer > 0)
              {
                DataBuffer = new byte[inpBytesInBuffer];
                Array.Copy(inpDataBuffer, 0, DataBuffer, 0, BytesInBuffer ); 
            }
         }
     }
        
    /// <summary>
    /// Carries one port's state change with the same fields as PortInfo, filled from the native
    /// notification in SendScanNotificationData.
    /// </summary>
    public class ScannerNotifyEventArgs : EventArgs
     {  
       public int PortId;
       public string PortName;
       public string PortDeviceType;
       public int PortStateId;
       public string PortStateName;

       public ScannerNotifyEventArgs(int inpPortId, string inpPortName, 
          string inpDeviceType, int inpPortStateId, string inpPortStateName)
         {
           PortId = inpPortId;
           PortName = inpPortName;
           PortDeviceType = inpDeviceType;
           PortStateId = inpPortStateId;
           PortStateName = inpPortStateName; 
         }
      }

    /// <summary>
    /// Built by SendScanError, where ErrorValue is an error code rather than a native pointer and
    /// ErrorMessage embeds that code in hex.
    /// </summary>
    public  class BarcodeReadErrorEventArgs : EventArgs
              {
                public int ErrorValue;
                public string ErrorMessage;
                public BarcodeReadErrorEventArgs(int errValue ,string errMessage )
                  {
                    ErrorValue = errValue; 
                    ErrorMessage = errMessage; 
                  }
              }

    /// <summary>
    /// numberOfBarcodeInstance is static and shared by all instances, and BarcodeInit flags any
    /// open beyond the first.
    /// </summary>
    [ToolboxBitmap(typeof(BarcodeReader), "Honeywell.Mobility.DataCollection.BarcodeReader.bmp")] 
    public class BarcodeReader : System.ComponentModel.Component, IDisposable
      {
        // message type values for received messages
        internal const string INTERNAL = "Internal";
        internal const string EXTERNAL = "External";
        /// <summary>
        /// ALL is the device name the parameterless constructor opens.
        /// </summary>
        internal const string     ALL  =  "All";
        /// <summary>
        /// Native calls return 0 on success; the status checks in BarcodeInit, the worker loop and
        /// the port getters compare against this value.
        /// </summary>
        private const int SUCCESS  = 0;  // For success

        ///////////////////////////////////////////////////////////////
        //  message constants names must match the native c++ dll     // 
        //  should be one of those as below                           // 
        //  MSG_BARCODEDATA_READ                                      //
        //  MSG_BARCODEDATA_ERROR                                     //
        //  MSG_SCANNER_NOTIFY                                        //
        //                                                            //
        //  DONOT change these values since this to inform            //  
        //  type of event that occured in the native library          //
        ///////////////////////////////////////////////////////////////
        internal const uint MSG_BARCODEDATA_READ	= 1;
        /// <summary>
        /// Each MSG_ value is a case in the switch in GetBarcodeData; an event type not listed here
        /// is skipped and the loop goes on.
        /// </summary>
        internal const uint MSG_BARCODEDATA_ERROR	= 2;
        internal const uint MSG_SCANNER_NOTIFY	=3;
    

        /// <summary>
        /// Filled per port by GetPortInfo; BarcodeInit only allocates PortInfoArray and does not
        /// fill it.
        /// </summary>
        public  struct PortInfo
           {
             public int PortId;
             public string PortName; 
             public string PortDeviceType;
             public int PortStateId;
             public string PortStateName;
           }

        /// <summary>
        /// Values 1 to 3 are the only ones SetPortState accepts without a TestValues report.
        /// </summary>
        public enum PortState
              {
                Disabled = 1, 
                Enabled  = 2, 
                Inoperative = 3,
              }

#region Declared Events
    
      private BarcodeReadEventHandler barcodeReadHandler;
      [Category("Behavior"), 
     Description("An event for notifying applications that a bar code has been read. Set the PostRead property to true when use this event.")
     ]
      public event BarcodeReadEventHandler BarcodeRead
    	      {
                	  // The accessors are Synchronized, which locks on this instance, so
                	  // concurrent adds and removes cannot lose a handler; Combine and Remove
                	  // return new delegates instead of changing the old one.
                	  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]		
                	  add
                	  {
                	    this.barcodeReadHandler = (BarcodeReadEventHandler)Delegate.Combine(this.barcodeReadHandler , value);
                	  }
                	  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]		
                	  remove
                	  {
                	    this.barcodeReadHandler = (BarcodeReadEventHandler)Delegate.Remove(this.barcodeReadHandler , value);
                	  }
              }

       /// <summary>
       /// Same pattern as BarcodeRead: a private delegate field with instance-locked add and
       /// remove.
       /// </summary>
       private ScannerNotifyEventHandler scannerNotifyHandler;
      [Description("An event that passes information about scanner events to the application as device state changed."), 
     Category("Behavior")
     ]
      public event ScannerNotifyEventHandler ScannerNotify
    	      {
                	  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]		
                	  add
                	  {
                	    this.scannerNotifyHandler = (ScannerNotifyEventHandler)Delegate.Combine(this.scannerNotifyHandler , value);
                	  }
                	  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]		
                	  remove
                	  {
                	    this.scannerNotifyHandler = (ScannerNotifyEventHandler)Delegate.Remove(this.scannerNotifyHandler , value);
                	  }
              }

            private BarcodeReadErrorEventHandler barcodeReadErrorHandler;
            [Category("Behavior"), 
             Description("An event for notifying applications that an error has occurred.")
            ]
            public event BarcodeReadErrorEventHandler BarcodeReadError
                       {
                 	       [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]		
                 	       add
                 	       {
                 	         this.barcodeReadErrorHandler = (BarcodeReadErrorEventHandler)Delegate.Combine(this.barcodeReadErrorHandler , value);
                 	       }
                 	       [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]		
                 	       remove
                 	       {
                 	         this.barcodeReadErrorHandler = (BarcodeReadErrorEventHandler)Delegate.Remove(this.barcodeReadErrorHandler , value);
                 	       }
                       } 
#endregion
            
            /// <summary>
            /// Both are created in BarcodeInit only after a successful open, so they stay null when
            /// the open fails or in design mode, and Dispose sets them back to null.
            /// </summary>
            public CSymbology  Symbology;
            public CSymbologyOptions SymbologyOptions; 
            /// <summary>
            /// Null if the open failed or the native port count was zero; otherwise sized to that
            /// count but left unfilled.
            /// </summary>
            public PortInfo[] PortInfoArray;
            /// <summary>
            /// Set once this instance has been disposed.
            /// </summary>
            private bool barCalledDispose;
            private String CurrentScanName;
            /// <summary>
            /// Native handle written by ITCSCAN_Open. Zero means closed, which is also an exit
            /// condition of the worker loop.
            /// </summary>
            private int bcrInstanceHandle;
            private Thread BarcodeWorkerThread;
            private System.Windows.Forms.Control bcrFormsCtrl;
            /// <summary>
            /// True only after ITCSCAN_Open succeeded; it gates the Join and the instance count
            /// decrement in Dispose.
            /// </summary>
            private bool SuccessOpen;        
            /// <summary>
            /// Static, so it counts open readers across all instances; BarcodeInit flags -100 when
            /// it is already above zero.
            /// </summary>
            private static int numberOfBarcodeInstance;
            /// <summary>
            /// Default receive buffer of 2048 bytes. BarcodeInit replaces it with the size passed
            /// in, and SendScanGetData allocates this many bytes for every read.
            /// </summary>
            private uint BCDataBufferSize = 2048;
            /// <summary>
            /// Static and rewritten by every constructor, so it reflects the latest construction;
            /// the PostRead and ScannerEnable accessors use it to skip native calls.
            /// </summary>
            internal static bool NETFF_DESIGNTIME;

            /// <summary>
            /// These three fields hand an event's arguments from the worker thread to the raise
            /// method run by Invoke, which receives no data of its own; each raise method clears
            /// its field afterwards.
            /// </summary>
            private BarcodeReadEventArgs bcArgs;
            private ScannerNotifyEventArgs notifyArgs;
            private BarcodeReadErrorEventArgs bcErrArgs;
            private bool FFInDesignMode
              {
               get
               {
                 // Queries the process name on every access and is true only inside a host process
                 // named devenv.
                 return(System.Diagnostics.Process.GetCurrentProcess().ProcessName =="devenv");
               }
              }

        public BarcodeReader()
           {
             // A hidden visible control is created and CreateControl is called so that Invoke
             // later has a window to marshal events onto the constructing thread.
             bcrFormsCtrl = new System.Windows.Forms.Control();
             bcrFormsCtrl.Enabled = true;
             bcrFormsCtrl.Visible = true;
             bcrFormsCtrl.CreateControl();
             // In design mode no native handle is opened, no worker starts and the public fields
             // stay null.
             NETFF_DESIGNTIME = FFInDesignMode;
             if(NETFF_DESIGNTIME == false)
               {
                BarcodeInit(ALL, BCDataBufferSize);
               }
         }
            
       /// <summary>
       /// Same as the parameterless constructor but opens the named device with the default
       /// 2048-byte buffer.
       /// </summary>
       public BarcodeReader(String deviceName)
           {
             bcrFormsCtrl = new System.Windows.Forms.Control();
             bcrFormsCtrl.Enabled = true;
             bcrFormsCtrl.Visible = true;
             bcrFormsCtrl.CreateControl();
             NETFF_DESIGNTIME = FFInDesignMode;
             if(NETFF_DESIGNTIME == false)
               { BarcodeInit(deviceName, BCDataBufferSize); }
         }
       
       public BarcodeReader(String deviceName, uint buffSize)
           {
             bcrFormsCtrl = new System.Windows.Forms.Control();
             bcrFormsCtrl.Enabled = true;
             bcrFormsCtrl.Visible = true;
             bcrFormsCtrl.CreateControl();
             NETFF_DESIGNTIME = FFInDesignMode;
             if(NETFF_DESIGNTIME == false)
               { BarcodeInit(deviceName, buffSize); }
         }

         /// <summary>
         /// When thisCtrl is given, events are raised on that control's thread instead of on a
         /// private hidden control.
         /// </summary>
         public BarcodeReader(System.Windows.Forms.Control  thisCtrl, String deviceName,  uint buffSize)
           {
             if(thisCtrl == null)
               {
                 bcrFormsCtrl = new System.Windows.Forms.Control();
                 bcrFormsCtrl.Enabled = true;
                 bcrFormsCtrl.Visible = true;
                 bcrFormsCtrl.CreateControl();
               }
             else
               { bcrFormsCtrl = thisCtrl; }
              
             // A null device name is flagged with its own BCResult code; StringBuilder turns a
             // null name into an empty string in BarcodeInit.
             if(deviceName == null)
               { 
                 MyHelper.BCResult = -1051852800;
               }
             NETFF_DESIGNTIME = FFInDesignMode;
             if(NETFF_DESIGNTIME == false)
                { BarcodeInit(deviceName, buffSize); }
         }

        private void BarcodeInit(String inputDeviceName, uint inputbufferSize)
         {
          // The two guards report a second concurrent reader as -100 and a buffer under 130 bytes
          // as -20 through MyHelper.BCResult.
          if(numberOfBarcodeInstance>0)
           { 
             MyHelper.BCResult = -100;
           }

          if(inputbufferSize < 130)
           { 
             MyHelper.BCResult = -20;
           }


          int rslt = -1;
          barCalledDispose = false;
          
          CurrentScanName = inputDeviceName;
          
          System.Text.StringBuilder strBuilder = new System.Text.StringBuilder(CurrentScanName);
          BCDataBufferSize = inputbufferSize;
          // On success the native side writes the new handle into bcrInstanceHandle through the
          // ref.
          rslt = DllImportWrapper.ITCSCAN_Open(ref bcrInstanceHandle, strBuilder, BCDataBufferSize);
          
          if(rslt == SUCCESS)
            {
              numberOfBarcodeInstance++;
              SuccessOpen = true;
              // NumgerOfPort queries the port count with the freshly opened handle and also writes
              // BCResult.
              int numberOfPorts =  NumgerOfPort;
              if(numberOfPorts > 0)
               { PortInfoArray = new PortInfo[numberOfPorts]; }

              // Created only after the open succeeds, since both take the new handle.
              Symbology = new CSymbology(bcrInstanceHandle);
              SymbologyOptions = new CSymbologyOptions(bcrInstanceHandle);
 
              // A background thread does not keep the process alive, so a reader that is never
              // disposed does not block exit.
              BarcodeWorkerThread  = new Thread(new ThreadStart(GetBarcodeData));
              BarcodeWorkerThread.IsBackground = true;
              BarcodeWorkerThread.Start();
            }
          else
              MyHelper.BCResult = rslt;
         }             
           
          /// <summary>
          /// The order is: set the flag, close the native handle in Dispose(true), wait for the
          /// worker, then clear fields and the instance count. A second call skips the close, the
          /// join and the count change, because the handle is already zero and SuccessOpen is
          /// false.
          /// </summary>
          public void Dispose()
            {
              barCalledDispose = true;
              Dispose(true);
              try
               {
                if(SuccessOpen == true)
                 {
                  // During this wait the handle is still nonzero, so the worker ends only if its
                  // pending ITCSCAN_GetBarcodeMessage returns a failure. Join gives up after 1000
                  // ms, and a timeout is not treated as an error.
                  BarcodeWorkerThread.Join(1000);
                 }
              }
              catch(System.Exception)
                {
                }
              Symbology = null;
              SymbologyOptions = null;
              CurrentScanName = null;
              // A zero handle ends the worker loop at its next check and makes later Dispose(true)
              // calls skip ITCSCAN_Close.
              bcrInstanceHandle = 0;
              // Only a reader that opened was counted, and only its first Dispose takes it off.
              if(SuccessOpen == true)
               { numberOfBarcodeInstance--; SuccessOpen = false; }
              // Once the control reference is gone, a later read or notification is raised
              // directly on the worker thread.
              if(bcrFormsCtrl != null)
               { bcrFormsCtrl = null; }
              GC.SuppressFinalize(this);
            }
        
            /// <summary>
            /// Closes the native handle only for an explicit dispose; exceptions from
            /// Component.Dispose are swallowed.
            /// </summary>
            protected override void Dispose(bool disposing)
            {	
                if (disposing)
                {
                  if(bcrInstanceHandle != 0)
                    DllImportWrapper.ITCSCAN_Close(bcrInstanceHandle);
                }
                 try
                 {
                  base.Dispose(disposing);
                 }
                 catch(System.Exception)
                  {
                  }
             }

            // Use C# destructor syntax for finalization code.
      // This destructor will run only if the Dispose method 
    // does not get called.
  ~BarcodeReader()
      {
      // Runs the full Dispose only if the application did not already call it.
      if(barCalledDispose == false)
          Dispose();
       }

      ////////////////////////////////////////////////////////////////////
      //   This function is executed as a thread and it gets events that
      //   are given by the native CPP library.  Then it takes the message 
      //   and sends it to the appropriate funtion that will send this to 
      //   the application 
      ///////////////////////////////////////////////////////////////////
      private void GetBarcodeData()
        {
           // MsgPointer is an int, so the native message reference is widened to IntPtr when
           // passed to a sender.
           int eventType = 0;
           int MsgPointer = 0;
	         int retVal =0;
	      	      
	      // Runs until a native call fails or the handle is zero. The loop returns at the first
	      // failure without dispatching, and unknown event types fall through the switch.
	      while((retVal == SUCCESS)&&(bcrInstanceHandle != 0))
	         {
	              // call blocks until a barcode data is available
	              retVal = DllImportWrapper.ITCSCAN_GetBarcodeMessage(bcrInstanceHandle, ref eventType, ref MsgPointer);
	      
	              if (retVal != SUCCESS)
	                 return;
	              switch(eventType)
	               {
	                  // Each case hands the message reference to a sender that extracts the values
	                  // and raises the event.
	                  case (int) MSG_BARCODEDATA_READ: 
                                           SendScanGetData((IntPtr) MsgPointer);
	                                        break;
	                   case (int)  MSG_SCANNER_NOTIFY: 
                                              SendScanNotificationData((IntPtr)MsgPointer);
	                                           break;
	                   case (int)  MSG_BARCODEDATA_ERROR: 
                                              SendScanError((IntPtr) MsgPointer);
	                                        break;
	               }//EO Case
	         }//EO While
	  }//EO Private void
      
   /// <summary>
   /// The message is decoded only when a BarcodeRead handler exists; otherwise the read is dropped
   /// without calling the native extractor.
   /// </summary>
   private void SendScanGetData(IntPtr objBarcode)
      {
          // A fresh buffer of BCDataBufferSize bytes is used for each read, and the event args
          // take their own trimmed copy.
          byte[]  DataBuffer = new byte[BCDataBufferSize];
          int nBytesinBuffer = 0,nDataType=0,nSymbologyID=0;
          int  portId = 0 ;
             
        if( barcodeReadHandler != null )
          {
			   try
			     {
              // Capacities of 300, 200 and 200 bound the symbology name, port name and device type
              // the native side can return.
              System.Text.StringBuilder SymbologyName = new System.Text.StringBuilder(300);
              int portbuffer = 200;
              System.Text.StringBuilder PortName = new System.Text.StringBuilder(portbuffer);
              int devbuffer = 200;
              System.Text.StringBuilder pDeviceType = new System.Text.StringBuilder(devbuffer) ;
              
	         DllImportWrapper.ITCSCAN_GetScannedDataValues(objBarcode, DataBuffer, ref nBytesinBuffer,
	    	                                      ref nDataType, ref nSymbologyID, SymbologyName, 
	    	                                      ref portId, PortName, pDeviceType);
                     
			         // An empty read raises nothing.
			         if(nBytesinBuffer > 0)
			            {     
			                // Bytes are decoded as ASCII, so any byte above 0x7F appears as '?' in
			                // StrBarcodeData while DataBuffer keeps the raw value; for example,
			                // bytes 0x41 0xC3 give "A?".
			                string strData= System.Text.Encoding.ASCII.GetString(DataBuffer ,0,nBytesinBuffer);
			                bcArgs = new BarcodeReadEventArgs(DataBuffer, nBytesinBuffer, strData, 
			                                                 nDataType,nSymbologyID,SymbologyName.ToString(),portId,
			                                                  PortName.ToString(),pDeviceType.ToString());
		               
                     ///////////////////////////////////////
                     // if bcrFormContrl == null    then it is not a winform applications
                     //
                     //////////////////////////////////////
			               if(bcrFormsCtrl == null)
			                 {
			                    // The constructors always assign bcrFormsCtrl, so this direct call
			                    // on the worker thread happens only after Dispose has cleared it.
			                    BarcodeReadEvent(this, bcArgs);
			                 }
			               else
			                 {   
			                   try
			                    {
			                      // Invoke is synchronous: the worker waits until BarcodeReadEvent
			                      // has run on the control's thread and cleared bcArgs, so the
			                      // next read cannot overwrite bcArgs first. Exceptions thrown by
			                      // the handler come back through Invoke and are swallowed here.
			                      bcrFormsCtrl.Invoke(new System.EventHandler(BarcodeReadEvent));
			                    }
			                  catch(System.Exception)
			                    {
			                    }
			                }
		    		 
			       }//EO bytes in buffer
			     }
			     catch(System.Exception ex1)
                  {
                    // A read that cannot be decoded reaches the application as a read error.
                    SendScanError((IntPtr) ex1.HResult);
                  }
            
			    }//eo If
       }//EO Void


    /// <summary>
    /// Runs on the control's thread through Invoke. Its own parameters are ignored: the data comes
    /// from bcArgs, which it clears once the handler returns.
    /// </summary>
    private void BarcodeReadEvent(object mySender, EventArgs myArgs)
      {
        // The check is repeated because a handler can be removed between the worker's check and
        // this call.
        if(barcodeReadHandler != null)
          {
         barcodeReadHandler(this, bcArgs);
     }
        bcArgs = null;
      }
    
    /////////////////////////////////
    // 
    //  Scanner Notification functionality
    //
    //////////////////////////////////

    private unsafe void SendScanNotificationData(IntPtr  ptrNotify)
     {
       // The native call writes through pointers to these locals, which is why the method is
       // unsafe; each of the three builders gives 100 characters of room.
       int pPortID = 0;
       int pStateID = 0;

       System.Text.StringBuilder pPortName =new System.Text.StringBuilder(100);
       System.Text.StringBuilder pDeviceType =new System.Text.StringBuilder(100);
       System.Text.StringBuilder pStateStr =new System.Text.StringBuilder(100);
       DllImportWrapper.ITCSCAN_GetNotificationValues(ptrNotify, 
                                             &pPortID, pPortName, pDeviceType, &pStateID, pStateStr);
       // Values are fetched even when nobody listens, and a notification with a port ID of zero or
       // less raises nothing.
       if(scannerNotifyHandler != null)
         {
           try
            {
              if(pPortID > 0)
               {
                 notifyArgs = new ScannerNotifyEventArgs(pPortID, pPortName.ToString(), 
                 pDeviceType.ToString(), pStateID, pStateStr.ToString());

		               if(bcrFormsCtrl == null)
			             {
			                ScannerNotifyEvent(this, notifyArgs);
			             }
		               else
			             {   
			               try
			                {
			                  // This call is synchronous like the read path, so notifyArgs is
			                  // cleared before the worker takes the next message.
			                  bcrFormsCtrl.Invoke(new System.EventHandler(ScannerNotifyEvent));
			                }
			              catch(System.Exception)
			                {
			                }
			             }
               }
             }
           catch(System.Exception)
                  {
                  }
         }
     }// EO void SendScanNotificationData

   /// <summary>
   /// Invoke target for notifications; it raises with notifyArgs and then clears it.
   /// </summary>
   private void ScannerNotifyEvent(object mySender,  EventArgs myArgs)
   {
    if(scannerNotifyHandler != null)
      {
       scannerNotifyHandler(this, notifyArgs);
      }
    notifyArgs = null;
   }

   /// <summary>
   /// ReadDataPtr holds an error code, not an address: the worker passes the native message value
   /// and SendScanGetData passes an exception HResult, both cast to IntPtr.
   /// </summary>
   private void SendScanError(IntPtr ReadDataPtr)
     {
       if(barcodeReadErrorHandler != null)
        {
        // If bcErrArgs is still set from an error not yet raised, those arguments are reused and
        // the new code does not reach the handler.
        if(bcErrArgs == null)
         {
          string errorMsg="";
          int pError = 0;
          pError= (int) ReadDataPtr;
          // One code gets a buffer-size message and every other code a generic one. ToString("X")
          // prints the 32-bit pattern, so -1 shows as FFFFFFFF.
          if(pError == -1056702437)
           {
            errorMsg = "Can't process request, insufficient response buffer size. COM Error = "+pError.ToString("X");
           }
          else
           {
             errorMsg = "Barcode read error. COM Error = "+pError.ToString("X");
           }
              bcErrArgs = new BarcodeReadErrorEventArgs(pError, errorMsg);
          }
           try
            {
              // Errors are raised only through Invoke. When bcrFormsCtrl is null after Dispose,
              // the resulting exception is caught and no error event is raised.
              bcrFormsCtrl.Invoke(new System.EventHandler(BarcodeReadErrorEventInfo));
            }
           catch(System.ArgumentException)
             {
             }
               catch(System.Exception)
               {
               }
              }
     }

    /// <summary>
    /// Invoke target for errors; it raises with bcErrArgs and clears it so the next SendScanError
    /// builds fresh arguments.
    /// </summary>
    private void BarcodeReadErrorEventInfo(object mySender, EventArgs myArgs)
      {
        if(barcodeReadErrorHandler != null)
         {
           barcodeReadErrorHandler(this,bcErrArgs);
        }
        
       bcErrArgs = null;
      }

     /////////////////////////////////
     // 
     //  Barcode properties
     //
     //////////////////////////////////
        
      [Category("Behavior"),
     Description("Sets true for sending the BarcodeRead event after each successful read.")
     ]
              public bool PostRead
              {
                get
                {
                 // Returns the cached value; it is never read back from the device.
                 return postReadStatus;
                }//EO Get
                set
                {
                     // At design time only the cached value changes.
                     if(NETFF_DESIGNTIME == true)
                       {
                         postReadStatus = value;
                         return;
                       }

              // A reader that failed to open or was disposed is flagged with -21 before the native
              // call.
              if((SuccessOpen == false)||(barCalledDispose == true))
                { 
                  MyHelper.BCResult = -21;
                }

                  // The cache is updated after the native call, whatever status that call
                  // returned.
                  DllImportWrapper.ITCSCAN_SetPostRead(bcrInstanceHandle, value);
                   postReadStatus = value;
                }
             }

        private bool postReadStatus;
        /// <summary>
        /// The getter overwrites this cache from the device outside design mode; the setter touches
        /// it only at design time.
        /// </summary>
        private bool scannerEanbleStatus;
      [Category("Behavior"), 
     Description("Enables or disables the scanner port.")
     ]
        public bool ScannerEnable
          {
            get
             {
               if(NETFF_DESIGNTIME == true)
                 {
                   return  scannerEanbleStatus;
                 }

              if((SuccessOpen == false)||(barCalledDispose == true))
                { 
                  MyHelper.BCResult = -21;
                }
               
               // The value defaults to false, so any reply byte other than 1 reports the scanner
               // as disabled.
               scannerEanbleStatus =  false;
               int scanEnable = 0;
               // Group 112, function 65 is the same pair the setter writes; ReadConfigInfo takes
               // the value from the third byte of the reply.
               ReadConfigInfo(bcrInstanceHandle, 112,
                  65, ref scanEnable);
              
               if(scanEnable == 1)
                   scannerEanbleStatus = true;

               return scannerEanbleStatus;
            }
           set
            {
                if(NETFF_DESIGNTIME == true)
                     {
                       scannerEanbleStatus = value;
                       return;
                     }

              if((SuccessOpen == false)||(barCalledDispose == true))
                { 
                  MyHelper.BCResult = -21;
                }

               // The bool is sent as a single byte, 1 or 0.
               byte retval;
               if(value == true)
                 retval = 1;
               else
                 retval = 0;
               
               WriteConfigInfo(bcrInstanceHandle, 112,
                  65, retval);
            }
         }


        /// <summary>
        /// Fills the caller's array, walking ports with GetFirstPortID and then GetNextPortID. The
        /// array must hold at least the native port count. A larger count sets BCResult to -23
        /// and fills nothing.
        /// </summary>
        public void GetPortInfo(PortInfo[] myPortInfo)
         {
            // firstPortID doubles as the cursor: the first port's ID is fetched once, and each
            // GetNextPortID call advances it in place for the next pass.
            int peekValue = -1;
            int firstPortID=-1;
            int portState=-1;
            int numberOfPorts = -1;

          System.Text.StringBuilder tcode = new System.Text.StringBuilder(250);
          System.Text.StringBuilder portName = new System.Text.StringBuilder(250);
          System.Text.StringBuilder portStateString = new System.Text.StringBuilder(250);
	         
          MyHelper.BCResult = DllImportWrapper.ITCSCAN_GetNumPorts(bcrInstanceHandle, ref numberOfPorts );
	    // If the native count is never written, it stays -1, the check passes and the loop runs
	    // zero times.
	    if( numberOfPorts > myPortInfo.Length)
           {   MyHelper.BCResult = -23; return; }
	         
          for(int loopc=0; loopc< numberOfPorts; loopc++)
            {   
	             if(loopc == 0)
              MyHelper.BCResult = 
               DllImportWrapper.ITCSCAN_GetFirstPortID(bcrInstanceHandle, ref firstPortID );

     	    // The three builders are reused across passes, and their text is copied into the array
     	    // right after each call.
     	    MyHelper.BCResult = DllImportWrapper.ITCSCAN_GetPortDetail(bcrInstanceHandle, firstPortID, 
                                                                  tcode , portName, ref portState, 
		                                                              portStateString);

              myPortInfo[loopc].PortId = firstPortID;
              myPortInfo[loopc].PortName = portName.ToString();
              myPortInfo[loopc].PortDeviceType = tcode.ToString();
              myPortInfo[loopc].PortStateId = portState;
              myPortInfo[loopc].PortStateName = portStateString.ToString();

              peekValue = DllImportWrapper.ITCSCAN_GetNextPortID(bcrInstanceHandle, ref firstPortID );
             // A return of 1 from GetNextPortID before the last counted port is flagged as -22;
             // after the last port it is ignored.
             if(((peekValue == 1)) && (loopc < (numberOfPorts-1)))
                 { 
                   MyHelper.BCResult = -22;
                 }
	         }
	  }

         public int SetPortState(int portID, int portState) 
		 { 
             // States outside 1 to 3 are reported through TestValues, and the native call is
             // still made.
             if(portState > 3 || portState < 1)
              {
                 MyHelper.TestValues(portState, 1, 3, "SetPortState");
	    }
	    // The native status is both recorded in BCResult and returned.
	    int errno = DllImportWrapper.ITCSCAN_SetPortState(bcrInstanceHandle, portID, portState );
	    MyHelper.BCResult = errno;
	    return errno; 
	  }

        /// <summary>
        /// portState is written only on success. On failure the caller's string stays as it was,
        /// and the status is recorded and returned.
        /// </summary>
        public int GetPortState( int portID, ref int stateID, ref string portState ) 
		  {
	    int result =0; 
           System.Text.StringBuilder PortState = new System.Text.StringBuilder(255);
	    result = DllImportWrapper.ITCSCAN_GetPortStateString(bcrInstanceHandle, portID, ref stateID, PortState);
            
	    if(result == SUCCESS)
		 {
	     	   portState = PortState.ToString();
	      }
	     else
	      {   MyHelper.BCResult = result; }

	     return result; 
      }

    
         /// <summary>
         /// This function returns the BarcodeHandle of the barcode instance
         /// </summary>
         [Browsable(false)]
         public int CurrentBCHandle
            {
              // Zero when the reader did not open, and after Dispose.
              get { return bcrInstanceHandle; } 
            }
         
        /// <summary>
        /// This function returns the number of physical ports which is Dx specific.
        /// </summary>
        [Browsable(false)]
         public int NumgerOfPort
            {
              // Queries the device on every read and writes BCResult; rcount stays 0 if the native
              // call does not set it.
              get 
               { 
                 int rcount=0; 
                 MyHelper.BCResult  = 
                        DllImportWrapper.ITCSCAN_GetNumPorts(bcrInstanceHandle, ref rcount); 
                 return rcount; 
               }
            }

         /// <summary>
         /// it returns the first port ID enumerated on the device.
         /// </summary>
         public int GetFirstPortID(ref int portID)
           {
             // Returns the native status; the ID comes back through portID and can seed
             // GetNextPortID.
             return DllImportWrapper.ITCSCAN_GetFirstPortID(bcrInstanceHandle, ref portID);
           }

           /// <summary>
           /// it returns the next port by using the port ID after by obtaining the first port
           /// </summary>
          public int GetNextPortID(ref int portID)
             {
               // Advances portID in place; GetPortInfo treats a return of 1 before the last port
               // as an error.
               return DllImportWrapper.ITCSCAN_GetNextPortID(bcrInstanceHandle, ref portID);
             }

          /// <summary>
          /// This function gets the device type name of the port.
          /// </summary>
         public int GetPortDeviceType(int PortID, ref string DeviceType)
             {
               // DeviceType changes only on success, with room for 255 characters.
               int retrslt = 0;
               System.Text.StringBuilder dType=new System.Text.StringBuilder(255);
               retrslt = DllImportWrapper.ITCSCAN_GetPortDeviceType(bcrInstanceHandle, PortID, dType);
                
               if(retrslt == SUCCESS)
                  {
                      DeviceType = dType.ToString();
                  }
               return retrslt;
             }
         /// <summary>
        /// This function gets the port name for the ID.
        /// </summary>
           public int GetPortName(int PortID, ref string PortName)
             {
               // PortName changes only on success, with room for 255 characters.
               int retrslt = 0;
               System.Text.StringBuilder pName =new System.Text.StringBuilder(255);
               retrslt = DllImportWrapper.ITCSCAN_GetPortName(bcrInstanceHandle,PortID, pName);
               if(retrslt == SUCCESS)
                 PortName = pName.ToString();
               return retrslt;
             }

         /// <summary>
         /// This function sets the port device type.
         /// </summary>
         public int SetPortDeviceType(int PortID, string DeviceType)
           {
             int errno=0;
           
             // The builder is filled from DeviceType, so a null value sends an empty string.
             System.Text.StringBuilder dType = new  System.Text.StringBuilder(DeviceType);
             
             errno = DllImportWrapper.ITCSCAN_SetPortDeviceType(bcrInstanceHandle, PortID, dType);
             MyHelper.BCResult = errno;
             return errno;
           }

           /// <summary>
           /// This function writes the information to the device config. We have overloaded this function to take different
           /// types of input.
           /// </summary>
         public static void WriteConfigInfo(int pHandle, byte GID, byte FID, byte InValue )
           {
            // The command layout is [GID, FID, value]; for example, setting ScannerEnable to true
            // sends {112, 65, 1}.
            int commandLen = 3;
            byte[] cmdCode = new byte[commandLen];
            cmdCode[0] = GID;
              cmdCode[1] = FID;
            cmdCode[2]=InValue;
              
            MyHelper.BCResult = DllImportWrapper.ITCSCAN_SetConfigInfo(pHandle, cmdCode, commandLen);

           }

        public static void ReadConfigInfo(int pHandle, byte GID, byte FID, ref int retValue )
          {
            // Sends [GID, FID], reads into a 10-byte reply and returns only its third byte; the
            // reply size written back is not used.
            int commandLen = 2;
            byte[] cmdCode = new byte[commandLen];

            int retbufferSize=10;
            byte[] retBuffer = new byte[retbufferSize];

            cmdCode[0] = GID;
            cmdCode[1] = FID;

            MyHelper.BCResult = 
	            DllImportWrapper.ITCSCAN_GetConfigInfo(pHandle, cmdCode, commandLen, retBuffer, ref retbufferSize);

            retValue = retBuffer[2];
          }

         public static void WriteConfigInfoTwoBytes(int pHandle, byte GID, byte FID, byte InValue1 , byte InValue2 )
           {
            // Same as WriteConfigInfo with two value bytes: [GID, FID, v1, v2].
            int commandLen = 4;
            byte[] cmdCode = new byte[commandLen];

            cmdCode[0] = GID;
            cmdCode[1] = FID;
            cmdCode[2] = InValue1;
            cmdCode[3] = InValue2;

            MyHelper.BCResult = DllImportWrapper.ITCSCAN_SetConfigInfo(pHandle, cmdCode, commandLen);
          }

        public static void ReadConfigInfo(int pHandle, byte GID, byte FID, byte[] retBuffer,ref int retBufferSize )
          {
              // The caller supplies the reply buffer and gets its size back through retBufferSize.
              int commandLen = 2;
              byte[] cmdCode = new byte[commandLen];
              cmdCode[0] = GID; cmdCode[1] = FID;

              MyHelper.BCResult = DllImportWrapper.ITCSCAN_GetConfigInfo
                                   (pHandle, cmdCode, commandLen, retBuffer, ref retBufferSize);

          }
         public static void WriteConfigInfoString(int  pHandle, byte GID, byte FID, string InStrValue )
             {
                // The layout is [GID, FID, 0, length, text bytes]; for example, "AB" gives 6 bytes
                // {GID, FID, 0, 2, 65, 66}. ASCII yields one byte per character, so the text fills
                // the rest exactly. The length byte wraps for strings over 255 characters, with
                // 256 becoming 0, and a null string throws at Length.
                int strLen = InStrValue.Length; 
                int commandLen = 4 + strLen;
	   
                byte[] cmdCode = new byte[commandLen];
                cmdCode[0] = GID;
                cmdCode[1] = FID;
                cmdCode[2] = 0;
                cmdCode[3]=(byte)strLen;

                byte[] myByteArray = System.Text.Encoding.ASCII.GetBytes( InStrValue);
	         
                myByteArray.CopyTo(cmdCode, 4);
                MyHelper.BCResult = DllImportWrapper.ITCSCAN_SetConfigInfo(pHandle, cmdCode, commandLen);
             }


         public static void ReadConfigInfoString(int pHandle, byte GID, byte FID, ref string retString)
        {
              int retlen=-1;
              int commandLen = 2;

              byte[] cmdCode = new byte[commandLen];
              // The reply is read into 200 bytes and parsed with the text length at index 3 and
              // the text from index 4, the same positions WriteConfigInfoString uses.
              byte[] retBuffer = new byte[200];
              int retBufferSize = retBuffer.Length;
              cmdCode[0] = GID; cmdCode[1] = FID;

              // invoke command
              MyHelper.BCResult = DllImportWrapper.ITCSCAN_GetConfigInfo
	              (pHandle, cmdCode, commandLen, retBuffer, ref retBufferSize);
              // A length above 196 runs past the buffer, and GetString then throws
              // ArgumentOutOfRangeException.
              retlen = retBuffer[3];
              retString = System.Text.Encoding.ASCII.GetString(retBuffer, 4, retlen);
        }
        
        /// <summary>
        /// The raw overloads pass a caller-built command through and return the native status
        /// without touching BCResult.
        /// </summary>
        public static int WriteConfigInfo(int pHandle, byte[] InputCommand, int InputCommandSize)
             {
                return DllImportWrapper.ITCSCAN_SetConfigInfo(pHandle, InputCommand, InputCommandSize);
             }

         public static int ReadConfigInfo(int pHandle, byte[]  InputCommand, int InputCommandSize, byte[] retBuffer,  ref int retBufferSize)
           {
            return DllImportWrapper.ITCSCAN_GetConfigInfo(pHandle, InputCommand, InputCommandSize, retBuffer, ref retBufferSize);
           }

         /// <summary>
         /// Same three-byte layout as WriteConfigInfo, but sent through
         /// ITCSCAN_ControlCommandSettings.
         /// </summary>
         public static void WriteStatusCommand(int pHandle, byte GID, byte FID, byte InValue )
             {
              int commandLen = 3;
              byte[] cmdCode = new byte[commandLen];

              cmdCode[0] = GID;
              cmdCode[1] = FID;
              cmdCode[2] = InValue;

              MyHelper.BCResult = DllImportWrapper.ITCSCAN_ControlCommandSettings(pHandle, cmdCode, commandLen);
             }

         public static int WriteStatusCommand(int pHandle, byte[] InputCommand, int InputCommandSize)
             {
                return  DllImportWrapper.ITCSCAN_ControlCommandSettings(pHandle, InputCommand, InputCommandSize);
             }

         /// <summary>
         /// Raw status query that returns the native status, with the reply in retBuffer and its
         /// size in retBufferSize.
         /// </summary>
         public static int ReadStatus(int pHandle, byte[] InputCommand, int InputCommandSize, byte []  retBuffer,
 	        ref int retBufferSize)
             {
                  return DllImportWrapper.ITCSCAN_StatusReadCommand(pHandle, InputCommand, InputCommandSize, retBuffer,
                    ref retBufferSize);
             }
        }
    }
