/*
 * Implements Hayes-style modem command handling for one virtual COM port. In data mode it watches
 * serial input for the "+++" escape: it must follow more than one second of silence, and its
 * pieces must each arrive within one second of the previous read, either as one chunk or split as
 * "++" and "+" pieces. In command mode it builds a line byte by byte and runs it when a carriage
 * return arrives. checkCommandmode is the entry point for every serial read, processATcmd builds
 * the line, and checkCommand dispatches it. Commands reply through the port and switch modes via
 * fInCommandmode. They hand connection teardown to ServerThread by queuing the port name in
 * htLostThreads and setting a named event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Diagnostics;
using log4net;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Channels;
using IRemoteConsole;
using System.Reflection;
namespace VCOM_Server
{
    public class ATParser
    {
        #region Definitions
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Given in seconds and multiplied by 1000 wherever it is compared with the stopwatch, so
        /// each escape piece must arrive less than 1000 ms after the previous read ended.
        /// </summary>
        const int iEscapeCharTimeout = 1; //In Sek. Min. Wartezeit bevor die <END OF ESCAPE> erkannt wird
        const string strEscapeChar = "+++";
        const int iEscapeDuration = 1; // In Sek.
        const string AT_COMMAND = "AT";
        private VcomPort _mPort;
        private VComAppSettings _appSet;
        private Stopwatch _mStopWatch;
        /// <summary>
        /// Starts true, so a new port begins in command mode; ATO and a successful ATD path clear
        /// it, and ServerThread reads it to decide whether serial bytes go to TCP or to this
        /// parser.
        /// </summary>
        public bool fInCommandmode = true;
        /// <summary>
        /// Set once more than 1000 ms passed with no read; escape pieces are only examined while it
        /// is set, and any non-escape data clears it again.
        /// </summary>
        bool fPrePause = false;
        /// <summary>
        /// Progress of an escape split across reads: '+','+','+' sets these one by one, while "++"
        /// sets the first two at once so a single '+' completes it.
        /// </summary>
        bool fFirstEsc = false;
        bool fSecEsc = false;
        bool fThirdEsc = false;
        /// <summary>
        /// When true, every received command byte is written back to the port before parsing; E0/E1
        /// and a completed escape change it.
        /// </summary>
        bool fEcho = true;
        /// <summary>
        /// Partial command line carried across reads until a carriage return arrives; resetATstring
        /// and each escape clear it.
        /// </summary>
        string strATCmd = "";
        /// <summary>
        /// Named auto-reset handle, so every handle opened with this name in the same session sees
        /// the Set, and one wait consumes the signal.
        /// </summary>
        private EventWaitHandle ewhServerThreadKilled = new EventWaitHandle(false, EventResetMode.AutoReset, @"Local\ServerThreadKilled");
        #endregion
        //Konstruktor
        public ATParser(VcomPort pPort)
        {
            _mPort = pPort;
            _appSet = new VComAppSettings();
            _appSet.Load();
            _mStopWatch = new Stopwatch();
            // Started here so the first checkCommandmode call measures the time since construction
            // as its silence period.
            _mStopWatch.Start();
            
            
        }
       
        #region Functions
        /// <summary>
        /// Decides per read whether bytes are escape pieces or, in command mode, command input. The
        /// stopwatch measures the gap between the end of the previous call and this one, because it
        /// is restarted at the end of every call.
        /// </summary>
        public void checkCommandmode(ref byte[] pBuff)
        {
            // Stopped first so ElapsedMilliseconds is fixed at the gap since the previous call for
            // all checks below.
            _mStopWatch.Stop();

            if (!fInCommandmode)
            {
                //Beginn: 1 Sek. keine Daten empfangen
                if (_mStopWatch.ElapsedMilliseconds > 1000 && fFirstEsc == false)
                {
                    // The fFirstEsc test keeps a started escape from being re-armed by a later
                    // pause.
                    if (log.IsDebugEnabled)
                        log.Debug("1s pause detected, checking for escape chars now...");
                    fPrePause = true;
                    // Restarting makes the elapsed time close to zero, so a "+++" in the very
                    // chunk that ended the silence still passes the under-1000 ms checks below in
                    // this same call.
                    _mStopWatch.Reset();
                    _mStopWatch.Start();
                }

                //Prepause detected check Buffer
                if (fPrePause)
                {
                    _mStopWatch.Stop();

                   
                    #region CheckSingelEscapeString
                    char cEsc;

                    // Chunks of two or more bytes are matched as strings here; single bytes go to
                    // the masked check further down.
                    if (pBuff.Length > 1 && _mStopWatch.ElapsedMilliseconds < iEscapeCharTimeout * 1000) //Library errors if one single escape char was received
                    {
                        string strEsc = Encoding.ASCII.GetString(pBuff);
                        if (log.IsDebugEnabled)
                            log.Debug("Check if Escape will be initiated from machine...");
                        //Check for enhanced escape commands
                        if (strEsc.StartsWith(strEscapeChar))
                        {
                            //Only escape without AT command
                            if (strEsc.Length == strEscapeChar.Length)
                            {
                                // Exactly "+++" in one chunk: command mode is entered and all
                                // escape state is cleared before OK is sent.
                                if (log.IsDebugEnabled)
                                    log.Debug("Escape sequence recognized!");
                                fInCommandmode = true;
                                fPrePause = false;
                                fFirstEsc = false;
                                fSecEsc = false;
                                fThirdEsc = false;
                                strATCmd = "";
                                _mPort.writeMessageCR("OK", false);
                            }
                            //Only one single addional AT command or more
                            else if (strEsc.Substring(strEscapeChar.Length).ToUpper().StartsWith(AT_COMMAND))
                            {
                                // A chunk like "+++ATH\r" enters command mode and passes "ATH\r"
                                // on; without a carriage return in the rest, the text only waits
                                // in strATCmd.
                                if (log.IsDebugEnabled)
                                    log.Debug("Escape sequence recognized!");
                                fInCommandmode = true;
                                fPrePause = false;
                                fFirstEsc = false;
                                fSecEsc = false;
                                fThirdEsc = false;
                                strATCmd = "";
                                strEsc = strEsc.Substring(strEscapeChar.Length);
                                log.Info("Processing Inline AT-Command: " + strEsc);
                                byte[] btArray = Encoding.ASCII.GetBytes(strEsc);
                                processATcmd(ref btArray);
                            }
                        }
                        //TCP Handover "++" custom command handling
                        else if (strEsc.Equals("++"))
                        {
                            // A single '+' before this "++" completes the escape at once.
                            if (fFirstEsc == true && fSecEsc == false && _mStopWatch.ElapsedMilliseconds < iEscapeCharTimeout * 1000)
                            {
                                if (log.IsDebugEnabled)
                                    log.Debug("Escape sequence recognized!");
                                fInCommandmode = true;
                                fPrePause = false;
                                fFirstEsc = false;
                                fSecEsc = false;
                                fThirdEsc = false;
                                strATCmd = "";
                                _mPort.writeMessageCR("OK", false);
                              }
                            else
                            {
                                // Both flags are set together, so the next single '+' is counted
                                // as the third piece.
                                fFirstEsc = true;
                                fSecEsc = true;
                            }
                        }
                        // Other data after the pause is data: "+++" then needs a new pause.
                        else
                            fPrePause = false;
                    }
                    #endregion
                    //Handling of a Singleescape
                    if (pBuff.Length == 1)
                    {
                        // Clearing bit 7 removes a parity bit set by the seven-even conversion:
                        // 0xAB & 0x7F gives 0x2B, which is '+'.
                        byte[] pMask = new byte[1] { 0x7F };
                        pMask[0] = Convert.ToByte(pBuff[0] & pMask[0]);

                        cEsc = Encoding.ASCII.GetChars(pMask)[0];

                        // Each '+' sets the next unset flag in order; a '+' after 1000 ms or any
                        // other single byte resets the escape completely.
                        if (cEsc == '+' && _mStopWatch.ElapsedMilliseconds < iEscapeCharTimeout * 1000)
                        {
                            if (log.IsDebugEnabled)
                                log.Debug("Escape char = " + cEsc + "(0x" + pBuff[0] + ")");

                            if (fFirstEsc == false)
                                fFirstEsc = true;
                            else if (fSecEsc == false)
                                fSecEsc = true;
                            else if (fThirdEsc == false)
                                fThirdEsc = true;
                        }
                        else
                        {
                            fPrePause = false;
                            fFirstEsc = false;
                            fSecEsc = false;
                            fThirdEsc = false;
                        }
                    }
                    //All Escaps received: fThirdEsc
                    if (fThirdEsc == true)
                    {
                        // Reached by three single '+' reads, or by "++" followed by '+'; echo is
                        // turned back on along with command mode.
                        fInCommandmode = true;
                        fEcho = true;
                        if (log.IsDebugEnabled)
                            log.Debug("Entering 'AT COMMAND MODE' now!");
                        _mPort.writeMessageCR("OK", false);
                        //Restart all stuff
                        fPrePause = false;
                        fFirstEsc = false;
                        fSecEsc = false;
                        fThirdEsc = false;
                        strATCmd = "";

                    }
                }

            }
            //fInCommandmode==true
            else
            {
                // In command mode every read, of any length, is parsed as command input.
                processATcmd(ref pBuff);

            }



            // Restarted after every path so the next call measures the silence that follows this
            // read.
            _mStopWatch.Reset();
            _mStopWatch.Start();

        }
        #endregion
        #region commandLine handling
        /// <summary>
        /// Echoes the raw input if enabled, then appends the printable bytes to strATCmd and runs
        /// checkCommand for each carriage return. Bytes after a carriage return in the same buffer
        /// start the next line.
        /// </summary>
        public void processATcmd(ref byte[] bBuff)
        {
            if (fEcho)
            {
                // The buffer is echoed as received, including backspaces and carriage returns,
                // before any filtering.
                _mPort.WriteStr(Encoding.ASCII.GetString(bBuff));
            }
            //Read Bytes first for debugging purpose
            if (log.IsDebugEnabled)
            {
                foreach (byte b in bBuff)
                {
                    if (log.IsDebugEnabled) 
                        Console.WriteLine("Byte: 0x" + b + "String " + Encoding.ASCII.GetString(bBuff));
                }
            }
            //Append Incoming Command Line by ASCII code
            for (int i = 0; i < bBuff.Length; i++)
            {
                // Spaces (0x20) and control codes are dropped, so "AT E0" becomes "ATE0" and a
                // line feed is ignored.
                if (0x21 <= bBuff[i] && bBuff[i] <= 0x7F)
                {
                    strATCmd += Encoding.ASCII.GetString(bBuff, i, 1);
                }
                //Backspace received, cutting last char
                if (8 == bBuff[i] && strATCmd.Length >= 1)
                {
                    strATCmd = strATCmd.Remove(strATCmd.Length - 1);
                }
                //Carriage return detected, Processing CommandLine
                if (bBuff[i] == 0x0D)
                {
                    if (log.IsDebugEnabled)
                        log.Debug("Input: " + strATCmd);

                    checkCommand(strATCmd);
                    // Cleared after dispatch so the next bytes start a fresh line.
                    strATCmd = "";
                }
            }
        }

        /// <summary>
        /// Dispatches one completed line. Branch order matters: exact "AT" and the status queries
        /// are tested first, then prefix and substring checks, so an earlier match hides later
        /// ones. Any other line that starts with AT gets a plain OK.
        /// </summary>
        public void checkCommand(string pCmd)
        {   //List of known commands
            //**SYSTEM?
            //I?
            //ATO
            //ATH
            log.Info(pCmd.ToUpper() + "!");
            
            if (pCmd.ToUpper() ==AT_COMMAND)
            {
                _mPort.writeMessageCR("OK",false);
                return;
            }
            //Reject to worry about non Hayes compatible commands
            else if (pCmd == "" || !pCmd.ToUpper().StartsWith(AT_COMMAND))
            {
                log.Info("Empty or bad command");
                return;
            }
            else if (pCmd.ToUpper()=="AT**STATUS?" )
            {
                _mPort.writeMessageCR("COMPort: " + _mPort.Name,false);
                _mPort.writeMessageCR("Virtual COM identification: " + _mPort.strID ,true);
                _mPort.writeMessageCR("Close TCP on DTR drop: " + _mPort.fCloseTcpOnDTR,true);
                _mPort.writeMessageCR("Keep Connection after ATD: " + _mPort.fKeepTcpWhenConnected, true);
                _mPort.writeMessageCR("Accept TCP if COM is closed: " + _mPort.fAllowTcpOnClosedPort, true);
                _mPort.writeMessageCR("AT command mode at incoming connections: " + _mPort.fCmdmOnIncomingConn, true);
                _mPort.writeMessageCR("Autodial: " + _mPort.fAutoDialIP + " " + _mPort.strAutoDialIP + " " + _mPort.strAutoDialPort, true);
                _mPort.writeMessageCR("Leased Line: " + _mPort.fLeasedLine, true);
                _mPort.writeMessageCR("KeepAlive: " + _mPort.fKeepAlive ,true);
                _mPort.writeMessageCR("Target IP: " + _mPort.targetIP,true);
                _mPort.writeMessageCR("Serial Read Delay " + _mPort.iSerialReadDelay,true);
                _mPort.writeMessageCR("Tcp Read Delay " + _mPort.iTcpReadDelay, true);
                ServerThread mST;
                // The connection section is left out when no thread is registered for this port,
                // or when the thread table could not be locked within 500 ms.
                if ((mST = ServerThread.getThreadByPort(_mPort))!=null)
                {
                    _mPort.writeMessageCR("TCP Connected: " + mST._mSocket.Connected , true);
                    _mPort.writeMessageCR("TCP Connection since: "  + mST.strUpTime,true);
                    _mPort.writeMessageCR("Serial receive input buffer: " + ServerThread.RX_BUFFER_SIZE, true);
                    _mPort.writeMessageCR("Tcp receive input buffer: " + ServerThread.MAX_TCPREC_BUFFER, true);
                }
                
               
                _mPort.writeMessageCR("OK",false);
                return;
            }
            else if (pCmd.ToUpper() == "AT**SYSTEM?")
            {
                _mPort.writeMessageCR("Number of Virtual Ports: " + _appSet.ComCount, false);
                if (_appSet.ComCount > 0)
                {
                    for (int i = 0; i < _appSet.ComCount; i++)
                    {
                        string s = "Port: " + _appSet.Get_com_name(i) + " ID: " + _appSet.Get_com_id(i);
                        _mPort.writeMessageCR(s, true);
                    }
                }
                _mPort.writeMessageCR("Tcp listening port: " + _appSet.tcp_listen_port, true);
                _mPort.writeMessageCR("Udp listening port: " + _appSet.udp_listen_port, true);
                _mPort.writeMessageCR("Remoting listening port: " + _appSet.remoting_port, true);
                _mPort.writeMessageCR("Udp authentication: " + _appSet.udp_check, true);
                _mPort.writeMessageCR(ServerThread.getThreadList(), true);
                _mPort.writeMessageCR("OK", false);
                return;
            }
             else if (pCmd.ToUpper().StartsWith("ATI"))
            {
                _mPort.writeMessageCR(_appSet.app_code,false);
                _mPort.writeMessageCR("OK",false);
                return;
            }
                
            else if (pCmd.ToUpper()=="ATO" )
            { //ATO, orignate call with no destination address
                // A non-empty target address is the test for a connection; ServerThread clears it
                // when the remote side closes, so ATO then replies ERROR.
                if (_mPort.targetIP != "")
                {
                    fInCommandmode = false;
                    _mPort.writeMessageCR("OK", false);
                    log.Info("Leaving AT-Commandmode now...");
                }
                else
                {
                    _mPort.writeMessageCR("ERROR", false);
                    log.Info("No TCP connection at this port available, cannot go to online mode");
                }
                return;
            }
           
            else if (pCmd.ToUpper().Contains("ATH") && !pCmd.ToUpper().StartsWith("ATD"))//ATH, DropLink
            {
                _mPort.SetDCD(false);
                _mPort.writeMessageCR("OK", false);
                   // The name is added only once here, and the event lets the port's thread be
                   // stopped and removed by checkForThreadsToKill.
                   if (!ServerThread.htLostThreads.Contains(_mPort.Name))
                       ServerThread.htLostThreads.Add(_mPort.Name);
                   ewhServerThreadKilled.Set();
                log.Info("ATH command recognized. Terminating TCP Connection now...");
                return;
            }
            else if (pCmd.ToUpper().StartsWith("ATD")) //ATD, Dialout
            {
                #region preserve existing tcp connection
                // With a running thread and the keep-connection option set, ATD reuses the link
                // and does not dial.
                if (ServerThread.getThreadByPort( _mPort) != null  && _mPort.fKeepTcpWhenConnected)
                {
                    log.Info("ATD recognized, preserving existing connection...");
                    // The reply is delayed by 3 s, then DCD is raised and "CONNECT" plus the baud
                    // rate is sent before switching to data mode.
                    Thread.Sleep(3000);
                    _mPort.SetDCD(true);
                    _mPort.writeMessageCR("CONNECT " + _mPort.Baudrate, false);
                    fInCommandmode = false;
                    return;
                }
                #endregion
                else
                {
                    log.Info("ATD recognized, trying to establish a new connection...");
                    #region try to establish new connection
                    // Only "host:port" dial strings are accepted; anything without a colon answers
                    // NO CARRIER.
                    if (pCmd.Contains(":"))//Dial IP Host
                    {
                        //Check if ip or an URL and divide
                        string strIP = "";
                        string strPort = "";
                        int iPort = 0;
                        System.Net.IPAddress address;
                        strATCmd = "";
                        
                        try
                        {
                            // The port is everything after the last ':'. A non-numeric port, like
                            // DNS or address parse errors, ends in the catch with NO CARRIER.
                            strPort = pCmd.Substring(pCmd.LastIndexOf(":") + 1, pCmd.Length - (pCmd.LastIndexOf(":") + 1));
                            //URL
                            if (pCmd.IndexOf("\"") > 0)
                            {
                                // For ATD"some.host":23, the host is the text between the first
                                // and last quote, "some.host"; the port is "23".
                                strIP = pCmd.Substring(pCmd.IndexOf("\"") + 1);
                                strIP = strIP.Remove(strIP.LastIndexOf("\""));
                                log.Info("Performing DNS resolve for: " + strIP);
                                // Only the first IPv4 address is used; if none is returned, First
                                // throws and the catch answers NO CARRIER.
                                address = System.Net.Dns.GetHostAddresses(strIP).First(a => a.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork);
                            }
                            else
                            {
                                strIP = pCmd.Substring(pCmd.IndexOfAny("0123456789".ToCharArray()));
                                strIP = strIP.Remove(strIP.LastIndexOf(":"));
                                address = System.Net.IPAddress.Parse(strIP);
                            }
                            // Parsed after the address, so a bad address or port throws before the
                            // existing connection is touched.
                            iPort = int.Parse(strPort);
                            log.Info("Dialing: " + address + ":" +  strPort);
                            // The current thread is queued for teardown only after parsing
                            // succeeded; a failed dial leaves the old link alone.
                            ServerThread.htLostThreads.Add(_mPort.Name);
                            ewhServerThreadKilled.Set();

                            // The connect runs on its own thread with the address and port in an
                            // IpData; this method sends no reply on this path.
                            Thread t = new Thread(_mPort.doConnect);
                            IpData ipa = new IpData();
                            ipa.ipAdress = address;
                            ipa.iPort = iPort;

                            t.Start(ipa);
                        }
                        catch (Exception ex)
                        {
                            log.Error("Exception at ATD: " + ex.Message);
                            _mPort.writeMessageCR("NO CARRIER", false);
                        }
                    }
                    else
                    {
                        log.Error("ATD-Commands must contain a ':'!");
                        _mPort.writeMessageCR("NO CARRIER", false);
                        return;
                    }
                    #endregion
                }
            }
           
            else if (pCmd.ToUpper().StartsWith("AT&D"))//define how DTR is processed
            {
                log.Info("AT&D recognized");
                // The fifth character is the parameter: "AT&D0" keeps TCP open on a DTR drop,
                // "AT&D1" closes it, and a bare "AT&D" or any other character gives ERROR.
                string strParameter = pCmd.Length > 4 ? pCmd.Substring(4, 1) : "";
                if (strParameter == "0")
                {
                    _mPort.fCloseTcpOnDTR = false;
                    _mPort.writeMessageCR("OK", false);
                    return;
                }
                else if (strParameter == "1")
                {
                    _mPort.fCloseTcpOnDTR = true;
                    _mPort.writeMessageCR("OK", false);
                    return;
                }
                else
                {
                    _mPort.writeMessageCR("ERROR", false);
                    return;
                }

            }
            else if (pCmd.ToUpper().Contains("E0") || pCmd.ToUpper().Contains("E1"))//Echo control
            {
               
                // Matched anywhere in the line; if both appear, E1 wins because it is checked
                // second.
                if (pCmd.ToUpper().Contains("E0"))
                    fEcho = false;
                if (pCmd.ToUpper().Contains("E1"))
                    fEcho = true;
                _mPort.writeMessageCR("OK", false);
                return;

            }

            else
            {
                _mPort.writeMessageCR("OK",false);
                return;
            }

            
        }
        /// <summary>
        /// Drops any partially typed command line.
        /// </summary>
        internal void resetATstring()
        {
            strATCmd = "";
        }

        #endregion
    }

}
