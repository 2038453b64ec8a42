/*
 * Starts and stops the whole server and, in console mode, reads operator commands. Start clears
 * the stop flags and logs the environment. It then copies a newer temporary config file into
 * place, loads the settings and builds, resets and creates the virtual COM ports. After that it
 * starts the reaper thread (Run), the optional UDP thread, the remoting server and the TCP
 * listener, each only if its static field is null. Shutdown tears these down in order and nulls
 * the fields so a later Start rebuilds them. ConsoleLoop returns when the operator stops or
 * restarts, and fRestart tells the caller whether to run Start again.
 */
using System;
using System.Threading;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;


namespace VCOM_Server
{
    public class Program
    {
        /// <summary>
        /// Set by Shutdown and read by Run after each wakeup of the event, so it must be true
        /// before the event is signalled; Start clears it.
        /// </summary>
        private static bool fStop = false;
        /// <summary>
        /// Set only by the console "restart" command; Main repeats its Start, ConsoleLoop and
        /// Shutdown cycle while this is true.
        /// </summary>
        internal static bool fRestart = false;
        /// <summary>
        /// Null means no reaper thread is running; Shutdown joins it and sets it back to null so
        /// the next Start creates a fresh one.
        /// </summary>
        private static Thread thKillThreads;
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private static System.Threading.EventWaitHandle ewhServerThreadKilled = new System.Threading.EventWaitHandle(false, EventResetMode.AutoReset, "Local\\ServerThreadKilled"); // this references an OS-Synchronisation event for pausing threads until this event is released
        /// <summary>
        /// These three singletons are created at most once per Start and are set back to null by
        /// Shutdown.
        /// </summary>
        private static RemotingServer rs;
        private static TcpListenThread tcpl;
        private static UDPThread thu;
        private static VComAppSettings appSet = new VComAppSettings();

        /// <summary>
        /// Starts the service - threads should be created from here
        /// </summary>   
        public static void Start()
        {
            try 
            {

                log.Info("----------------------------------");
                log.Info("Virtual Com2Tcp Redirector started");
                log.Info("----------------------------------");
                // All flags are cleared here because a previous Shutdown in the same process left
                // them true.
                fRestart = false;
                fStop = false;
                TcpListenThread.fStop = false;
                // Shutdown closes the event, so a restart needs a new handle before Run waits on
                // it.
                ewhServerThreadKilled = new System.Threading.EventWaitHandle(false, EventResetMode.AutoReset, "Local\\ServerThreadKilled");
                logEnvironmentInformation();
                log.Info("Current instance is running as NTService");
                // This must come before appSet.Load so that a newer temporary config is the one
                // loaded.
                moveConfigFile();
                appSet.Load();
                // The order matters: port objects are built from the settings first, then the bus
                // is reset through any one of them, and only then is each port created or
                // attached.
                VcomPort.buildConfiguredPorts();
                VcomPort.resetBus();
                VcomPort.createPorts();
                if (thKillThreads == null)
                {
                    thKillThreads = new Thread(Run);
                    thKillThreads.Start();
                }
                // Boolean.Parse throws on anything other than true or false, for example an empty
                // value; the catch below then calls Shutdown.
                if (thu == null && Boolean.Parse(appSet.udp_check) == true)
                {
                    thu = new UDPThread();
                }
                int _remotingPort;
                // The remoting server is started only when remoting_port parses as an integer; the
                // parsed value itself is not used here.
                if (rs == null && Int32.TryParse(appSet.remoting_port, out _remotingPort) == true)
                {
                    rs = new RemotingServer();
                }                
                if (tcpl == null)
                {
                    tcpl = new TcpListenThread();
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
                Shutdown();
            }
        }
        /// <summary>
        /// Logs informational data that may be useful at some bugcases
        /// </summary>
        internal static void logEnvironmentInformation()
        {
            log.Info("Started from: " + getApplicationFilePath());
            log.Info("OS Version information");
            log.Info("Major: " + System.Environment.OSVersion.Version.Major);
            log.Info("Minor: " + System.Environment.OSVersion.Version.Minor);
            log.Info("Revision: " + System.Environment.OSVersion.Version.Revision);
            log.Info("Build: " + System.Environment.OSVersion.Version.Build);
            log.Info("Platform: " + System.Environment.OSVersion.Platform);
            log.Info("ServicePack: " + System.Environment.OSVersion.ServicePack);
            log.Info("MachineName: " + System.Environment.MachineName);           
            log.Info("Processors: " + System.Environment.ProcessorCount);
            log.Info("Main CPU clock: " + getProcessSpeed().ToString() + " MHz");
            log.Info("CLR Version: " + System.Environment.Version.ToString());
            log.Info("User: " + System.Environment.UserName);
            log.Info("Domain: " + System.Environment.UserDomainName);
            // WorkingSet is in bytes and the division truncates, so 52,428,800 bytes is logged as
            // "50 Mb".
            log.Info("Current ProcessMemory: " + (System.Environment.WorkingSet / (1024 * 1024)).ToString() + " Mb");
        }
        /// <summary>
        /// Stops the service gracefully
        /// </summary>     
        public static void Shutdown()
        {
            // The flag is set before the event is signalled so that Run sees it on waking;
            // otherwise Run would wait again and the Join below would block.
            fStop = true;
            ewhServerThreadKilled.Set();
            if (thKillThreads != null)
            {
                thKillThreads.Join();
                thKillThreads = null;
            }
            // Server threads are killed only after the reaper thread has ended.
            ServerThread.killAllThreads();
            if (tcpl != null)
            {
                log.Info("Closing TCP-Listener now...");
                TcpListenThread.fStop = true;
                // The listener may not be waiting at the moment of the first Set, so the event is
                // signalled again every 10 ms until the listener clears fRunning; there is no time
                // limit.
                TcpListenThread.tcpClientConnected.Set();
                while (TcpListenThread.fRunning)
                {
                    TcpListenThread.tcpClientConnected.Set();
                    Thread.Sleep(10);
                }
                tcpl = null;
            }
            if (thu != null)
            {
                log.Info("Sending Signal to Stop UDP-Thread...");
                // The UDP thread checks fStop only once per loop pass, and each pass sleeps at
                // least 500 ms, so this wait usually takes up to about that long.
                thu.fStop = true;
                while (thu.fRunning)
                {
                    Thread.Sleep(10);
                }
                thu = null;
            }
            VcomPort.deletePorts();
            // Every channel registered in the process is unregistered, not only the ones belonging
            // to RemotingServer.
            foreach (System.Runtime.Remoting.Channels.IChannel _channel in System.Runtime.Remoting.Channels.ChannelServices.RegisteredChannels)
            {
                System.Runtime.Remoting.Channels.ChannelServices.UnregisterChannel(_channel);
            }
            rs = null;
            // The handle is closed here and recreated by the next Start.
            ewhServerThreadKilled.Close();
            log.Info("-----------------------------------");
            log.Info("Virtual Com2Tcp Redirector shutdown");
            log.Info("-----------------------------------");
        }

        /// <summary>
        /// Reads and executes console commands until "stop" or "restart" is entered
        /// </summary>
        internal static string ConsoleLoop()
        {
            string strCmd = "";
            // Commands are compared in lower case. The loop ends on "stop", on "restart"
            // (rewritten to "stop") or at end of input.
            while (!strCmd.ToLower().Equals("stop"))
            {
                strCmd = Console.ReadLine() ?? "stop";                 // end of input stops like "stop"
                if (strCmd.ToLower().Equals("restart"))
                {
                    // Rewriting the command to "stop" ends the loop and makes the method return
                    // "stop"; fRestart is what tells the caller to start again.
                    strCmd = "stop";
                    fRestart = true;
                }
                else if (strCmd.ToLower().Equals("threads"))
                {
                    ServerThread.printThreadList();
                }
                else if (strCmd.ToLower().StartsWith("kill"))
                {
                    ServerThread.killAllThreads();
                }
                else if (strCmd.ToLower().StartsWith("cmdm "))
                {
                    // The text after the five-character prefix is upper-cased to form the
                    // dictionary key, so "cmdm com3" looks up "COM3".
                    string _portName = strCmd.Substring(5).ToUpper();
                    Console.WriteLine(_portName);
                    VcomPort.getPortByName(_portName)._atP.fInCommandmode = true;
                }
                else if (strCmd.ToLower().StartsWith("onlm "))
                {
                    string _portName = strCmd.Substring(5).ToUpper();
                    Console.WriteLine(_portName);
                    VcomPort.getPortByName(_portName)._atP.fInCommandmode = false;
                }
                else if (strCmd.ToLower().Equals("pmem"))
                {
                    log.Info("ProcessMemory: " + (System.Environment.WorkingSet / (1024 * 1024)).ToString() + " Mb");
                }
                else if (strCmd.ToLower().StartsWith("rbuff "))
                {
                    try
                    {
                        string _portName = strCmd.Substring(6).ToUpper();
                        Console.WriteLine("Toggle Windowsize for: " + _portName);
                        ServerThread _st = ServerThread.getThreadByPort(_portName);
                        // This toggles the socket receive buffer: a nonzero size becomes 0, and 0
                        // becomes RX_TCPWINDOWSIZE. Any exception, such as no thread for the port,
                        // is only logged.
                        if (_st._mSocket.ReceiveBufferSize != 0)
                        {
                            _st._mSocket.ReceiveBufferSize = 0;
                        }
                        else
                        {
                            _st._mSocket.ReceiveBufferSize = _st.RX_TCPWINDOWSIZE;
                        }
                        Console.WriteLine("Windowsize is set to: " + _st._mSocket.ReceiveBufferSize);
                    }
                    catch (Exception ex)
                    {
                        log.Info(ex.Message);
                    }
                }
                else if (strCmd.ToLower().Equals("help"))
                {
                    Console.WriteLine("These commands can be used:");
                    Console.WriteLine(" rbuff <COM>\n stop\n restart\n cmdm <COM>\n kill\n threads\n");
                }
                else
                {
                    Console.WriteLine("Unknown VCOMServer command: " + strCmd);
                }
            }
            return strCmd;
        }

        /// <summary>
        /// Reads a local textfile from the application directory
        /// </summary>
        /// <param name="pFilename">Name of the file</param>
        public static string readFile(string pFilename)
        {
            // The path is relative to the executable's directory. On any failure the method
            // returns an error text instead of throwing.
            string _path = Path.GetDirectoryName(Application.ExecutablePath);
            try
            {
                StreamReader _sr = new StreamReader(_path + @"\" + pFilename);
                string _out = _sr.ReadToEnd();
                _sr.Close();
                return _out;
            }
            catch(Exception ex)
            {
                return "Error at reading the file! " + ex.Message;
            }
        }
        /// <summary>
        /// Creates and fills the file with a given content
        /// </summary>
        /// <param name="pFilename">Name of the file</param>
        /// <param name="pContent">The content of the file ;-)</param>
        public static bool writeFile(string pFilename, string pContent)
        {
            // The method always writes to pFilename + "_tmp" and never to the file itself. For the
            // config file, moveConfigFile copies that temporary file into place on the next Start
            // if it is newer.
            FileInfo fiAppFileInfo = new FileInfo(Assembly.GetEntryAssembly().Location);
            log.Info("Writing file to directory " + fiAppFileInfo.DirectoryName + "\\" + pFilename + "_tmp");
            StreamWriter _sw = null;
            try
            {
                _sw = new StreamWriter(fiAppFileInfo.DirectoryName + "\\" + pFilename + "_tmp");
                _sw.WriteLine(pContent);
            }
            catch (System.IO.IOException ioe)
            {
                log.Error("File " + pFilename + "_tmpcannot be written", ioe);
                return false;
            }
            finally
            {
                if (_sw != null)
                {
                    _sw.Close();
                }
            }
            return true;
        }

        /// <summary>
        /// Moves a file if there is one from another location to the default location
        /// </summary>
        private static void moveConfigFile()
        {
            // getApplicationFilePath returns "" on failure, which leaves this as a path relative
            // to the current drive root.
            string strCfg = getApplicationFilePath() + "\\VcomServer.conf";
            string strCfg_tmp = strCfg + "_tmp";
            try
            {
                if (File.Exists(strCfg))
                {
                    if (File.Exists(strCfg_tmp))
                    {
                        // The temporary file replaces the config only if it was written later. The
                        // current config is first kept as "_old", which overwrites any earlier
                        // backup.
                        if (File.GetLastWriteTime(strCfg) < File.GetLastWriteTime(strCfg_tmp))
                        {
                            File.Copy(strCfg, strCfg + "_old", true);
                            File.Copy(strCfg_tmp, strCfg, true);
                            log.Info("New configuration file initialized");
                        }
                        else
                        {
                            log.Info("No config changes due to old temp file");
                        }
                    }
                    else
                    {
                        log.Info("No temporary config file found"); 
                    }                    
                }
                else
                {
                    // A missing config is logged as fatal, but Start still goes on to load the
                    // settings.
                    log.Fatal("No configuration file recognized");
                }
            }
            catch (System.IO.IOException ioe)
            {
                log.Error("Error at moving config files! " + ioe.Message);
            }
        }
        /// <summary>
        /// Returns "" instead of throwing if the executable path cannot be read.
        /// </summary>
        private static string getApplicationFilePath()
        {
            string strAppPath = "";
            try
            {
                strAppPath = Path.GetDirectoryName(Application.ExecutablePath);
            }
            catch(Exception ex)
            {
                log.Error(ex);
            }
            return strAppPath;
        }
        private static int getProcessSpeed()
        {
            // Queries WMI for the first processor. Any failure, including a missing property or a
            // failed unboxing cast, yields 0.
            System.Management.ManagementObject _mo = new System.Management.ManagementObject("Win32_Processor.DeviceID='CPU0'");
            int _currentClockSpeed = 0;
            try
            {

                _currentClockSpeed = Convert.ToInt32((uint)_mo["CurrentClockSpeed"]);
            }
            catch
            {
                log.Error("Could not retreive CPU speed");
            }
            finally
            {
                _mo.Dispose();
            }
            return _currentClockSpeed;
        }

        /// <summary>
        /// Thread dedicated for killing leave threads        
        /// </summary>
        public static void Run()
        {
            // The loop continues while fQuit is true; it is cleared only after a wakeup finds
            // fStop set.
            bool fQuit = true;
            while (fQuit)
            {
                // The event is auto-reset, so each Set releases exactly one pass. Because the
                // event is named, any code in the same session that opens it can wake this thread
                // to check for threads to kill.
                ewhServerThreadKilled.WaitOne();
                ServerThread.checkForThreadsToKill();
                if (fStop)
                {
                    fQuit = false;
                }
            }                  
        }
    }
}
