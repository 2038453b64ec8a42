/*
 * Runs the server as a child process for tests and gives them handles to talk to it. ServerProcess
 * copies the server binaries into a fresh temporary folder and writes the configuration there. It
 * then starts the server under mono, in console or service mode, and gathers stdout and stderr
 * into one buffer that WaitFor polls. SerialApp wraps one TCP socket, either a port's endpoint
 * reached through Open or a connection a Peer accepted. Peer plays the dialled host with a TCP
 * listener and a UDP socket on the same loopback port. A start method must run before Type,
 * WaitFor or Open can reach the server.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace VCom.Tests
{
    /// <summary>
    /// VCOMServer.exe copied to a folder of its own with a VcomServer.conf the test writes, run
    /// under mono as a user runs it: "-console", or as a service under mono-service.
    /// </summary>
    public class ServerProcess : IDisposable
    {
        /// <summary>
        /// Counts instances in this test process, so each server started by one run gets its own
        /// block of ports.
        /// </summary>
        static int next = 0;
        public readonly string Dir;
        public readonly int TcpPort, RemotingPort, PortBase;
        public Process Process;
        /// <summary>
        /// Written by the output and error handlers on other threads and read through Output, so
        /// every access locks on it.
        /// </summary>
        readonly StringBuilder output = new StringBuilder();

        public const string DefaultPorts =
            "<port name=\"COM5\" id=\"VC000005\" autodial=\"false\" connonclosedport=\"true\" disconnonclosedport=\"false\" keeptcpwhenconnected=\"false\" cmdmonincomingconn=\"false\" leasedline=\"false\" keepalive=\"false\" />" +
            "<port name=\"COM6\" id=\"VC000006\" autodial=\"false\" connonclosedport=\"false\" disconnonclosedport=\"true\" keeptcpwhenconnected=\"false\" cmdmonincomingconn=\"true\" leasedline=\"false\" keepalive=\"true\" />";

        /// <summary>
        /// Also picks the line StartConsole waits for, since with the UDP check the server
        /// announces its UDP listener instead.
        /// </summary>
        readonly bool udpCheck;

        public ServerProcess(string pPorts = DefaultPorts, bool pUdpCheck = false)
        {
            udpCheck = pUdpCheck;
            int n = Interlocked.Increment(ref next);
            // Each instance gets ten ports inside a hundred-port block chosen by the test process
            // id. With process id 4321 and the first instance: 4321 % 200 = 121, so 20000 + 12100
            // + 10 = 32110. TcpPort is then 32110, RemotingPort 32111 and PortBase 42110, and the
            // tests place peers and UDP clients on TcpPort + 2 to + 7.
            int basePort = 20000 + (Process.GetCurrentProcess().Id % 200) * 100 + n * 10;
            TcpPort = basePort;
            RemotingPort = basePort + 1;
            PortBase = basePort + 10000;
            // A new folder per instance keeps the config, log and lock files of different servers
            // apart.
            Dir = Path.Combine(Path.GetTempPath(), "vcomserver" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            // File.Copy throws if a file is missing from the test output folder, so the
            // constructor fails before any process starts.
            foreach (string f in new string[] { "VCOMServer.exe", "VCOMServer.exe.config", "VSPortLib.dll", "IRemoteConsole.dll", "log4net.dll" })
                File.Copy(Path.Combine(bin, f), Path.Combine(Dir, f));
            File.WriteAllText(ConfFile, Conf(TcpPort, pPorts, pUdpCheck));
        }

        public string ConfFile { get { return Path.Combine(Dir, "VcomServer.conf"); } }

        /// <summary>
        /// Only the TCP listen port and the port list come from the arguments. udp_listen_port and
        /// remoting_port always take this instance's TcpPort and RemotingPort, so a config written
        /// for another TCP port keeps the same UDP and remoting ports. pPorts goes in as raw XML,
        /// and an empty string gives a configuration with no port elements.
        /// </summary>
        public string Conf(int pTcpPort, string pPorts, bool pUdpCheck)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><vcom><configuration><app tcp_listen_port=\"" + pTcpPort +
                "\" udp_listen_port=\"" + TcpPort + "\" remoting_port=\"" + RemotingPort + "\" app_code=\"VCOM Test 1.0\" udp_check=\"" +
                (pUdpCheck ? "true" : "false") + "\" MAX_TCPREC_BUFFER=\"4096\" MAX_RSREC_BUFFER=\"1024\" SerialReadDelay=\"10\" TcpReadDelay=\"5\" />" +
                pPorts + "</configuration></vcom>";
        }

        ProcessStartInfo Info(string pArguments)
        {
            ProcessStartInfo psi = new ProcessStartInfo("mono", pArguments);
            psi.WorkingDirectory = Dir;
            psi.UseShellExecute = false;
            // Standard input is redirected so Type can send console commands, and both output
            // streams so every printed line is captured.
            psi.RedirectStandardInput = true;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardError = true;
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            // Open connects to PortBase + n for COMn, and the child receives PortBase through this
            // variable.
            psi.EnvironmentVariables["VSPORT_TCP_BASE"] = PortBase.ToString();
            return psi;
        }

        /// <summary>
        /// Blocks until the server prints pStartedText, prints that the redirector shut down, or 20
        /// seconds pass. A timeout throws nothing; a server that never came up shows later as a
        /// failing Open or WaitFor.
        /// </summary>
        void Launch(ProcessStartInfo pInfo, string pStartedText)
        {
            Process = Process.Start(pInfo);
            Process.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
            Process.ErrorDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
            // Asynchronous reading starts only after both handlers are attached, so no early line
            // is missed.
            Process.BeginOutputReadLine();
            Process.BeginErrorReadLine();
            Stopwatch sw = Stopwatch.StartNew();
            // Each WaitFor call polls for up to 100 ms, so one pass of this empty loop takes at
            // most about 200 ms.
            while (!WaitFor(pStartedText, 100) && !WaitFor("Redirector shutdown", 100) && sw.ElapsedMilliseconds < 20000)
            {
            }
        }

        public ServerProcess StartConsole()
        {
            Launch(Info("VCOMServer.exe -console"), udpCheck ? "Listening for UDP-Messages" : "Waiting for Tcp connections");
            return this;
        }

        public ServerProcess StartService()
        {
            // mono-service.exe is taken from a fixed mono path, so the service tests need that
            // file on the machine.
            File.Copy("/usr/lib/mono/4.5/mono-service.exe", Path.Combine(Dir, "mono-service.exe"));
            // -l names the lock file that holds the service's process id, and -d makes Dir its
            // working folder.
            Launch(Info("mono-service.exe -l:" + LockFile + " -d:" + Dir + " VCOMServer.exe"), "VCOM_SERVER started");
            return this;
        }

        public string LockFile { get { return Path.Combine(Dir, "vcom.lock"); } }

        public string Output { get { lock (output) return output.ToString(); } }

        public string Log { get { return File.ReadAllText(Path.Combine(Dir, "logfile.txt")); } }

        public void Type(string pLine)
        {
            Process.StandardInput.WriteLine(pLine);
            Process.StandardInput.Flush();
        }

        /// <summary>Waits until the console shows pText after pFrom characters</summary>
        public bool WaitFor(string pText, int pMs, int pFrom = 0)
        {
            // pFrom lets a caller skip output printed before a command: take Output.Length, type,
            // then wait from that point.
            Stopwatch sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < pMs)
            {
                string o = Output;
                // The length check keeps IndexOf from getting a start index past the end, which
                // would throw.
                if (o.Length > pFrom && o.IndexOf(pText, pFrom) >= 0)
                    return true;
                Thread.Sleep(50);
            }
            return false;
        }

        /// <summary>An application opening COMn</summary>
        public SerialApp Open(int pComNumber)
        {
            return new SerialApp(new TcpClient("127.0.0.1", PortBase + pComNumber).Client);
        }

        /// <summary>
        /// Asks the server to stop through its console and kills it if it has not exited after 5
        /// seconds. If no start method ran, Process is null; that exception, like any other here,
        /// is swallowed.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (!Process.HasExited)
                {
                    Type("stop");
                    if (!Process.WaitForExit(5000))
                        Process.Kill();
                }
            }
            catch (Exception) { }
        }
    }

    /// <summary>One end of a TCP connection: an application on a port, or a peer</summary>
    public class SerialApp : IDisposable
    {
        public readonly Socket Socket;
        readonly StringBuilder received = new StringBuilder();

        public SerialApp(Socket pSocket)
        {
            Socket = pSocket;
            // With a 100 ms receive timeout, each Receive becomes a short poll, so ReadUntil can
            // keep checking its own deadline.
            Socket.ReceiveTimeout = 100;
        }

        public void Send(string pText)
        {
            Socket.Send(Encoding.ASCII.GetBytes(pText));
        }

        /// <summary>Reads until pText has come (or the time is up) and returns all read so far</summary>
        public string ReadUntil(string pText, int pMs = 3000)
        {
            // Loops until the collected text contains pText, the peer closes, or pMs passes; a
            // timed-out Receive throws SocketException and the loop just tries again. The result
            // also holds bytes that came after pText in the same read, and nothing is kept for the
            // next call. With pText "never" it simply waits pMs or until the peer closes.
            Stopwatch sw = Stopwatch.StartNew();
            byte[] buffer = new byte[4096];
            while (received.ToString().IndexOf(pText) < 0 && sw.ElapsedMilliseconds < pMs)
            {
                try
                {
                    int n = Socket.Receive(buffer);
                    // A zero-byte read means the other side has shut the connection down.
                    if (n == 0)
                    {
                        Closed = true;
                        break;
                    }
                    received.Append(Encoding.ASCII.GetString(buffer, 0, n));
                }
                catch (SocketException) { }
            }
            string result = received.ToString();
            received.Clear();
            return result;
        }

        /// <summary>
        /// Set once a read sees the peer close and never reset.
        /// </summary>
        public bool Closed;

        /// <summary>Sends pCommand and reads its answer up to pUntil</summary>
        public string Command(string pCommand, string pUntil = "OK\r\n", int pMs = 3000)
        {
            Send(pCommand);
            return ReadUntil(pUntil, pMs);
        }

        public void Dispose()
        {
            Socket.Close();
        }
    }

    /// <summary>
    /// A TCP host on this machine that a port dials: it answers the server's UDP handshake with
    /// the commit datagram (unless told not to) and accepts one TCP connection.
    /// </summary>
    public class Peer : IDisposable
    {
        public readonly int Port;
        readonly TcpListener listener;
        readonly UdpClient udp;

        public Peer(int pPort, bool pAnswerUdp = true)
        {
            Port = pPort;
            // The TCP listener and the UDP socket share one port number, so the address a port
            // dials is also where the server's UDP handshake arrives.
            listener = new TcpListener(IPAddress.Loopback, pPort);
            listener.Start();
            udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, pPort));
            Thread t = new Thread(() =>
            {
                // Answers each datagram from any sender with the same commit datagram and ignores
                // what it contains. The loop ends when Dispose closes the socket, because Receive
                // then throws.
                try
                {
                    while (true)
                    {
                        IPEndPoint from = null;
                        udp.Receive(ref from);
                        byte[] commit = { (byte)'Y', (byte)'E', (byte)'C', (byte)'$', 6, (byte)'*' };
                        udp.Send(commit, commit.Length, from);
                    }
                }
                catch (Exception) { }
            });
            // Background, so a receive that is still blocked never keeps the test process alive.
            t.IsBackground = true;
            // Without the thread no datagram is answered, which leaves a dialling port waiting for
            // the handshake.
            if (pAnswerUdp)
                t.Start();
        }

        /// <summary>
        /// Polls Pending every 20 ms so it can give up. It returns null after pMs with no
        /// connection, which tests use to show that none arrived.
        /// </summary>
        public SerialApp Accept(int pMs = 15000)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!listener.Pending())
            {
                if (sw.ElapsedMilliseconds > pMs)
                    return null;
                Thread.Sleep(20);
            }
            return new SerialApp(listener.AcceptSocket());
        }

        public void Dispose()
        {
            listener.Stop();
            udp.Close();
        }
    }
}
