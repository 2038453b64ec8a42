    /*
     * Bridges a virtual COM port and a TCP socket for one port at a time. Serial reads run from a
     * timer and are capped per read; in data mode the bytes go to the network stream, and reads
     * under 50 bytes also go to the port's AT parser for escape and command handling. TCP reads
     * happen only in data mode and are written to the serial port once RTS is raised. A static
     * table maps each port name to its registered thread, and a second list collects port names
     * queued for stop-and-remove by checkForThreadsToKill. Stopping is cooperative: callers set
     * stop and poll running until the thread reports it has finished.
     */
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Threading;
    using System.Net;
    using System.Net.Sockets;
    using System.Reflection;
    using log4net;
    using System.Timers;
    namespace VCOM_Server
    {
        #region IpData Class definition

        /// <summary>
        /// Target address and port, passed as the start object of the connect thread created by
        /// ATD.
        /// </summary>
        class IpData
        {
            public IPAddress ipAdress;
            public int iPort;
        }

        #endregion

        public partial class ServerThread
        {
            #region Declarations
            /// <summary>
            /// Maps a port name to its registered thread, at most one per name; all access in this
            /// file goes through Monitor or lock on the dictionary itself.
            /// </summary>
            private static Dictionary<string, ServerThread> htThreads = new Dictionary<string, ServerThread>();
            /// <summary>
            /// Names of ports whose threads must be stopped and removed; ATH and ATD add names, and
            /// checkForThreadsToKill empties the list.
            /// </summary>
            internal static List<string> htLostThreads = new List<string>();

            private VComAppSettings appSet;
            /// <summary>
            /// Upper limit on bytes taken from the serial input per read.
            /// </summary>
            internal static int RX_BUFFER_SIZE;
            internal static int MAX_TCPREC_BUFFER;
            internal int RX_TCPWINDOWSIZE;
            
           
            /// <summary>
            /// Used both as the thread name and as the "connected since" text returned by
            /// getConnectedSince.
            /// </summary>
            internal string strUpTime;

            string _strVCOM;
            internal string strVCOM { get { return _strVCOM; } }
            /// <summary>
            /// Stop request, set by kill, killAllThreads, checkForThreadsToKill and a DTR drop; the
            /// waiting callers rely on running dropping to false afterwards.
            /// </summary>
            internal bool stop;
            internal bool running;

            internal TcpClient _mTcpClient;
            internal Socket _mSocket;

            internal NetworkStream Stream;
            Thread thrMain;

            private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
            /// <summary>
            /// Cleared when the remote side closes or a TCP read throws.
            /// </summary>
            bool fLoop = true;
            internal VcomPort _vcomPort;

            private EventWaitHandle ewhServerThreadKilled;

            
            internal bool fIsCTS = false;
            /// <summary>
            /// Tracks the serial side's RTS line, updated by vcomPort_OnRTS; TCP data is written to
            /// the port only while it is true.
            /// </summary>
            internal bool fIsRTS = false;
            /// <summary>
            /// Reused receive buffer; each read's bytes are copied out before being written, so the
            /// next receive cannot change them.
            /// </summary>
            byte[] bTcpInData;
            /// <summary>
            /// Serial bytes pending at the last read minus those forwarded to TCP; only shown in
            /// ToString.
            /// </summary>
            int iBytesInSerialBuffer = 0;
            private System.Timers.Timer _SerialReadTimer;
            private System.Timers.Timer _TcpReadTimer;
            #endregion
            void _vcomPort_OnLineControl(int StopBits, int Parity, int WordLength)
            {
                if (log.IsDebugEnabled)
                    log.Debug("WordLength: " + WordLength + " Parity: " + Parity + " StopBits: " + StopBits);
            }

            #region Constructors
            /// <summary>
            /// Runs the (Socket, VcomPort) constructor first, then forces the port's parser into
            /// command mode when asked; a false argument leaves the mode unchanged.
            /// </summary>
            public ServerThread(Socket pSocket, VcomPort pVcomPort,bool pCommandMode)
                : this(pSocket,pVcomPort)
            {
                if (pCommandMode)
                    _vcomPort._atP.fInCommandmode = true;
            }

            #endregion
            void _TcpReadTimer_Elapsed(object sender, ElapsedEventArgs e)
            {
            }
            void _SerialReadTimer_Elapsed(object sender, ElapsedEventArgs e)
            {
                // Timer callbacks can overlap, so checkForSerialData guards itself against running
                // twice at once.
                checkForSerialData();
            }
            #region Check for Data on TCP and on serial interface

            /// <summary>
            /// Skips a TCP read when one is already running.
            /// </summary>
            volatile bool fReadTcpInProgress = false;
            void checkForTcpData()
            {
                if (!fReadTcpInProgress)
                {
                    fReadTcpInProgress = true;
                    try
                    {
                        // Polls for 10 microseconds; Poll also returns true when the peer closed,
                        // which the Receive below then reports as 0 bytes. In command mode
                        // incoming TCP data stays unread in the socket.
                        if (_mSocket.Poll(10, SelectMode.SelectRead) && !_vcomPort._atP.fInCommandmode)
                        {
                            int iTransferedBytes = 0;

                            // Zero or fewer bytes means the peer closed: DCD drops, the cleared
                            // target address makes ATO answer ERROR, and fLoop is cleared.
                            if ((iTransferedBytes = _mSocket.Receive(bTcpInData, 0, bTcpInData.Length, SocketFlags.None)) <= 0)
                            {
                                if (log.IsDebugEnabled)
                                    log.Debug(strVCOM + ". FIN/RST erkannt!");
                                _vcomPort.SetDCD(false);
                                _vcomPort.targetIP = "";
                                fLoop = false;
                            }
                            else
                            {

                                //VCOM Server has to check RTS to synchronize Data on Port
                                byte[] bWriteBuffer = new byte[iTransferedBytes];
                                Array.Copy(bTcpInData, bWriteBuffer, iTransferedBytes);
                                // With RTS low the data is held in bWriteBuffer until RTS returns
                                // or stop is set.
                                if (!fIsRTS)
                                {
                                    int iTimesWaited = 0;
                                    // Waits for the serial side to raise RTS, or for the thread
                                    // to be stopped, polling serial input meanwhile so escapes
                                    // and commands are still seen. Stopped with RTS still low,
                                    // the data is dropped in the !fIsRTS branch below.
                                    while (!fIsRTS && !stop)
                                    {
                                        Thread.Sleep(1);
                                        // Serial input is still polled while waiting, so a "+++"
                                        // or a command from the serial side is seen meanwhile.
                                        checkForSerialData();
                                        if ((iTimesWaited++ >= 500) && log.IsDebugEnabled && iTransferedBytes % 10 == 0)
                                            log.Debug(strVCOM + ". Waiting very long for RTS to come back " + iTransferedBytes++);
                                    }
                                    if (!fIsRTS)
                                    { log.Error(strVCOM + ". RTS off cannot write out tcp data, iTimesWaited: " + iTimesWaited); }
                                    else
                                    {
                                        _vcomPort.WriteArray(bWriteBuffer);
                                    }
                                }
                                else
                                {
                                    _vcomPort.WriteArray(bWriteBuffer);


                                }
                            }
                        }
                    }
                   
                    catch (Exception ex)
                    {
                        fLoop = false;
                        log.Error(strVCOM + ". Exception at checking for tcp data ", ex);
                    }
                    finally { fReadTcpInProgress = false; }
                }
            }
            /// <summary>
            /// Reentrancy guard for serial reads, taken atomically: the read timer and
            /// checkForTcpData, while waiting for RTS, both call this.
            /// </summary>
            int iReadSerialInProgress = 0;
            void checkForSerialData()
            {
                // Only the caller that moves the flag from 0 to 1 reads; the finally block sets it
                // back to 0 even after an exception.
                if (Interlocked.CompareExchange(ref iReadSerialInProgress, 1, 0) == 0)
                {

                    iBytesInSerialBuffer = _vcomPort.InCount;
                    int iRead = 0;
                    // Reads at most RX_BUFFER_SIZE bytes: with a limit of 1024 and 3000 bytes
                    // waiting, 1024 are taken now and the rest on later calls.
                    if (_vcomPort.InCount > RX_BUFFER_SIZE) // From observation on real hardware!
                    { iRead = ServerThread.RX_BUFFER_SIZE; }
                    else { iRead = _vcomPort.InCount; }
                    try
                    {
                        {
                            byte[] bProxyBuff;
                            try
                            {
                                bProxyBuff = _vcomPort.ReadArray(iRead) as byte[];
                            }
                            catch (Exception e)
                            {
                                if (log.IsDebugEnabled)
                                    log.Debug(e);
                                log.Info(strVCOM + ". 2nd attempt to call ReadArray(), now reading only first byte...");
                                // A failing read is retried once for a single byte; if that also
                                // throws, the outer catch logs it and this read is lost.
                                bProxyBuff = _vcomPort.ReadArray(1) as byte[];
                            }

                            if (bProxyBuff.Length > 0)
                            {
                                // Seven-even mode sets bit 7 to the even parity of the low seven
                                // bits before the data is forwarded.
                                if (_vcomPort.IsSevenEvenMode)
                                {
                                    for (int copyCounter = 0; copyCounter < bProxyBuff.Length; copyCounter++)
                                    {
                                        byte copyByte = bProxyBuff[copyCounter];

                                        int maskShiftCounter = 7;

                                        int count = 0;
                                        // Counts set bits among bits 0 to 6 only, shifting the
                                        // byte right once per pass.
                                        while (maskShiftCounter > 0)
                                        {
                                            maskShiftCounter--;
                                            if (Convert.ToBoolean(copyByte & 0x01))
                                            {
                                                count++;
                                            }
                                            copyByte >>= 1;
                                        }
                                        log.Debug("Paritycount: " + count);
                                        // 'A' (0x41) has two set bits and stays 0x41; 'C' (0x43)
                                        // has three, so bit 7 is added, giving 0xC3.
                                        if (count % 2 == 0)
                                        {
                                            //gerade Parität
                                            log.Debug("Parity gerade: ");
                                            copyByte = bProxyBuff[copyCounter];
                                        }
                                        else
                                        {
                                            log.Debug("Parity ungerade: ");
                                            copyByte = Convert.ToByte(bProxyBuff[copyCounter] | (1 << 7));
                                        }
                                        log.Debug("Originalbyte: " + bProxyBuff[copyCounter] + " Konvertiertes Byte: " + copyByte);
                                        bProxyBuff[copyCounter] = copyByte;
                                    }
                                }
                                if (!_vcomPort._atP.fInCommandmode)
                                {

                                    // In data mode the bytes go to TCP before any escape check, so
                                    // the "+++" itself also reaches the remote side.
                                    if (Stream.CanWrite)
                                    {
                                        Stream.Write(bProxyBuff, 0, bProxyBuff.Length);
                                        iBytesInSerialBuffer -= iRead;
                                    }
                                    else
                                        log.Info(_strVCOM + ". Unable to write on Network Stream!");
                                }
                                
                                // Only reads shorter than 50 bytes reach the parser; a longer read
                                // is neither checked for an escape nor, in command mode, parsed.
                                if (bProxyBuff.Length < 50)
                                {
                                    _vcomPort._atP.checkCommandmode(ref bProxyBuff);

                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        log.Error("Exception at VCOM->TCP", ex);
                    }
                    finally { iReadSerialInProgress = 0; }
                }
            }
            #endregion

            #region Events from VCOM OCX
            void vcomPort_OnOpenClose(bool fIsOpen)
            {
                string status = "";
                if (_vcomPort.IsOpened)
                {
                    status = "opened";
                    if (log.IsDebugEnabled)
                        log.Debug(strVCOM + " Status: " + status);
                    fIsOpen = true;
                }
                else
                {
                    status = "closed";
                    if (log.IsDebugEnabled)
                        log.Debug(strVCOM + " Status: " + status);
                }
            }
            void vcomPort_OnDTR(bool fDTR)
            {
                if (fDTR)
                {
                    if (log.IsDebugEnabled)
                        log.Debug(strVCOM + ". DTR on");
                }
                else
                {
                    if (log.IsDebugEnabled)
                        log.Debug(strVCOM + ". DTR off");
                    // Dropping DTR requests the stop only when the port's option for closing TCP
                    // on a DTR drop is set.
                    if (_vcomPort.fCloseTcpOnDTR)
                    {
                        stop = true;
                    }

                }
            }
            void vcomPort_OnRTS(bool fRTS)
            {
                if (log.IsDebugEnabled)
                    log.Debug(strVCOM + ". RTS EVENT");
                if (fRTS)
                {
                    // Raising RTS ends the wait loop in checkForTcpData on its next pass.
                    fIsRTS = true;
                    if (log.IsDebugEnabled)
                        log.Debug(strVCOM + ". RTS on  Bytes in serial Buffer " + _vcomPort.InCount);
                }
                else
                {
                    fIsRTS = false;
                    if (log.IsDebugEnabled)
                        log.Debug(strVCOM + ". RTS off  Bytes in serial Buffer " + _vcomPort.InCount);
                }
            }
            void vcomPort_OnRxChar(int iBytesInBuff)
            {
            }
            void vcomPort_OnHandFlow(Int32 ControlHandShake, Int32 FlowReplace, Int32 XOnLimit, Int32 XOffLimit)
            {
                if (log.IsDebugEnabled)
                    log.Debug(strVCOM + ". OnHandFlow event detected");
            }
            #endregion
            #region Function for Thread Administration


            public static void printThreadList()
            {
                // Writes each thread's ToString to the console if the table lock is obtained
                // within 1 s; otherwise it prints a notice and returns.
                if (Monitor.TryEnter(htThreads, 1000))
                {
                    try
                    {
                        foreach (KeyValuePair<string, ServerThread> item in htThreads)
                        {
                            if (item.Value != null)
                                Console.WriteLine(item.Value.ToString());
                        }
                    }
                    finally
                    {
                        Monitor.Exit(htThreads);
                    }
                }
                else
                    Console.WriteLine("Could not enter htThreads!");
            }
            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();

                // The count is read without taking the table lock.
                sb.AppendFormat("Number of ServerThreads: " + htThreads.Count);
                sb.AppendFormat("\nThread Name: {0} assigned to: {1}, connected to: {2}", this.strUpTime, this.strVCOM, this._vcomPort.targetIP);
                sb.AppendFormat("\nAT-Command mode: " + _vcomPort._atP.fInCommandmode);
                sb.AppendFormat("\nfIsRTS: " + this.fIsRTS);
                sb.AppendFormat("\nfIsCTS: " + this.fIsCTS);
                sb.AppendFormat("\nBytes in serial Buffer: " + this.iBytesInSerialBuffer);
                System.Diagnostics.Process currentProcess = System.Diagnostics.Process.GetCurrentProcess();
                sb.AppendFormat("\nAnzahl ProcessThreads: " + currentProcess.Threads.Count);
                return sb.ToString();
            }
            /// <summary>
            /// Builds the multi-line thread report sent by AT**SYSTEM?, holding the table lock for
            /// the whole walk.
            /// </summary>
            public static string getThreadList()
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("Number of ServerThreads: " + htThreads.Count);
                ServerThread item = null;
                lock (htThreads)
                {
                    foreach (KeyValuePair<string, ServerThread> kvpItem in htThreads)
                    {
                        item = kvpItem.Value;
                        if (item != null)
                        {
                            sb.AppendLine("Thread Name: " + item.strUpTime + " assigned to: " + item.strVCOM);
                            // The remote endpoint comes from each thread's socket.
                            sb.AppendLine("Connected to: " + item._mSocket.RemoteEndPoint.ToString());
                            sb.AppendLine("AT-Command mode: " + item._vcomPort._atP.fInCommandmode);
                        }
                    }
                }
                return sb.ToString().Trim();
            }

            /// <summary>
            /// Stops the thread of every known port one after another, holding the port table's
            /// lock the whole time. Each wait has no time limit, so a thread that never clears
            /// running blocks this call. Entries stay in htThreads.
            /// </summary>
            internal static void killAllThreads()
            {
                if (Monitor.TryEnter(VcomPort.htVcomPorts, 1000))
                {
                    try
                    {
                        foreach (KeyValuePair<string, VcomPort> item in VcomPort.htVcomPorts)
                        {

                            // Each lookup takes the htThreads lock for up to 500 ms while the port
                            // table lock is held; a port whose lookup times out is skipped.
                            ServerThread st = getThreadByPort(item.Value);
                            if (st != null)
                            {
                                st.stop = true;
                                while (st.running)
                                {
                                    System.Threading.Thread.Sleep(10);
                                }
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        log.Error("Exception at killAllThreads", ex);
                    }
                    finally
                    {
                        Monitor.Exit(VcomPort.htVcomPorts);
                    }
                }
                else
                    log.Debug("Could not enter htVcomPorts!");
            }
            /// <summary>
            /// Stops the thread registered for one port and waits until it reports it is no longer
            /// running. The entry stays in htThreads; detachThread removes it.
            /// </summary>
            internal static void kill(VcomPort pPort)
            {
                log.Info("Kill was called for comPort: " + pPort.Name);
                ServerThread pServerThread;
                // The lookup holds the lock briefly, and the wait happens outside it so other
                // table users are not blocked meanwhile.
                lock (htThreads)
                    htThreads.TryGetValue(pPort.Name, out pServerThread);
                if (pServerThread != null)
                {
                    try
                    {
                        if (log.IsDebugEnabled)
                            log.Debug("Stopping Thread: " + pServerThread.strUpTime);
                        pServerThread.stop = true;
                        while (pServerThread.running)
                        {
                            System.Threading.Thread.Sleep(1);
                            // Prints a dot per millisecond of waiting as a progress trace.
                            System.Console.Write(".");
                        }
                        if (log.IsDebugEnabled)
                            log.Debug("ServerThread " + pServerThread.strUpTime + " killed!");


                    }
                    catch (Exception ex)
                    {
                        if (log.IsDebugEnabled)
                            log.Debug("Exception at killing Thread", ex);
                    }
                }
                else
                {
                    if (log.IsDebugEnabled)
                        log.Debug("Could not retreive Port from List!");
                }
            }

            /// <summary>
            /// Returns null both when no thread is registered and when the lock is not obtained
            /// within 500 ms, so callers cannot tell the two apart.
            /// </summary>
            internal static ServerThread getThreadByPort(VcomPort pPort)
            {
                if (Monitor.TryEnter(htThreads, 500))
                {
                    try
                    {
                        ServerThread pServerThread;
                        htThreads.TryGetValue(pPort.Name, out pServerThread);
                        if (pServerThread != null)
                        {
                            // Returning inside the try still runs the finally block, so the lock
                            // is released on every path.
                            return pServerThread;
                        }
                    }
                    catch (Exception ex)
                    {

                        log.Error("Exception at getThreadByPort ", ex);
                    }
                    finally
                    {
                        Monitor.Exit(htThreads);
                    }
                }
                return null;
            }

            /// <summary>
            /// Same lookup by port name, adding a debug message when the lock times out.
            /// </summary>
            public static ServerThread getThreadByPort(string pPort)
            {
                if (Monitor.TryEnter(htThreads, 500))
                {
                    try
                    {
                        ServerThread pServerThread;
                        htThreads.TryGetValue(pPort, out pServerThread);
                        if (pServerThread != null)
                        {
                            return pServerThread;
                        }
                    }
                    catch (Exception ex)
                    {

                        log.Error("Exception at getThreadByPort ", ex);
                    }
                    finally
                    {
                        Monitor.Exit(htThreads);
                    }
                }
                else if (log.IsDebugEnabled)
                    log.Debug("getThreadByPort Could not access htThreads!");
                return null;
            }

            /// <summary>
            /// Returns the connection start text of the port's thread, or null when no thread is
            /// found.
            /// </summary>
            internal static string getConnectedSince(string pPortName)
            {
                ServerThread st = ServerThread.getThreadByPort(pPortName);
                if (!(st == null))
                    return st.strUpTime;
                return null;
            }
            /// <summary>
            /// Stops and unregisters every thread queued in htLostThreads, then empties the list.
            /// The list lock is held the whole time, and each lookup also takes the htThreads lock.
            /// </summary>
            public static void checkForThreadsToKill()
            {
                if (Monitor.TryEnter(htLostThreads, 1000))
                {
                    try
                    {

                        if (htLostThreads.Count > 0)
                        {
                            ServerThread st;
                            for (int i = 0; i < htLostThreads.Count; i++)
                            {

                                string s = htLostThreads[i];
                                st = getThreadByPort(s);
                                if (st != null)
                                {
                                    st.stop = true;
                                    // Waits with no time limit for the thread to finish its loop.
                                    while (st.running)
                                    {
                                        Console.Write(".");
                                        System.Threading.Thread.Sleep(5);

                                    }
                                    Console.WriteLine();
                                    if (log.IsDebugEnabled)
                                        log.Debug("Killed Thread for " + s + " by checkForThreadsToKill");
                                }

                                // Runs even when no thread was found, so a duplicate name only
                                // causes a harmless second removal.
                                detachThread(s);

                                if (log.IsDebugEnabled)
                                    log.Debug("Called detachThread for: " + s);
                            }
                            // Cleared only after every queued name was handled, inside the same
                            // lock.
                            htLostThreads.Clear();
                        }
                    }
                    catch (Exception ex)
                    {
                        log.Error("Exception at checking for Threads to kill", ex);
                    }
                    finally
                    {
                        Monitor.Exit(htLostThreads);
                    }
                }
                else if (log.IsDebugEnabled)
                    log.Debug("Could not Enter htLostThreads");
            }
            /// <summary>
            /// Removes a port's entry from the table if the lock is obtained within 1 s; otherwise
            /// the entry stays.
            /// </summary>
            private static void detachThread(string pCOMName)
            {
                if (Monitor.TryEnter(htThreads, 1000))
                {
                    try
                    {
                        if (log.IsDebugEnabled)
                            log.Debug("Removing " + pCOMName + " from htThreads");
                        // Removing a missing key returns false and does not throw.
                        htThreads.Remove(pCOMName);
                    }
                    catch (Exception ex)
                    {
                        log.Error("Exception at removing item from htThreads", ex);
                    }
                    finally
                    {
                        Monitor.Exit(htThreads);
                    }
                }
                else
                    log.Debug("Could not enter htThreads!");
            }
            /// <summary>
            /// Registers a thread for its port name, replacing any earlier entry so each name maps
            /// to one thread. If the lock is not obtained within 1 s, the thread stays unregistered
            /// and getThreadByPort will not find it.
            /// </summary>
            private static void addThread(VcomPort pPort, ServerThread pST)
            {
                if (Monitor.TryEnter(htThreads, 1000))
                {
                    try
                    {
                        if (htThreads.ContainsKey(pPort.Name))
                            htThreads.Remove(pPort.Name);

                        htThreads.Add(pPort.Name, pST);

                    }
                    catch (Exception ex)
                    {
                        log.Error("Exception at addThread", ex);
                    }
                    finally
                    {
                        Monitor.Exit(htThreads);
                    }
                }
                else
                    log.Debug("Cannot add Thread to htThreads!");
            }
            internal static bool fProcessedByRemoteHost = false;
            #endregion

        }

    }
