/*
 * Listens for UDP datagrams on the configured port and uses them to coordinate TCP dialing between
 * virtual COM ports and remote peers. The constructor binds a shared static UdpClient, creating it
 * only if none exists, and starts a background loop. When fListen is set, that loop posts one
 * BeginReceive; fListen stays cleared until ReceiveCallback or an error sets it again, so only one
 * receive is pending at a time. A matching commit datagram enables outgoing connects for ports
 * whose dialTarget is the sender. Other datagrams containing "YEC" select a port by ID and either
 * refuse or hand the sender to TcpListenThread. The static send methods create the client on
 * demand, and shutdown is driven by the fStop field.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Reflection;

namespace VCOM_Server
{
    class UDPThread
    {
        /// <summary>
        /// Holds the most recently constructed instance; getInstance returns it or builds a new
        /// one, and Run clears it at shutdown.
        /// </summary>
        private static UDPThread _instance = null;
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        public string strName;
        public bool fStop;
        public bool fRunning;
        private bool fLoop = true;
        private bool fListen = true;
        private Thread thrMain;
        AsyncCallback clbRecUDP;
        IAsyncResult iRes;
        /// <summary>
        /// These statics are shared between instances and the static send methods; the constructor
        /// reuses any that already exist.
        /// </summary>
        static UdpState _udpState;
        /// <summary>
        /// EndReceive overwrites this with each datagram's sender; the reply and the endpoint
        /// matching below both use it.
        /// </summary>
        IPEndPoint _RemoteipEndPoint;
        static IPEndPoint _LocalipEndPoint;
        static UdpClient _udpClient;
        /// <summary>
        /// Set by the constructor. If a send method creates the client before any instance exists,
        /// it is still 0, and the socket binds to a port chosen by the system.
        /// </summary>
        public static int iUDPport;

        public UDPThread()
        {
            VComAppSettings appSet = new VComAppSettings();
            appSet.Load();
            // Int32.Parse throws on a non-numeric setting, and the exception reaches the caller.
            iUDPport = Int32.Parse(appSet.udp_listen_port);
            
            if (_LocalipEndPoint == null)
            {
                 _LocalipEndPoint = new IPEndPoint(IPAddress.Any, iUDPport);
            }
            
            if (_udpClient == null)
            {
                // Binding throws a SocketException if the port is already in use.
                _udpClient = new UdpClient(_LocalipEndPoint);
            }
            strName = DateTime.Now.ToLongTimeString();
            clbRecUDP = new AsyncCallback(ReceiveCallback);

            log.Info("Waiting for UDP Messages on " + _LocalipEndPoint.ToString());
            thrMain = new Thread(Run);
            // Running as a background thread means this loop does not keep the process alive.
            thrMain.IsBackground = true;
            thrMain.Start();
            _instance = this;
        }

        public void Run()
        {            
            // Program.Shutdown polls this flag and continues only after Run sets it back to false.
            fRunning = true;
            while (fLoop)
            {
                try
                {
                    System.Threading.Thread.Sleep(500);
                    if (fListen)
                    {
                        ReceiveMessages();
                    }
                }
                catch (Exception ex)
                {
                    log.Error("Exception at UDP main thread ", ex);
                }
                // Closing the socket completes any pending receive; ReceiveCallback then sees
                // fStop and does nothing. Clearing the statics lets a later instance bind afresh.
                if (fStop)
                {
                    fLoop = false;
                    log.Info("Shutting down UDP Server in progress...");
                    _udpClient.Client.Close(100);
                    _udpClient = null;
                    _instance = null;
                    fRunning = false;
                }
            }
            log.Info("Shutdown of UDP Server complete");               
        }
      
        private void ReceiveMessages()
        {
            // fListen is cleared first so that Run posts no second receive while this one is
            // pending; ReceiveCallback or the catch below sets it again.
            fListen = false;
            try
            {
                if (_udpState == null)
                {
                    _udpState = new UdpState();
                }

                // The state object carries the client and endpoint, but ReceiveCallback reads the
                // instance fields directly.
                _udpState.endPoint = _RemoteipEndPoint;
                _udpState.client = _udpClient;
                log.Info("Listening for UDP-Messages");
                iRes = _udpClient.BeginReceive(clbRecUDP, _udpState);
                System.Threading.Thread.Sleep(500);
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Error("Exception at UDP receiving Messages ", ex);
                }
                else
                {
                    log.Error("Exception at UDP receiving Messages " + ex.Message);
                }
                fListen = true;
            }
            
        }
        private void ReceiveCallback(IAsyncResult ar)
        {
            log.Debug("UDP Datagram received: ");
            try
            {              
                    if (!fStop)
                    {

                        byte[] _answer = new byte[10];
                        // This fills _RemoteipEndPoint with the sender's address and port.
                        Byte[] receiveBytes = _udpClient.EndReceive(ar, ref _RemoteipEndPoint);
                        string strReceived = Encoding.ASCII.GetString(receiveBytes);  
                        // The datagram must equal this fixed six-byte message exactly to count as
                        // a commit.
                        string strNewCommit = Encoding.ASCII.GetString(new byte[] { (byte)'Y', (byte)'E', (byte)'C', (byte)'$', (byte)'\x0006', (byte)'*'} );

                        log.Info("UDP-Inbox: " + strReceived + ", Remote: " + _RemoteipEndPoint.ToString());
                        // Listening resumes before the datagram is handled, so Run posts the next
                        // receive on its next pass.
                        fListen = true;
                        // Datagrams without "YEC" are only logged.
                        if (strReceived.Contains("YEC"))
                        {
                            if (strReceived.Equals(strNewCommit))
                            {
                                foreach (VcomPort _dialPort in VcomPort.htVcomPorts.Values)
                                {
                                    // IPEndPoint equality needs both the address and the port to
                                    // match the dialTarget set by doConnect. That method polls
                                    // fOutgoingTcpConnAllowed for up to 10 seconds.
                                    if (_RemoteipEndPoint.Equals(_dialPort.dialTarget))
                                    {
                                        _dialPort.fOutgoingTcpConnAllowed = true;
                                    }
                                }
                                log.Info("Correct UDP commit for UDP request of outgoing TCP connection received, sending SYN now...");
                            }
                            else
                            {                                                                        
                                // request of incoming connection(either TCPserver-Mode or PASSIVECONNECT=OFF), do reverse dial
                                VcomPort _connPort = VcomPort.getPortByID(strReceived, false);
                                // The non-exact lookup returns the first port whose strID is
                                // contained in the datagram; if no port matches, the datagram is
                                // ignored.
                                if (_connPort != null)
                                {
                                    _connPort.fOutgoingTcpConnAllowed = false;
                                    // A refusal is sent only when the port is closed and
                                    // fAllowTcpOnClosedPort is false.
                                    if (!_connPort.fAllowTcpOnClosedPort && !_connPort.IsOpened)
                                    {
                                        // do not allow incoming connections on a closed port
                                        _answer = Encoding.ASCII.GetBytes("YEC$ CONNECTION DENIED - COM PORT IS CLOSED");
                                        _udpClient.Send(_answer, _answer.Length, _RemoteipEndPoint);
                                    }
                                    else
                                    {
                                        log.Info("Opening TCP Listener for " + _connPort.Name);
                                        // The serial side gets a line break, then "RING " with the
                                        // port ID, before the sender is passed to the TCP
                                        // listener.
                                        _connPort.writeMessageCR("", true);
                                        _connPort.writeMessageCR("RING " + _connPort.strID, false);
                                        TcpListenThread.assignVCOM(_connPort, _RemoteipEndPoint);                                        
                                    }                                 
                                }                                                                                           
                            }
                        }                       
                    }               
            }
            catch (Exception ex)
            {
                if (log.IsInfoEnabled)
                {
                    log.Info(ex.Message);
                }
                else
                {
                    log.Error("Exception at UDP callback " + ex.Message, ex);
                }
                // Listening is re-enabled after an error so that Run posts a new receive.
                fListen = true;               
            } 
        }
        /// <summary>
        /// Sends the fixed reply to the given endpoint, binding a client on iUDPport first if none
        /// exists.
        /// </summary>
        public static void SendUdpCommit(IPEndPoint pIpEndPoint)
        {
            // Commit message answering a request for an outgoing connection
            Byte[] _sendBytes = { (byte)'Y', (byte)'E', (byte)'C', (byte)'$', (byte)'\x0006', (byte)'+' };
            try
            {
                if (_udpClient == null)
                {
                    _LocalipEndPoint = new IPEndPoint(IPAddress.Any, iUDPport);
                    _udpClient = new UdpClient(_LocalipEndPoint);
                }
               _udpClient.Send(_sendBytes, _sendBytes.Length, pIpEndPoint);
            }
            catch (Exception ex)
            {
                if (log.IsInfoEnabled)
                {
                    log.Info(ex.Message);
                }
                else
                {
                    log.Error("Error at sending back UDP commit message ", ex);
                }
            }
        }
        /// <summary>
        /// Because the constructor starts the listening thread, calling this with no instance
        /// creates and starts a listener.
        /// </summary>
        public static UDPThread getInstance()
        {
          
            if (_instance == null)
            {
                return new UDPThread();                
            }
            else
            {
                return _instance;
            }
        }
        /// <summary>
        /// Makes sure a listener exists and waits 500 ms for it to start. If it has not started,
        /// this is only logged and the datagram is sent anyway.
        /// </summary>
        public static void SendUdpInitiateConnect(IPEndPoint pTargetEndPoint)
        {
            Byte[] _sendBytes = { (byte)'Y', (byte)'E', (byte)'C', (byte)'$', (byte)'\x0006', (byte)'\x0001' };
            try
            {
                if (_udpClient == null)
                {
                    _LocalipEndPoint = new IPEndPoint(IPAddress.Any, iUDPport);
                    _udpClient = new UdpClient(_LocalipEndPoint);
                }
                // Any new instance built here reuses the _udpClient just created above, because
                // the constructor binds only when it is null.
                UDPThread _udpThread = UDPThread.getInstance();
                System.Threading.Thread.Sleep(500);
                if (!_udpThread.fRunning)
                {
                    log.Error("UDP Listener timed out to come up!");
                }
                _udpClient.Send(_sendBytes, _sendBytes.Length, pTargetEndPoint);
            }
            catch (Exception ex)
            {
                if (log.IsInfoEnabled)
                {
                    log.Info(ex.Message);
                }
                else
                {
                    log.Error("Error at sending out Udp datagram for initiating an outgoing tcp connection. ", ex);
                }
            }
        }
    }
    /// <summary>
    /// Passed as the BeginReceive state object.
    /// </summary>
    internal class UdpState
    {
        internal IPEndPoint endPoint;
        internal UdpClient client;
    }
}
