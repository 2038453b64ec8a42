/*
 * Exercises the server end to end over real sockets. Each test starts its own ServerProcess,
 * reaches ports through SerialApp and plays the dialled host with a Peer placed at an offset from
 * TcpPort. Replies are checked as text. Console commands are typed into the server's standard
 * input, and their effect is read back from its collected output, from a port or from a peer.
 * Tests that change the environment do so before the server starts, so the child inherits the
 * change, and clear it in finally.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace VCom.Tests
{
    public class ServerTests
    {
        [Fact]
        public void AtCommandsOnAPortWithoutConnection()
        {
            using (ServerProcess server = new ServerProcess().StartConsole())
            using (SerialApp app = server.Open(5))
            {
                // With echo on, the reply starts with the command as typed, followed by a blank
                // line and OK.
                Assert.Equal("AT\r\r\nOK\r\n", app.Command("AT\r"));
                Assert.Contains("VCOM Test 1.0\r\n\r\nOK", app.Command("ATI\r"));
                // a backspace inside one read removes the character before it
                Assert.Contains("\r\nOK\r\n", app.Command("ATX\bI\r"));
                // Confirms that nothing of an ATI answer arrives after the OK that ended the
                // previous read.
                Assert.DoesNotContain("VCOM Test", app.ReadUntil("never", 300));
                // AT**STATUS? reports on the port the command came from, while AT**SYSTEM? lists
                // the configured ports.
                string status = app.Command("AT**STATUS?\r");
                Assert.Contains("COMPort: COM5", status);
                Assert.Contains("Virtual COM identification: VC000005", status);
                Assert.Contains("Port: COM6 ID: VC000006", app.Command("AT**SYSTEM?\r"));
                // The ERROR terminator stops the read; waiting for OK would take the full 3
                // seconds.
                Assert.EndsWith("ERROR\r\n", app.Command("AT&D\r", "ERROR\r\n"));
                // Joining both replies lets one assertion check the status printed after the
                // change.
                Assert.Contains("Close TCP on DTR drop: True", app.Command("AT&D1\r") + app.Command("AT**STATUS?\r"));
                Assert.Contains("Close TCP on DTR drop: False", app.Command("AT&D0\r") + app.Command("AT**STATUS?\r"));
                // ATO with no connection to return to is rejected, while ATH with none still
                // answers OK.
                Assert.EndsWith("ERROR\r\n", app.Command("ATO\r", "ERROR\r\n"));
                Assert.EndsWith("OK\r\n", app.Command("ATH\r"));
                // A line that does not start with AT is only echoed; 500 ms of reading for text
                // that never comes shows no reply follows.
                Assert.Equal("hello\r", app.Command("hello\r", "never", 500));
                // The ATE0 line itself is still echoed, and echo is off from the next command on.
                Assert.Equal("ATE0\r\r\nOK\r\n", app.Command("ATE0\r"));
                // ATZ leaves echo off, as the unechoed ATE1 after it shows.
                Assert.Equal("\r\nOK\r\n", app.Command("ATZ\r"));
                Assert.Equal("\r\nOK\r\n", app.Command("ATE1\r"));
                Assert.Equal("AT\r\r\nOK\r\n", app.Command("AT\r"));
            }
        }

        [Fact]
        public void DialOutBridgesDataEscapesAndHangsUp()
        {
            using (ServerProcess server = new ServerProcess().StartConsole())
            using (Peer peer = new Peer(server.TcpPort + 2))
            using (SerialApp app = server.Open(5))
            {
                // The peer on TcpPort + 2 answers the UDP handshake, so CONNECT comes well within
                // 15 seconds.
                Assert.Contains("CONNECT", app.Command("ATD127.0.0.1:" + peer.Port + "\r", "CONNECT 9600\r\n", 15000));
                SerialApp remote = peer.Accept();
                app.Send("to peer");
                Assert.Equal("to peer", remote.ReadUntil("to peer"));
                remote.Send("to app");
                Assert.Equal("to app", app.ReadUntil("to app"));

                // "+++" right after data is data; after a second of silence it is the escape
                app.Send("+++");
                Assert.DoesNotContain("OK", app.ReadUntil("OK", 1500));
                // Together with the silent 1.5 s read before it, more than a second passes with no
                // data before the escape.
                Thread.Sleep(1200);
                Assert.Contains("OK", app.Command("+++"));
                Assert.Contains("OK", app.Command("AT\r"));
                // Data arriving while the port is in command mode is held until ATO returns the
                // port to online mode.
                remote.Send("held");
                Assert.DoesNotContain("held", app.ReadUntil("held", 500));
                Assert.Contains("held", app.Command("ATO\r", "held"));

                // another port dials and hangs up: COM5's connection stays
                using (SerialApp app6 = server.Open(6))
                {
                    Assert.Contains("CONNECT", app6.Command("ATD127.0.0.1:" + peer.Port + "\r", "CONNECT 9600\r\n", 15000));
                    SerialApp remote6 = peer.Accept();
                    // A second of silence again comes before the escape, this time on COM6.
                    Thread.Sleep(1200);
                    app6.Command("+++");
                    Assert.Contains("OK", app6.Command("ATH\r"));
                    // Waits up to 2 s, stopping early when the peer's side is closed.
                    remote6.ReadUntil("never", 2000);
                    Assert.True(remote6.Closed);
                }
                // Both ports dialled the same peer, and COM5's connection still carries data both
                // ways.
                app.Send("still to peer");
                Assert.EndsWith("still to peer", remote.ReadUntil("still to peer"));
                Assert.False(remote.Closed);
                remote.Send("still to app");
                Assert.Equal("still to app", app.ReadUntil("still to app"));

                // Once COM5 hangs up too, ATO fails because no connection is left.
                Thread.Sleep(1200);
                app.Command("+++");
                Assert.Contains("OK", app.Command("ATH\r"));
                remote.ReadUntil("never", 2000);
                Assert.True(remote.Closed);
                Assert.Contains("OK", app.Command("AT\r"));
                Assert.EndsWith("ERROR\r\n", app.Command("ATO\r", "ERROR\r\n"));
            }
        }

        [Fact]
        public void SevenEvenPortSendsEvenParityBytesOnline()
        {
            // Set before the server starts so the child process inherits it.
            Environment.SetEnvironmentVariable("VSPORT_LINE", "7E1");
            try
            {
                using (ServerProcess server = new ServerProcess().StartConsole())
                using (Peer peer = new Peer(server.TcpPort + 2))
                using (SerialApp app = server.Open(5))
                {
                    Assert.Contains("CONNECT", app.Command("ATD127.0.0.1:" + peer.Port + "\r", "CONNECT 9600\r\n", 15000));
                    SerialApp remote = peer.Accept();
                    app.Send("AC");
                    byte[] received = new byte[2];
                    remote.Socket.ReceiveTimeout = 3000;
                    Assert.Equal(2, remote.Socket.Receive(received));
                    // Even parity sets the eighth bit when the seven data bits hold an odd number
                    // of ones. 'A' (0x41) has two ones and stays 0x41; 'C' (0x43) has three and
                    // becomes 0xC3.
                    Assert.Equal(new byte[] { 0x41, 0xC3 }, received);
                }
            }
            finally { Environment.SetEnvironmentVariable("VSPORT_LINE", null); }
        }

        [Fact]
        public void DialWithoutPortOrToAClosedPortGivesNoCarrier()
        {
            using (ServerProcess server = new ServerProcess().StartConsole())
            using (SerialApp app = server.Open(5))
            {
                Assert.Contains("NO CARRIER", app.Command("ATD127.0.0.1\r", "NO CARRIER"));
                // Nothing listens on TcpPort + 3, so the TCP connect fails.
                Assert.Contains("NO CARRIER", app.Command("ATD\"localhost\":" + (server.TcpPort + 3) + "\r", "NO CARRIER", 15000));
                // a host name holding "ath" is dialled; an unknown host or a port that is no number gives NO CARRIER
                Assert.Contains("NO CARRIER", app.Command("ATD\"nopath.invalid\":" + (server.TcpPort + 3) + "\r", "NO CARRIER"));
                Assert.Contains("NO CARRIER", app.Command("ATD127.0.0.1:x\r", "NO CARRIER"));

                // a key typed while the call waits for the UDP answer aborts it
                using (Peer silent = new Peer(server.TcpPort + 6, false))
                {
                    // A Peer built with false never answers UDP, so the dial stays waiting for the
                    // handshake.
                    app.Send("ATD127.0.0.1:" + silent.Port + "\r");
                    Thread.Sleep(1500);
                    Assert.Contains("NO CARRIER", app.Command("x", "NO CARRIER"));
                    // No TCP connection reaches the silent peer within 10 s, which shows the
                    // aborted dial never went on to connect.
                    Assert.Null(silent.Accept(10000));
                }
            }
        }

        [Fact]
        public void EachDialWaitsForItsOwnTargetsUdpAnswer()
        {
            using (ServerProcess server = new ServerProcess().StartConsole())
            using (Peer silent = new Peer(server.TcpPort + 6, false))
            using (Peer peer = new Peer(server.TcpPort + 2))
            using (SerialApp app6 = server.Open(6))
            using (SerialApp app5 = server.Open(5))
            {
                System.Diagnostics.Stopwatch sw = System.Diagnostics.Stopwatch.StartNew();
                // COM6 dials a peer that never answers, and the stopwatch is started just before.
                app6.Send("ATD127.0.0.1:" + silent.Port + "\r");
                Thread.Sleep(3000);
                // the answer of COM5's target lets COM5 connect at once, and not COM6
                Assert.Contains("CONNECT", app5.Command("ATD127.0.0.1:" + peer.Port + "\r", "CONNECT 9600\r\n", 3000));
                Assert.NotNull(peer.Accept(1000));
                // COM6 connects without an answer once its own 10 s are up
                Assert.NotNull(silent.Accept(12000));
                // The window of 9.5 to 12.5 s, counted from COM6's dial, brackets its 10 s
                // handshake wait plus the connect time.
                Assert.InRange(sw.ElapsedMilliseconds, 9500, 12500);
            }
        }

        [Fact]
        public void ClosingThePortWithAtD1OrThePeerClosingEndsTheConnection()
        {
            using (ServerProcess server = new ServerProcess().StartConsole())
            using (Peer peer = new Peer(server.TcpPort + 2))
            {
                // Not in a using because the variable is reassigned to new connections below.
                SerialApp app = server.Open(5);
                // With &D1, closing the port drops the TCP connection.
                app.Command("AT&D1\r");
                Assert.Contains("CONNECT", app.Command("ATD127.0.0.1:" + peer.Port + "\r", "CONNECT 9600\r\n", 15000));
                SerialApp remote = peer.Accept();
                app.Dispose();
                remote.ReadUntil("never", 2000);
                Assert.True(remote.Closed);

                app = server.Open(5);
                Assert.Contains("CONNECT", app.Command("ATD127.0.0.1:" + peer.Port + "\r", "CONNECT 9600\r\n", 15000));
                remote = peer.Accept();
                // Recording the output length first means WaitFor only looks at what the next
                // command prints.
                int from = server.Output.Length;
                server.Type("threads");
                Assert.True(server.WaitFor("assigned to: COM5", 3000, from));
                remote.Dispose();
                Thread.Sleep(1000);
                // After the peer hangs up, the port is back in command mode and answers AT.
                Assert.Contains("OK", app.Command("AT\r"));
                from = server.Output.Length;
                server.Type("threads");
                // pmem is typed after threads, so its ProcessMemory line shows the thread list has
                // been printed before COM5's absence is checked.
                server.Type("pmem");
                Assert.True(server.WaitFor("ProcessMemory", 3000, from));
                Assert.DoesNotContain("assigned to: COM5", server.Output.Substring(from));
                app.Dispose();

                // with AT&D0 the connection outlives the port; data for it waits for RTS, and kill still ends it
                app = server.Open(5);
                app.Command("AT&D0\r");
                Assert.Contains("CONNECT", app.Command("ATD127.0.0.1:" + peer.Port + "\r", "CONNECT 9600\r\n", 15000));
                remote = peer.Accept();
                app.Dispose();
                Thread.Sleep(500);
                remote.Send("while closed");
                Thread.Sleep(500);
                // kill with no port name still ends the connection that outlived its port.
                server.Type("kill");
                remote.ReadUntil("never", 3000);
                Assert.True(remote.Closed);
            }
        }

        [Fact]
        public void IncomingTcpWithAPortIdRingsAndBridges()
        {
            using (ServerProcess server = new ServerProcess().StartConsole())
            using (SerialApp app5 = server.Open(5))
            using (SerialApp app6 = server.Open(6))
            {
                // Connects to the server's TCP listen port as a remote caller would and names the
                // target port by its id.
                SerialApp client = new SerialApp(new TcpClient("127.0.0.1", server.TcpPort).Client);
                client.Send("ID:VC000005\r");
                Assert.Contains("RING VC000005", app5.ReadUntil("CONNECT 9600\r\n"));
                client.Send("in");
                Assert.EndsWith("in", app5.ReadUntil("in"));
                app5.Send("out");
                Assert.Equal("out", client.ReadUntil("out"));

                // COM6 takes incoming connections in command mode
                SerialApp client6 = new SerialApp(new TcpClient("127.0.0.1", server.TcpPort).Client);
                // The id is also accepted without the "ID:" prefix and the carriage return.
                client6.Send("VC000006");
                Assert.Contains("RING VC000006", app6.ReadUntil("CONNECT 9600\r\n"));
                Assert.Contains("OK", app6.Command("AT\r"));
                // In command mode the server answers the port's AT line itself and does not pass
                // it to the caller.
                Assert.DoesNotContain("AT", client6.ReadUntil("AT", 500));

                // An id that matches no port gets the connection closed, and the 13 s read waits
                // for that.
                SerialApp stranger = new SerialApp(new TcpClient("127.0.0.1", server.TcpPort).Client);
                stranger.Send("nobody");
                stranger.ReadUntil("never", 13000);
                Assert.True(stranger.Closed);
            }
        }

        [Fact]
        public void IncomingThroughUdpRingsCommitsAndAcceptsOneConnection()
        {
            using (ServerProcess server = new ServerProcess(ServerProcess.DefaultPorts, true).StartConsole())
            {
                using (SerialApp app = server.Open(5))
                using (UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, server.TcpPort + 4)))
                {
                    udp.Client.ReceiveTimeout = 5000;
                    byte[] request = Encoding.ASCII.GetBytes("YEC VC000006");
                    IPEndPoint target = new IPEndPoint(IPAddress.Loopback, server.TcpPort);
                    IPEndPoint from = null;
                    udp.Send(request, request.Length, target);
                    // COM6 is configured but not open, so its request is refused with this text.
                    Assert.Equal("YEC$ CONNECTION DENIED - COM PORT IS CLOSED", Encoding.ASCII.GetString(udp.Receive(ref from)));

                    request = Encoding.ASCII.GetBytes("YEC VC000005");
                    udp.Send(request, request.Length, target);
                    // Because COM5 is open, the server replies with a commit datagram and rings
                    // the port before any TCP connection exists.
                    Assert.Equal("YEC$\x06+", Encoding.ASCII.GetString(udp.Receive(ref from)));
                    Assert.Contains("RING VC000005", app.ReadUntil("RING VC000005"));
                    // The TCP connection that follows sends no id, yet it is bridged to the rung
                    // port.
                    SerialApp client = new SerialApp(new TcpClient("127.0.0.1", server.TcpPort).Client);
                    Assert.Contains("CONNECT", app.ReadUntil("CONNECT 9600\r\n"));
                    client.Send("via udp");
                    Assert.EndsWith("via udp", app.ReadUntil("via udp"));
                }
            }
        }

        [Fact]
        public void AutodialOnOpenAndLeasedLineRedial()
        {
            // Built without starting so the configuration can be replaced first.
            using (ServerProcess server = new ServerProcess())
            using (Peer peer = new Peer(server.TcpPort + 5))
            {
                // COM7 autodials the peer on TcpPort + 5 as a leased line; COM8 autodials a target
                // whose port is not a number.
                File.WriteAllText(server.ConfFile, server.Conf(server.TcpPort, "<port name=\"COM7\" id=\"VC7\" autodial=\"'localhost':" + peer.Port + "\" connonclosedport=\"true\" disconnonclosedport=\"false\" keeptcpwhenconnected=\"false\" cmdmonincomingconn=\"false\" leasedline=\"true\" keepalive=\"false\" />" +
                    "<port name=\"COM8\" id=\"VC8\" autodial=\"'localhost':x\" connonclosedport=\"true\" disconnonclosedport=\"false\" keeptcpwhenconnected=\"false\" cmdmonincomingconn=\"false\" leasedline=\"true\" keepalive=\"false\" />", false));
                server.StartConsole();
                SerialApp app = server.Open(7);
                // Just opening COM7 makes it dial; no AT command is sent.
                Assert.Contains("CONNECT", app.ReadUntil("CONNECT 9600\r\n", 15000));
                SerialApp remote = peer.Accept();
                remote.Send("first");
                Assert.Contains("first", app.ReadUntil("first"));
                remote.Dispose();
                // After the peer drops the connection, the leased line dials again within 20
                // seconds.
                Assert.NotNull(peer.Accept(20000));

                // a target that can't be dialled is tried again and again, and the server stays up
                using (SerialApp app8 = server.Open(8))
                {
                    // Five seconds of failing dials on COM8 must neither end the server nor stop
                    // it from answering AT.
                    Thread.Sleep(5000);
                    Assert.False(server.Process.HasExited);
                    Assert.Contains("OK", app8.Command("AT\r"));
                }
            }
        }

        [Fact]
        public void ConsoleCommandsRestartTakesNewerConfigAndStopEnds()
        {
            using (ServerProcess server = new ServerProcess().StartConsole())
            {
                server.Type("help");
                Assert.True(server.WaitFor("These commands can be used:", 3000));
                server.Type("threads");
                server.Type("frobnicate");
                Assert.True(server.WaitFor("Unknown VCOMServer command: frobnicate", 3000));
                using (Peer peer = new Peer(server.TcpPort + 2))
                using (SerialApp app = server.Open(5))
                {
                    Assert.Contains("CONNECT", app.Command("ATD127.0.0.1:" + peer.Port + "\r", "CONNECT 9600\r\n", 15000));
                    SerialApp remote = peer.Accept();
                    // cmdm and onlm switch a connected port to command mode and back, from the
                    // console.
                    server.Type("cmdm com5");
                    Thread.Sleep(500);
                    Assert.Contains("OK", app.Command("AT\r"));
                    server.Type("onlm com5");
                    Thread.Sleep(500);
                    app.Send("online");
                    Assert.Equal("online", remote.ReadUntil("online"));
                    server.Type("kill");
                    remote.ReadUntil("never", 2000);
                    Assert.True(remote.Closed);
                }

                int newTcp = server.TcpPort + 7;
                File.WriteAllText(server.ConfFile + "_tmp", server.Conf(newTcp, ServerProcess.DefaultPorts, false));
                // The _tmp file gets a write time five seconds ahead, so it is the newer one when
                // restart runs. Afterwards the server listens on the new port and VcomServer.conf
                // holds it.
                File.SetLastWriteTime(server.ConfFile + "_tmp", DateTime.Now.AddSeconds(5));
                int from = server.Output.Length;
                server.Type("restart");
                Assert.True(server.WaitFor("Waiting for Tcp connections on 0.0.0.0:" + newTcp, 15000, from));
                Assert.Contains("tcp_listen_port=\"" + newTcp + "\"", File.ReadAllText(server.ConfFile));
                using (SerialApp app = server.Open(5))
                    Assert.Contains("OK", app.Command("AT\r"));

                server.Type("stop");
                // stop typed on the console ends the process within 10 seconds.
                Assert.True(server.Process.WaitForExit(10000));
            }
        }

        [Fact]
        public void ServiceStartsUnderMonoServiceAndStopsOnSigterm()
        {
            using (ServerProcess server = new ServerProcess().StartService())
            {
                Assert.Contains("Virtual Com2Tcp Redirector started", server.Log);
                using (SerialApp app = server.Open(5))
                    Assert.Contains("OK", app.Command("AT\r"));
                // The lock file holds the service's process id, and kill with no signal option
                // sends SIGTERM.
                int pid = int.Parse(File.ReadAllText(server.LockFile).Trim());
                System.Diagnostics.Process.Start("kill", pid.ToString()).WaitForExit();
                Assert.True(server.Process.WaitForExit(10000));
                Assert.Contains("VCOM_SERVER stopped", server.Log);
            }
        }

        [Fact]
        public void ConfigurationWithoutPortsStopsTheStart()
        {
            // An empty port list gives a configuration with no port elements.
            using (ServerProcess server = new ServerProcess(""))
            {
                // Launch returns early on the shutdown line, so this does not wait the full 20
                // seconds.
                server.StartConsole();
                Assert.True(server.WaitFor("At least one port must be configured", 5000));
                Assert.True(server.WaitFor("Virtual Com2Tcp Redirector shutdown", 5000));
            }
        }

        /// <summary>
        /// Ensures the client channel is registered once per test process, not once per call.
        /// </summary>
        static bool channelRegistered;

        /// <summary>A remoting client of this process, on a channel of its own name</summary>
        public static IRemoteConsole.IRemoteConsole Remote(int pPort)
        {
            if (!channelRegistered)
            {
                System.Collections.Hashtable props = new System.Collections.Hashtable();
                // A channel named "testclient" survives WindowTests.Close, which unregisters only
                // channels named "tcp".
                props["name"] = "testclient";
                System.Runtime.Remoting.Channels.ChannelServices.RegisterChannel(new System.Runtime.Remoting.Channels.Tcp.TcpChannel(props, null, null), false);
                channelRegistered = true;
            }
            // GetObject only builds a proxy; the server is first contacted by a method call on it.
            return (IRemoteConsole.IRemoteConsole)Activator.GetObject(typeof(IRemoteConsole.IRemoteConsole), "tcp://127.0.0.1:" + pPort + "/VcomRemoteConsole");
        }

        [Fact]
        public void RemoteConsoleAnswersEveryCall()
        {
            using (ServerProcess server = new ServerProcess().StartConsole())
            using (Peer peer = new Peer(server.TcpPort + 2))
            using (SerialApp app = server.Open(5))
            {
                IRemoteConsole.IRemoteConsole remote = Remote(server.RemotingPort);
                Assert.Contains("<port name=\"COM5\"", remote.r_readConfigFile());
                Assert.Contains("Virtual Com2Tcp Redirector started", remote.r_readLogFile());
                // The first call clears what changed during start-up, so the next one reports only
                // new changes.
                remote.r_anythingChanged();
                Assert.False(remote.r_anythingChanged());
                // Before any connection, the TCP status is empty and connected-since is null.
                Assert.Equal("", remote.r_getTcpStatus("COM5"));
                Assert.Null(remote.r_getConnectedSince("COM5"));

                Assert.Contains("CONNECT", app.Command("ATD127.0.0.1:" + peer.Port + "\r", "CONNECT 9600\r\n", 15000));
                SerialApp far = peer.Accept();
                Assert.True(remote.r_anythingChanged());
                Assert.Equal("127.0.0.1", remote.r_getTcpStatus("COM5"));
                Assert.NotNull(remote.r_getConnectedSince("COM5"));
                Assert.Contains("assigned to: COM5", remote.r_threads());
                remote.r_cmdm("COM5");
                Assert.Contains("OK", app.Command("AT\r"));
                remote.r_onlm("COM5");
                app.Send("back online");
                Assert.Equal("back online", far.ReadUntil("back online"));
                remote.r_kill("COM5");
                far.ReadUntil("never", 2000);
                Assert.True(far.Closed);

                Assert.Contains("CONNECT", app.Command("ATD127.0.0.1:" + peer.Port + "\r", "CONNECT 9600\r\n", 15000));
                far = peer.Accept();
                remote.r_killall();
                far.ReadUntil("never", 2000);
                Assert.True(far.Closed);
                // No server thread remains after killall.
                Assert.Equal("Number of ServerThreads: 0", remote.r_threads());

                remote.r_logEnvironmentInformation();
                string log = remote.r_readLogFile();
                // Different first and last positions need at least two occurrences; with none,
                // both are -1 and the assertion fails.
                Assert.NotEqual(log.IndexOf("OS Version information"), log.LastIndexOf("OS Version information"));

                string changed = server.Conf(server.TcpPort, ServerProcess.DefaultPorts.Replace("VC000005", "VC555"), false);
                // The remote write lands in the _tmp file, not VcomServer.conf. Restart then
                // adopts it, and a new proxy reads it back.
                Assert.True(remote.r_writeConfigFile(changed));
                Assert.Contains("VC555", File.ReadAllText(server.ConfFile + "_tmp"));
                int from = server.Output.Length;
                server.Type("restart");
                Assert.True(server.WaitFor("Waiting for Tcp connections", 15000, from));
                Assert.Contains("VC555", File.ReadAllText(server.ConfFile));
                Assert.Contains("VC555", Remote(server.RemotingPort).r_readConfigFile());
            }
        }
    }
}
