using System;
using System.Net.Sockets;
using System.Net;
using System.Text;
using System.Diagnostics;
using System.Threading;

using VSPortLib;

using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace VCOM_Server
{
    public partial class VcomPort : VSPortAxClass
    {
        private string strPort;
        public string targetIP;
        public bool fAcceptIncomingTcp;
        public bool fAutoDialIP;
        public string strID;
        public bool fConfigRead;
        public bool fCloseTcpOnDTR;
        public bool fAllowTcpOnClosedPort;
        public bool fKeepTcpWhenConnected;
        public bool fCmdmOnIncomingConn;
        private string strAutoDialTarget;
        public string strAutoDialIP;
        public string strAutoDialPort;
        public bool fLeasedLine;
        private bool fDialOutInProgress;                     // Flag for dial in progress;
        public bool fKeepAlive;
        public ATParser _atP;
        public bool fAuthenticatedByTCP;
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        public bool fOutgoingTcpConnAllowed = false;
        internal IPEndPoint dialTarget;                      // Target of the dial in progress, whose UDP commit sets fOutgoingTcpConnAllowed
        public static Dictionary<string, VcomPort> htVcomPorts = new Dictionary<string, VcomPort>();
        private static VComAppSettings appSet = new VComAppSettings();
        public int iSerialReadDelay;          // Serial input readtimeout set after characters from comport in msec, postpones any reading on TCP Socket
        public int iTcpReadDelay;             // Time to delay reading from Socket for TCP-Window has been read - should be set according to Serial-Baud
        
        private Socket _mSocket;
        private Stopwatch _udp2tcpStopwatch;
        private DateTime dtTimeOfLastSerialChar;

        private bool fIsPortOpened;

        private bool fIsSevenEvenMode;

        /// <summary>
        /// Gets the COM port name
        /// </summary>         
        public string Name
        {
            get
            {
                return strPort;
            }
        }

        /// <summary>
        /// Gets a bool if either SevenEvenMode is active or not
        /// </summary>  
        public bool IsSevenEvenMode
        {
            get
            {
                return fIsSevenEvenMode;
            }
        }


        /// <summary>
        /// This callback function is called when an open virtual COM port has 
        /// line control information modified by some application
        /// </summary>
        /// <param name="StopBits">Stopbit value associated with this port</param>
        /// <param name="Parity">Parity value associated with this port</param>
        /// <param name="WordLength">Number of bits associated with each character</param>
        private void VcomPort_OnLineControl(int StopBits, int Parity, int WordLength)
        {
            if (log.IsDebugEnabled)
            {
                log.Debug("Stopbits: " + StopBits + " Paritiy: " + Parity + " Wordlength: " + WordLength);
            }
            if (WordLength == 7 && Parity == 2)
            {
                log.Debug("7E Mode recognized, Parity bit will be added at ServerThread");
                fIsSevenEvenMode = true;
            }
            else
            {
                log.Debug("No special 7E-Mode recognized!");
                fIsSevenEvenMode = false;
            }
        }


        /// <summary>
        /// Called when a com port is opened or closed.
        /// </summary> 
        /// <param name="Opened">If true, port is opened, otherweise port is closed</param>
        private void VcomPort_OnOpenClose(bool Opened)
        {
            if (Opened)
            {
                fIsPortOpened = true;
                if (String.Compare(strAutoDialTarget, "false") != 0)
                {
                    if (!fCloseTcpOnDTR & targetIP != "")
                    {
                        log.Info("Audtodial suppressed due to active connection!");
                        return;
                    }
                    log.Info(Name + ". Autodial for " + Name + " initiated, establishing new connection...");
                    prepareConnect();                    
                }
            }
            else
            {
                fIsPortOpened = false;
            }
        }

        /// <summary>
        /// Prepares the outgoing connection
        /// </summary>  
        public void prepareConnect()
        {
            string strHostname = "";
            string strPort = "";
            IPAddress _ipAdress;
            int iPort = 0;
            
            try
            {
                strPort = strAutoDialTarget.Substring(strAutoDialTarget.LastIndexOf(":") + 1, (strAutoDialTarget.Length - (strAutoDialTarget.LastIndexOf(":") + 1)));
                if (strAutoDialTarget.IndexOf("'") >= 0)
                {
                    strHostname = strAutoDialTarget.Substring(strAutoDialTarget.IndexOf("'") + 1);
                    strHostname = strHostname.Remove(strHostname.LastIndexOf("'"));
                    log.Info(Name + ". Performing DNS resolve for: " + strHostname);
                    _ipAdress = Dns.GetHostAddresses(strHostname).First(a => a.AddressFamily == AddressFamily.InterNetwork);
                }
                else
                {
                    strHostname = strAutoDialTarget.Substring(strAutoDialTarget.IndexOfAny("0123456789".ToCharArray()));
                    strHostname = strHostname.Remove(strHostname.LastIndexOf(":"));
                    _ipAdress = IPAddress.Parse(strHostname);
                }
                iPort = int.Parse(strPort);
                strAutoDialIP = _ipAdress.ToString();
                strAutoDialPort = iPort.ToString();
            
                log.Info(Name + ". Dialing: " + _ipAdress.ToString() + ":" + strPort);

                _mSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                // Launches thread for blockingmode 'Connect' on TCP-Socket
                Thread _tcpThread = new Thread(doConnect);
                IpData _ipd = new IpData();
                _ipd.ipAdress = _ipAdress;
                _ipd.iPort = iPort;
                
                _tcpThread.Start(_ipd);
            }
            catch (Exception ex)
            {
                log.Error(Name + ". Exception at ATD on " + Name + ": " + ex.Message);
            }
        }

        public void doConnect(object pIpd)
        {
            if (!fDialOutInProgress)
            {
                this.fDialOutInProgress = true;
                IpData _ipd = pIpd as IpData;
                IPEndPoint _ipe = new IPEndPoint(_ipd.ipAdress, _ipd.iPort);
                DateTime dtDialStart = DateTime.Now;
                bool fOutgoingCallQueued = true;                  // Used if UDPhandshake doesnt happen at the time the guy on the remote side listens...
                if (_udp2tcpStopwatch == null)
                {
                    _udp2tcpStopwatch = new Stopwatch();
                }
                System.Threading.Thread.Sleep(20);
                
                // Send UDP-Handshake with receiving UDP-Port
                dialTarget = _ipe;
                UDPThread.SendUdpInitiateConnect(_ipe);
                _udp2tcpStopwatch.Reset();
                _udp2tcpStopwatch.Start();
                while (_udp2tcpStopwatch.ElapsedMilliseconds < 10000 && fOutgoingCallQueued != false)
                {
                    
                    _udp2tcpStopwatch.Start();
                    if (dtTimeOfLastSerialChar > dtDialStart)
                    {
                        // A character came in on serial while dialing - it must be a keyabort!
                        log.Info("KeyAbort");
                        _atP.resetATstring();
                        this.PurgeQueue();
                        writeMessageCR("NO CARRIER", false);
                        fOutgoingCallQueued = false;                            // discard the call...
                    }
                    if (fOutgoingTcpConnAllowed != false)
                    {
                        if (log.IsDebugEnabled)
                        {
                            log.Debug(Name + ". UDP answer for " + Name + " received after : " + _udp2tcpStopwatch.ElapsedMilliseconds.ToString() + " ms");
                        }
                        connectToTCP(_ipd.ipAdress, _ipd.iPort);                   // Do connect
                        fOutgoingTcpConnAllowed = false;                            // for next outgoing call...
                        fOutgoingCallQueued = false;                                // leave loop...
                    }
                    System.Threading.Thread.Sleep(1);
                    _udp2tcpStopwatch.Stop();
                }
               
                if (fOutgoingCallQueued)
                {
                    
                    if (log.IsDebugEnabled)
                    {
                        log.Debug(Name + ". No UDP answer for " + Name + " received after: " + _udp2tcpStopwatch.ElapsedMilliseconds.ToString() + " ms, sending SYN anyway");
                    }
                    connectToTCP(_ipd.ipAdress, _ipd.iPort);              // Ok, we couldn't get the UDP handshake done, but we are lovely optmist we shall give it a try
                }
                fOutgoingTcpConnAllowed = false;                          // for next outgoing call...
                dialTarget = null;
                this.fDialOutInProgress = false;
                if (log.IsDebugEnabled)
                {
                    log.Debug(Name + ". doConnect bye!");
                }
            }
            else
            {
                log.Info(Name + ". Dial out already in progress, try again later...");
            }

           
        }
        public void writeMessageCR(string pMessage, bool pNoCRbeforeText)
        {
            byte[] _byteCR = new byte[1] { 13 };
            byte[] _byteLF = new byte[1] { 10 };
            if (!pNoCRbeforeText)
            {
                Write(ref _byteCR[0], 1);
                Write(ref _byteLF[0], 1);
            }
            WriteStr(pMessage);
            Write(ref _byteCR[0], 1);
            Write(ref _byteLF[0], 1);
        }

        /// <summary>
        /// Called when a character is received on the open com port. The number of bytes available in the read buffer is param passed
        /// </summary>  
        public void VcomPort_OnRX(int iBytesInBuff)
        {
            dtTimeOfLastSerialChar = DateTime.Now;
            if (log.IsDebugEnabled)
            {
                log.Debug(Name + " bytes#: " + iBytesInBuff + ", IP: " + targetIP);
            }
            if ((targetIP == "") || (targetIP == null))
            {
                // read bytes 
                byte[] _tmpATbuffer = ReadArray(iBytesInBuff) as byte[];
                // parsing AT-Commands        
                _atP.processATcmd(ref _tmpATbuffer); 
            }
        }

        /// <summary>
        /// Creates the ports for this process on all ports that are configured in the application settings
        /// </summary>     
        public static void buildConfiguredPorts()
        {
            htVcomPorts.Clear();
            appSet.Load();
            for (int i = 0; i < appSet.ComCount; i++)
            {
                string strCurrentVCOM = "";
                strCurrentVCOM = appSet.Get_com_name(i);
                if (strCurrentVCOM != null)
                {
                    try
                    {
                        VcomPort _CurrentPort = new VcomPort(strCurrentVCOM);

                        _CurrentPort.DeleteOnExit = true;

                        htVcomPorts.Add(strCurrentVCOM, _CurrentPort);
                    }
                    catch (Exception ex)
                    {
                        log.Info("Exception occured at building the virtual com port " + strCurrentVCOM + "! " + ex.Message);
                        continue;
                    }
                }
            }            
        }
        /// <summary>
        /// Gets the VcomPort instance from the hashtable by its name
        /// </summary> 
        public static VcomPort getPortByName(string pPortName)
        {
            VcomPort _curPort;
            if (VcomPort.htVcomPorts.TryGetValue(pPortName, out _curPort))
            {
                return _curPort;
            }
            else
            {
                return null;          
            }
        }

        /// <summary>
        /// Gets the VcomPort instance from the hashtable by its ID, either exact match or substring
        /// </summary> 
        public static VcomPort getPortByID(string pPortID, bool pExactMatch)
        {            
            foreach (KeyValuePair<string, VcomPort> _curKV in VcomPort.htVcomPorts)
            {
                if (pExactMatch)
                {
                    if (_curKV.Value.strID.Equals(pPortID))
                    {
                        return _curKV.Value;
                    }
                }
                else
                {
                    if (pPortID.Contains(_curKV.Value.strID))
                    {
                        return _curKV.Value;
                    }
                }
            }
            return null;
        }


        private static VcomPort getAnyPort()
        {
            foreach (KeyValuePair<string, VcomPort> _curKV in VcomPort.htVcomPorts)
            {
                if (_curKV.Value != null)
                {
                    return _curKV.Value;
                }
            }
            return null;  
        }

        /// <summary>
        /// Resets busno, there can only be one call of that method from any port per application
        /// </summary> 
        public static void resetBus()
        {
            if (getAnyPort() != null && getAnyPort().ResetBus())
            {
                log.Info("ResetBus suceeded!");
                return;
            }
            log.Info("ResetBus failed!");
        }
        /// <summary>
        /// Creates all configured ports
        /// </summary> 
        public static void createPorts()
        {
            try
            {
                    foreach (KeyValuePair<string, VcomPort> _cur in VcomPort.htVcomPorts)
                    {
                        if (!_cur.Value.IsCreated)
                        {
                            if (_cur.Value.CreatePort(_cur.Key))
                            {
                                log.Info("Create " + _cur.Key + " succeeded!");
                            }
                            else
                            {
                                log.Info("Create " + _cur.Key + " failed!");
                                if (_cur.Value.Attach(_cur.Key))
                                {
                                    log.Info("Attach " + _cur.Key + " succeeded!");
                                }
                                else
                                {
                                    log.Info("Attach " + _cur.Key + " failed!");
                                }
                            }
                        }
                    }
            }
            catch (Exception ex)
            {
                log.Error("Exception at creating Ports", ex);
            }
           
        }
        /// <summary>
        /// this deletes the VCOM ports of the current application instance
        /// </summary>
        public static void deletePorts()
        {
            foreach (KeyValuePair<string, VcomPort> _cur in VcomPort.htVcomPorts)
            {
                log.Info("VCOM-Port " + _cur.Key + " deletion pending");
                if (_cur.Value.Delete())
                {
                    log.Info("VCOM-Port " + _cur.Key + " deletion succesful");
                }
                else
                {
                    log.Info("VCOM-Port " + _cur.Key + " deletion failed");
                }
            }
        }

        /// <summary>
        /// Connect to TCP-Target and launches Serverthread for the two-way communication over the socket
        /// </summary>
        /// <param name="pIP">IPAdress object</param>   
        /// <param name="pPort">remote port number</param>
        public void connectToTCP(IPAddress pIP, int pPort)
        {
            try
            {
                if (_mSocket != null && !_mSocket.Connected)
                {
                    _mSocket.Close();                                     // never connected, e.g. the one from prepareConnect
                }
                _mSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                log.InfoFormat("{0},{1},{2}", _mSocket.GetHashCode(), pIP, pPort);
                ServerThread.kill(this);
                if (!_mSocket.Connected)
                {
                    _mSocket.Connect(pIP, pPort);
                    targetIP = pIP.ToString();
                    // create server thread
                    new ServerThread(_mSocket, this);
                }
            }
            catch (Exception ex)
            {
                log.Info(Name + ". Exception occured at connecting to a TCP Host " + ex.Message);
                _mSocket.Close();
                if (_atP.fInCommandmode && targetIP == "")
                {
                    this.writeMessageCR("NO CARRIER", false);
                }
              
            }
        }

        /// <summary>
        /// Creates a new ServerThread based on an accepted TCP connection
        /// </summary>  
        public void acceptTCP(Socket pSocket)
        {
            ServerThread _cst = null;
            if (fCmdmOnIncomingConn)
            {
                // incoming connection requires CMDM on
                _cst = new ServerThread(pSocket, this, true);
            }
            else
            {
                _cst = new ServerThread(pSocket, this);
            }
            if (_cst == null)
            {
                throw new Exception(Name + ". AcceptTCP could not create Thread!");
            }
        }

        /// <summary>
        /// Kilss any active ServerThread of this VcomPort
        /// </summary>  
        public void stopServerThread()
        {
            try
            {
                ServerThread.kill(this);
            }
            catch (Exception ex)
            {
                log.Info(Name + ". Exception occured at stopping a ServerThread: " + ex.Message);
            }
        }
        /// <summary>
        /// Returns the target IP of a specfic VcomPort, the port is determined by its com port name
        /// </summary> 
        internal static string getTcpStatus(string pComName)
        {
            VcomPort _thePort = getPortByName(pComName);
            string _targetIp = "";
            if (_thePort != null)
            {
                _targetIp = _thePort.targetIP;               
            }
            return _targetIp;
        }

        /// <summary>
        /// Keeps Leased Lines alive, will be called by own thread
        /// </summary>     
        private void checkLL()
        {
            while (true)
            {
                if (!this.fDialOutInProgress && this.targetIP == "" && fAutoDialIP && fLeasedLine && fIsPortOpened)
                {
                    log.Info(Name + ": Autodial initiated again by system");
                    this.prepareConnect();
                }
                System.Threading.Thread.Sleep(2000); // sleeps 2 secs
            }
        }
               
    }
}
