using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Diagnostics;
using System.Reflection;

using log4net;

namespace VCOM_Server
{
	/// <summary>
	/// Accepts plain TCP connections, reads an ID string, and hands the socket to the port
	/// configured with that ID. It also supports the UDP-negotiated accept in assignVCOM.
	/// </summary>
	class TcpListenThread
	{
		private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        
        private Thread thListen;
		
		// Statusvariable, ob Thread läuft...
		public static bool fRunning = false;
		public static bool fStop = false;
		
		// Event für Callback...
		public static ManualResetEvent tcpClientConnected = new ManualResetEvent(false);
		
		// socket und port für den listener und udp retourstream
		private Socket _TcpSocket;
		/// <summary>
		/// The listener and port are static, so each new instance replaces the listener used by
		/// assignVCOM.
		/// </summary>
		private static int iTcpListenPort;
		
		// tcplistener, soll udp auth zusammentreffen wird er nach empfang von syn udp gebunden
		// und beim empfang von udp ack wieder gestoppt, soll nur in auth situationen aktiv sein.
		// bei erfolgreichem listening auf dem port wird aabhängig vom auth-syn ein udp retour gesendet.
		private static TcpListener _lsnr;
		
		// zeitmessung für tcp-auth , rückgabewerte falls wenn vorher eine aktive tcp verbindung für den port vorlag
		// nach komplettem vernichten der alten verbindung kann die neue angenommen werden...
		private bool fAcceptTcp = true;

		public TcpListenThread()
		{
			VComAppSettings app = new VComAppSettings();
			app.Load();
			
			// hole den tcp-port kurz vor starten des Threads, falls in der Config was geändert wurde...
			iTcpListenPort = Int32.Parse(app.tcp_listen_port);
			
			// setze den tcpListener...
			_lsnr = new TcpListener(IPAddress.Any, iTcpListenPort);

			// nur starten wenn udp_check nicht aktiv ist
			if (!Boolean.Parse(app.udp_check))
			{				
				thListen = new Thread(new ThreadStart(this.Run));
				thListen.IsBackground = true;
				thListen.Start();
			}
		}

		// Bei gestarteter Thread-Funktion:
		// hier werden alle eigenen TCP-Verbindungen angenommen. Wird ein request für einen bestimmten Port abgesendet, so wird die eigentliche DoAcceptTcpClientCallback
		// aufgerufen, hierbei wird geprüft ob der Port bereits vergeben und erreichbar ist. (!! es darf nur eine verbindung erfolgen, keine ringsignal-mechanismus)
		// ist der Port nicht erreichbar so wird versucht den server zu 'verbinden'. Nach langer ausprobierzeit (timeout) wird der versuch aufgegeben.
		// wird der port im timeout verfügbar, so wird initial die Klasse übergeben welche den Port zugewiesen bekommen hatte. dies läuft wiederum so ab dass der starlist/serverthread
		// gestoppt wird und ein portwechsel initiiert wird, dann die neue verbindung dem port finalisiert wird.
		public void Run()
		{
			try
			{
				// A backlog of 0 lets the OS pick its own minimal queue length.
				_lsnr.Start(0);

				log.Info("Waiting for Tcp connections on " + _lsnr.LocalEndpoint.ToString());
			
				// sende variablen freigeben, wird zB beim stoppen der AuthTCP im TcpAcceptClbk benötigt
				fRunning = true;
				// At most one accept is pending at a time; the callback sets tcpClientConnected to
				// release this loop once it has finished with the connection.
				while (fRunning)
				{
					// Reset happens before the accept starts, so a Set from the callback cannot be
					// lost before WaitOne.
					tcpClientConnected.Reset();
					if (fAcceptTcp)
					{
						_lsnr.BeginAcceptSocket(new AsyncCallback(DoAcceptTcpClientCallback), _lsnr);
						fAcceptTcp = false;
					}
					tcpClientConnected.WaitOne();
					
					fAcceptTcp = true;
					// fStop is only checked after a connection cycle ends, so stopping takes
					// effect on the next callback.
					if (fStop)
					{
						log.Info("Stopping normal TCP-Listener. UDP auth is needed now!");
						_lsnr.Stop();
						fAcceptTcp = false;
						fRunning = false;
					}
				}
			}
			catch (Exception e)
			{
				log.Error(e);
			}
		}

		public void DoAcceptTcpClientCallback(IAsyncResult ar)
		{
			string tAuthID ="";
			bool fIncTcpListener = true;

			TcpListener _TcpListener = (TcpListener) ar.AsyncState;
			Stopwatch swAuth = new Stopwatch();
			swAuth.Reset(); swAuth.Start();
			try
			{
				// Fails with an exception when the listener has been stopped; the loop is released
				// and returns without authenticating.
				_TcpSocket = _TcpListener.EndAcceptSocket(ar);
				log.Info("TCP connected to IP: " + _TcpSocket.RemoteEndPoint.ToString() + ", waiting for TCP authentication...");
			}
			catch (System.Exception e)
			{
				fIncTcpListener = false;
				
				log.Info("External closure of asynchronous TCPlistener callback");
                if (log.IsDebugEnabled)
                {
                    log.Debug(e);
                }
				fAcceptTcp = true;
				tcpClientConnected.Set();
				return;
			}
			// timeout in ms...
			while(swAuth.ElapsedMilliseconds < 10000 && fIncTcpListener != false )
			{
				try
				{
					swAuth.Start();
					byte[] bData = new Byte[40];
					// auth id länge derzeit 8 zeichen +(\CR) eingetroffen? prüfen...
					if (_TcpSocket.Poll(10,SelectMode.SelectRead))
					{
						int iReceived = _TcpSocket.Receive(bData, 0, bData.Length, SocketFlags.None);
						if (iReceived <= 0)
						{
							log.Info("FIN/RST detected!");
							fIncTcpListener = false;
						}
						else
						{
							tAuthID += System.Text.Encoding.ASCII.GetString(bData, 0, iReceived);
							// The accumulated ID is limited to 40 characters; longer input is
							// treated as an error and the socket is closed in the catch block.
							if (tAuthID.Length > 40)
							{
								throw new Exception("TCP authentication string larger than 40, closing connection now..");
							}

							// einen com port abfragen der die ankommenden tcp-authids als portid vorkonfiguriert hat.
							VcomPort _vcPort = VcomPort.getPortByID(tAuthID, false);
							if (_vcPort != null)
							{
								log.Info("ID authentication for " + _vcPort.Name +  " recognized!");
								_vcPort.writeMessageCR("RING " + _vcPort.strID, false);

								// falls für diesen Port bereits irgendei serverthread läuft, diesen stoppen...
								ServerThread sthread = ServerThread.getThreadByPort(_vcPort);
								if (sthread != null)
								{
									log.Info("TCP Connection for Port " + _vcPort.Name + " already exists. Terminating existing connection now...");
									sthread.stop = true;
									// Busy-waits with no timeout until the old server thread
									// reports it has stopped, so that only one connection is bound
									// to the port.
									while (sthread.running)
									{
										Console.Write(".");
										Thread.Sleep(50);
									}
									Console.WriteLine();
								}
								fIncTcpListener = false;
								_vcPort.fAuthenticatedByTCP = true;
								// The handover runs on its own thread, so the callback can return
								// and release the accept loop.
								Thread thConnect = new Thread(new ParameterizedThreadStart(doConnect));
								StData _StData = new StData();
								_StData._socket = _TcpSocket;
								_StData._vcport = _vcPort;
								thConnect.Start(_StData);
							}
						}
					}
					
					// Timeout des Stopwatches runtersetzen...
					swAuth.Stop();
				}
				catch(Exception e)
				{
					log.Error("Exception at TcpListenerClb", e);
					// auch eine neue TCP-Connection muss von unserer Seite sauberm aufgefasst und geschlossen werden können
					// mittels UDP-Command kann dann eine neue TCP-Verbindung zugewiesen werden.
					if (_TcpSocket != null) _TcpSocket.Close();
					swAuth.Stop();
					fAcceptTcp = true;
					tcpClientConnected.Set();
					return;
				}
			}
			
			// Die Verbindung ist hier nicht angekommen und somit ggf. aufräumen...
			if ( VcomPort.getPortByID(tAuthID, false) == null && _TcpSocket != null)
			{
				log.Info("TCP Authentication timed out, closing socket now...");
				try
				{
					_TcpSocket.Disconnect(true);
					_TcpSocket.Close();
				}
				catch( Exception ex )
				{
					log.Error("Exception at closing socket! ", ex );
				}
			}
			
			tcpClientConnected.Set();
			fAcceptTcp = true;
		}
		public void doConnect(object pStData)
		{
			StData _stData = pStData as StData;
			_stData._vcport.acceptTCP(_stData._socket);
		}
		
		// falls eine ID als Port nicht vorhanden ist so kann ein beliebig verfügbarer Port zugewiesen werden.
		// das geschied im UdpAuth-Thread und muss nur bei demselben Auth aufgerufen werden der im xml-file auch den
		// port zugewiesen hat. Dann kann der eigentliche Port im Server-Thread tcpAcceptClbk nicht direkt vernichtet,
		// sondern muss explizit von hier aus mit dem TcpLsnr gestoppt werden.
		// Ist der Port vergeben, so kann der Server einmalig und relativ kurz (UDP-ACk) auf diesem schauen ob bereits die andere Verbindung vorliegt.
		// ist der fall evtl der recover eines mittlerweile neu aufgebauten Modemsessionprozesses und der Wiederherstellung der TCP-Verbindung dann
		// muss versucht werden die bestehende Verbindung zu vernichten um dann den ersten Vetsuch der TCP_Verbindung aufgrund der Anruf-Sitaution (UDP_syn) auf dem Port
		// zu zulassen.
		// Ist die 'erste' TCP-Verbindung weg, so startet nach Unterbrechung des Threads im Serverthread/Tcpclb der Thread für den listener dann wieder auf denselben Port.
		// diese Funktion muss nur aufgerufen werden, wenn der port nicht statisch, also nichtverhandelbar ist.
		// der udp-retour wird im callback gesendet.
		public static void assignVCOM(VcomPort pPort, IPEndPoint pIPendpoint)
		{
			Stopwatch UDPACKWaitTimer = new Stopwatch();
			Socket TCPsocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
			try
			{
			// wird noch im sw-timer-rahmen ausgeführt
			UDPACKWaitTimer.Reset(); UDPACKWaitTimer.Start();

			// der stoppt auch den listenerthread falls eine verbindung da ist
			ServerThread.kill(pPort);

			// den Tcp listener lassen, einfach wieder starten und hoffen das die alte verbindung auch sauber
			// geschlossen wurde, ansonsten schlägt der tcp auth Versuch fehl und nach timeout wird der port wieder in die freipool zurückgesetzt...

			// tcpclient und tcplistenerport anfang freigabe
			// std-port für den listener wiedter freigeben.
			_lsnr.Start();

			UDPThread.SendUdpCommit(pIPendpoint);

            tcpClientConnected.Reset();
			// The ref parameters only copy references; the accepted socket comes back through
			// _autData._TcpSocket, not through TCPsocket.
			UdpAuthClbData _autData = new UdpAuthClbData(ref _lsnr, ref TCPsocket);
			_lsnr.BeginAcceptSocket(new AsyncCallback(DoAcceptTcpClientCallbackOnUdp), _autData);

			// A timeout is not treated as an error; the unconnected placeholder socket is then
			// detected and closed below.
			tcpClientConnected.WaitOne(15000,true);
			// Stopping the listener cancels a still-pending accept; its callback then throws and
			// only logs the error.
			_lsnr.Stop();
			UDPACKWaitTimer.Stop();
			if (_autData._TcpSocket != TCPsocket)
				TCPsocket.Close();
			TCPsocket = _autData._TcpSocket;
			}
			catch (Exception e)
			{
				log.Error("Error at assignVcom ", e);
			}
			finally
			{
				UDPACKWaitTimer.Reset();
			}
			
			// es kann sein dass bereits ein VcomRing auf dem port eintraf so dass die Abrufmethoden für tcp (break [540- 740ms] auf eine connection warten mit ggf. timeout [5000ms])
			// versagen könnten. für diesen fall kann diese vcall einmalig genutzt werden, hierbei ist dann auch das Ereignis eingetroffen dass ein tcpclient auf dem port eingetroffen ist,
			// so dass kein sende on tcpclient-statement benötigt wird den listener nochmal auszuführen.
			if (!TCPsocket.Connected)
			{
				log.Info("No tcp socket for this udp connection request available, maybe syn wasn't sent in time");
				TCPsocket.Close();
				return;
			}
			pPort.acceptTCP(TCPsocket);
			ServerThread.printThreadList();
		}
		private static void DoAcceptTcpClientCallbackOnUdp(IAsyncResult ar)
		{
			try
			{
				UdpAuthClbData _autData = (UdpAuthClbData) ar.AsyncState;
				TcpListener _TcpListener = _autData._TcpListener;
				Socket _TcpSocket = _TcpListener.EndAcceptSocket(ar);
				_autData._TcpSocket = _TcpSocket;
				
				log.Info("TCP connected to IP: " + _TcpSocket.RemoteEndPoint.ToString());
				
				// Set only on success; on failure assignVCOM waits until its timeout runs out.
				tcpClientConnected.Set();
			}
			catch( Exception e )
			{
				log.Error("Error at DoAcceptTcpClientCallbackOnUdp, probably authentication timeout? " + e.Message );
			}
		}
		
	}

	// Subklasse von StData um die tcp und port-info bei einer tcp-Verbindung zu übergeben...
	class StData
	{
		internal VcomPort _vcport;
		internal Socket _socket;
	}
	// hilfsklasse um bei tcp auth via udp tcp socket und listener zu übergeben...
	class UdpAuthClbData
	{
		internal TcpListener _TcpListener;
		internal Socket _TcpSocket;
		internal UdpAuthClbData(ref TcpListener pLsnr, ref Socket pSocket)
		{
			_TcpListener = pLsnr;
			_TcpSocket = pSocket;
		}
	}
}
