// STAND-IN: the virtual serial port driver's control (VSPortLib.VSPortAxClass), a device this
// machine lacks. Only the members VCOMServer uses. Each created port is offered to applications
// as a TCP endpoint on 127.0.0.1, port VSPORT_TCP_BASE (environment, default 50000) plus the
// number in the COM name: COM5 is 127.0.0.1:50005. An application opens the port by connecting
// (port open, DTR and RTS up, line settings from VSPORT_LINE: data bits, parity N/O/E and
// stop bits 1/1.5/2, as 8N1 (the default) or 7E1) and closes it by disconnecting (DTR and RTS
// drop).
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace VSPortLib
{
    public delegate void OpenCloseHandler(bool Opened);
    public delegate void SignalHandler(bool State);
    public delegate void RxCharHandler(int Count);
    public delegate void LineControlHandler(int StopBits, int Parity, int WordLength);
    public delegate void HandFlowHandler(int ControlHandShake, int FlowReplace, int XOnLimit, int XOffLimit);

    public class VSPortAxClass
    {
        public event OpenCloseHandler OnOpenClose;
        public event SignalHandler OnDTR;
        public event SignalHandler OnRTS;
        public event RxCharHandler OnRxChar;
        public event LineControlHandler OnLineControl;
        public event HandFlowHandler OnHandFlow;

        public bool DeleteOnExit;
        public int Baudrate = 9600;
        public bool DCD;

        private readonly Queue<byte> input = new Queue<byte>();
        private readonly object sendLock = new object();
        private TcpListener listener;
        private Socket client;

        public bool IsCreated { get { return listener != null; } }
        public bool IsOpened { get { return client != null; } }

        public int InCount
        {
            get { lock (input) { return input.Count; } }
        }

        /// <summary>The TCP port at which applications open the COM port of this name.</summary>
        public static int EndpointPort(string pPortName)
        {
            string baseText = Environment.GetEnvironmentVariable("VSPORT_TCP_BASE");
            int basePort = String.IsNullOrEmpty(baseText) ? 50000 : Int32.Parse(baseText);
            return basePort + Int32.Parse(pPortName.ToUpper().Replace("COM", ""));
        }

        public bool ResetBus()
        {
            return true;
        }

        public bool CreatePort(string pPortName)
        {
            try
            {
                TcpListener l = new TcpListener(IPAddress.Loopback, EndpointPort(pPortName));
                l.Start();
                listener = l;
                Thread t = new Thread(AcceptLoop);
                t.IsBackground = true;
                t.Start(l);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool Attach(string pPortName)
        {
            return CreatePort(pPortName);
        }

        public bool Delete()
        {
            TcpListener l = listener;
            listener = null;
            if (l == null)
                return false;
            l.Stop();
            Socket c = client;
            if (c != null)
                c.Close();
            return true;
        }

        private void AcceptLoop(object pListener)
        {
            TcpListener l = (TcpListener)pListener;
            byte[] buffer = new byte[4096];
            while (listener == l)
            {
                Socket s;
                try { s = l.AcceptSocket(); }
                catch (Exception) { return; }
                lock (input) { input.Clear(); }
                client = s;
                Raise(() => OnOpenClose?.Invoke(true));
                string line = Environment.GetEnvironmentVariable("VSPORT_LINE");
                if (String.IsNullOrEmpty(line))
                    line = "8N1";
                Raise(() => OnLineControl?.Invoke(Array.IndexOf(new string[] { "1", "1.5", "2" }, line.Substring(2)), "NOE".IndexOf(Char.ToUpper(line[1])), line[0] - '0'));
                Raise(() => OnDTR?.Invoke(true));
                Raise(() => OnRTS?.Invoke(true));
                while (true)
                {
                    int n;
                    try { n = s.Receive(buffer); }
                    catch (Exception) { n = 0; }
                    if (n <= 0)
                        break;
                    int count;
                    lock (input)
                    {
                        for (int i = 0; i < n; i++)
                            input.Enqueue(buffer[i]);
                        count = input.Count;
                    }
                    Raise(() => OnRxChar?.Invoke(count));
                }
                s.Close();
                Raise(() => OnDTR?.Invoke(false));
                Raise(() => OnRTS?.Invoke(false));
                client = null;
                Raise(() => OnOpenClose?.Invoke(false));
            }
        }

        /// <summary>An exception in a handler must not end the port.</summary>
        private static void Raise(Action pEvent)
        {
            try { pEvent(); }
            catch (Exception) { }
        }

        public object ReadArray(int pCount)
        {
            lock (input)
            {
                byte[] result = new byte[Math.Min(pCount, input.Count)];
                for (int i = 0; i < result.Length; i++)
                    result[i] = input.Dequeue();
                return result;
            }
        }

        public void PurgeQueue()
        {
            lock (input) { input.Clear(); }
        }

        public bool Write(ref byte pData, int pCount)
        {
            return Send(new byte[] { pData });
        }

        public bool WriteStr(string pText)
        {
            return Send(Encoding.ASCII.GetBytes(pText));
        }

        public bool WriteArray(object pData)
        {
            return Send((byte[])pData);
        }

        /// <summary>
        /// Here only the DCD field changes and the connected application receives nothing, whereas
        /// the driver's port raises or drops the carrier line that the application holding the COM
        /// port can read.
        /// </summary>
        public void SetDCD(bool pState)
        {
            DCD = pState;
        }

        private bool Send(byte[] pData)
        {
            Socket c = client;
            if (c == null)
                return false;
            try
            {
                lock (sendLock) { c.Send(pData); }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
