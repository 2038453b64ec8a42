/*
 * Bridges an accepted TCP socket and a virtual COM port. The constructor reads buffer sizes from
 * the settings, configures the socket, records the peer address on the port, registers this object
 * for the port and subscribes six port events. It then raises DCD, sends a CONNECT line and starts
 * a background thread on Run. Run starts the serial read timer and polls the socket until fLoop
 * clears or stop is set. It then undoes the setup: it stops the timer, clears the port's targetIP,
 * drops DCD, closes the socket, unsubscribes and unregisters.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace VCOM_Server
{
    public partial class ServerThread
    {
        /// <summary>
        /// Bridges the port and the connected socket on its own thread, registered for the port
        /// </summary>
        public ServerThread(Socket pSocket, VcomPort pVcomPort)
        {
            appSet = new VComAppSettings();
            appSet.Load();
            // Int32.Parse throws on non-numeric text, so a bad setting ends the constructor before
            // the port is touched or this thread is registered.
            RX_BUFFER_SIZE = Int32.Parse(appSet.MAX_RSREC_BUFFER);
            MAX_TCPREC_BUFFER = Int32.Parse(appSet.MAX_TCPREC_BUFFER);
            // The socket's receive buffer matches the TCP receive array. For example, a
            // MAX_TCPREC_BUFFER of "4096" gives both 4096 bytes.
            RX_TCPWINDOWSIZE = MAX_TCPREC_BUFFER;
            bTcpInData = new byte[MAX_TCPREC_BUFFER];

            _vcomPort = pVcomPort;
            _strVCOM = _vcomPort.Name;
            _mSocket = pSocket;
            _mSocket.ReceiveBufferSize = RX_TCPWINDOWSIZE;
            _mSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, _vcomPort.fKeepAlive);
            Stream = new NetworkStream(_mSocket);
            strUpTime = DateTime.Now.ToString();
            _vcomPort.targetIP = ((IPEndPoint)_mSocket.RemoteEndPoint).Address.ToString();
            // RTS is up while an application holds the port open
            fIsRTS = _vcomPort.IsOpened;

            addThread(_vcomPort, this);
            _vcomPort.OnOpenClose += vcomPort_OnOpenClose;
            _vcomPort.OnDTR += vcomPort_OnDTR;
            _vcomPort.OnRTS += vcomPort_OnRTS;
            _vcomPort.OnRxChar += vcomPort_OnRxChar;
            _vcomPort.OnHandFlow += vcomPort_OnHandFlow;
            _vcomPort.OnLineControl += _vcomPort_OnLineControl;

            // System.Timers.Timer throws on an interval of zero or less, so Math.Max keeps it at 1
            // ms or more. The timer is only created here and starts in Run.
            _SerialReadTimer = new System.Timers.Timer(Math.Max(1, _vcomPort.iSerialReadDelay));
            _SerialReadTimer.Elapsed += _SerialReadTimer_Elapsed;

            // The application sees carrier and a CONNECT line with the port's baud rate, e.g.
            // CONNECT 9600, before the AT parser is taken out of command mode.
            _vcomPort.SetDCD(true);
            _vcomPort.writeMessageCR("CONNECT " + _vcomPort.Baudrate, false);
            _vcomPort._atP.fInCommandmode = false;
            fProcessedByRemoteHost = false;
            log.Info(strVCOM + ". Connected to " + _vcomPort.targetIP + " since " + strUpTime);

            // running is set before the thread starts, so a caller checking it right after
            // construction sees true. Run clears it as its very last step.
            running = true;
            thrMain = new Thread(Run);
            thrMain.IsBackground = true;
            thrMain.Start();
        }

        /// <summary>
        /// Moves data both ways until stop is set or the peer closes
        /// </summary>
        private void Run()
        {
            try
            {
                // Elapsed fires on thread-pool threads, so serial reads run alongside this polling
                // loop rather than inside it.
                _SerialReadTimer.Start();
                while (fLoop && !stop)
                {
                    checkForTcpData();
                    // Math.Max keeps the pause at 1 ms or more even when the configured delay is 0
                    // or negative.
                    Thread.Sleep(Math.Max(1, _vcomPort.iTcpReadDelay));
                }
            }
            catch (Exception ex)
            {
                log.Error(strVCOM + ". Exception in ServerThread ", ex);
            }
            // The teardown runs after a normal loop exit and after a caught exception alike.
            _SerialReadTimer.Stop();
            _SerialReadTimer.Dispose();
            _vcomPort.targetIP = "";
            _vcomPort.SetDCD(false);
            // Shutdown can throw if the peer already dropped the connection. The exception is
            // swallowed so that Close, the unsubscribes and the unregistering still run.
            try
            {
                _mSocket.Shutdown(SocketShutdown.Both);
            }
            catch (Exception)
            {
            }
            _mSocket.Close();
            // Removing the handlers keeps later port events from reaching this finished object.
            _vcomPort.OnOpenClose -= vcomPort_OnOpenClose;
            _vcomPort.OnDTR -= vcomPort_OnDTR;
            _vcomPort.OnRTS -= vcomPort_OnRTS;
            _vcomPort.OnRxChar -= vcomPort_OnRxChar;
            _vcomPort.OnHandFlow -= vcomPort_OnHandFlow;
            _vcomPort.OnLineControl -= _vcomPort_OnLineControl;
            fProcessedByRemoteHost = false;
            // If another thread has been registered for the port since, its registration is left
            // in place. Only this object's own entry is detached.
            if (getThreadByPort(strVCOM) == this)
            {
                detachThread(strVCOM);
            }
            log.Info(strVCOM + ". Connection to TCP host closed");
            running = false;
        }
    }
}
