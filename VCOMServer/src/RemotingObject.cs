/*
 * Exposes server operations to a remote console through .NET Remoting, forwarding each call to
 * static members of ServerThread, VcomPort or Program. The methods that read threads, files, port
 * status and the change flag catch exceptions and log them with log4net; those returning a string
 * hand back the exception message in place of the data. Port-specific calls look the port up by
 * name each time and do nothing when it isn't found. The instance itself holds no state beyond the
 * static logger.
 */
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels.Tcp;

// log4net
using log4net;

namespace VCOM_Server
{
    /// <summary>
    /// Deriving from MarshalByRefObject means clients get a proxy, so every method runs inside the
    /// server process.
    /// </summary>
    public class RemotingObject : MarshalByRefObject, IRemoteConsole.IRemoteConsole
    {
        // Get our logger
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public RemotingObject()
        {

        }

        public string r_threads()
        {
            string threads = "";
            try
            {
                threads = ServerThread.getThreadList();
            }
            catch (Exception e)
            {
                // The client receives the error text as if it were the thread list.
                threads = e.Message;
                log.Error(e.Message,e);
            }
            return threads;
        }

        public void r_killall()
        {
            try
            {
                ServerThread.killAllThreads();
            }
            catch (Exception e)
            {
                log.Error(e.Message,e);
            }
        }

        public string r_readLogFile()
        {
            string logTxt="";
            try
            {
                // A relative file name resolves against the process's current directory, not
                // necessarily the executable's folder.
                logTxt = Program.readFile("logfile.txt");
            }
            catch (Exception e)
            {
                logTxt = e.Message;
                log.Error(e.Message,e);
            }
            return logTxt;
        }

        public string r_getTcpStatus(string pComName)
        {
            string status = "";
            try
            {
                // An empty name returns null without any lookup; a null name is passed on to
                // VcomPort.getTcpStatus.
                if (pComName != "")
                {
                    status = VcomPort.getTcpStatus(pComName);
                }
                else
                {
                    status = null;
                }
            }
            catch (Exception e)
            {
                status = e.Message;
                log.Error(e.Message,e);
            }
            return status;
        }

        public string r_getConnectedSince(string pComName)
        {
            string status = "";
            try
            {
                if (pComName != "")
                {
                    // Success and the empty-name case return directly from inside try, so status
                    // is only returned after an exception, holding its message.
                    return ServerThread.getConnectedSince(pComName);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                status = e.Message;
                log.Error(e.Message,e);
            }
            return status;
        }

        public void r_kill(string pComName)
        {
            try
            {
                VcomPort pVcomPort = VcomPort.getPortByName(pComName);
                // An unknown name gives null here, so nothing is killed and the client sees no
                // error.
                if (pVcomPort != null)
                {
                    ServerThread.kill(pVcomPort);
                }
            }catch (Exception e)
            {
                // don't pass this exception to the client
                log.Error(e.Message,e);
            }
        }

        public void r_cmdm(string pComName)
        {
            try
            {
                VcomPort pVcomPort = VcomPort.getPortByName(pComName);
                if (pVcomPort != null)
                {
                    // Sets fInCommandmode on the port's _atP object; r_onlm clears the same flag.
                    pVcomPort._atP.fInCommandmode = true;
                }
            }catch (Exception e)
            {
                // don't pass this exception to the client
                log.Error(e.Message,e);
            }
        }

        public void r_onlm(string pComName)
        {
            try
            {
                VcomPort pVcomPort = VcomPort.getPortByName(pComName);
                if (pVcomPort != null)
                {
                    pVcomPort._atP.fInCommandmode = false;
                }
            }catch (Exception e)
            {
                // don't pass this exception to the client
                log.Error(e.Message,e);
            }
        }

        public Boolean r_anythingChanged()
        {
            Boolean fAnythingChanged = false;
            try
            {
                // Reads and sets the flag in one step: if fProcessedByRemoteHost was false this
                // returns true and sets it, so an immediate second call returns false. A change is
                // reported once per reset of the flag.
                fAnythingChanged = !ServerThread.fProcessedByRemoteHost;
                ServerThread.fProcessedByRemoteHost = true;
                return fAnythingChanged;
            }catch (Exception e)
            {
                // don't pass this exception to the client
                log.Error(e.Message,e);
            }
            return fAnythingChanged;
        }

        public string r_readConfigFile()
        {
            string vcomConfigTxt="";
            try
            {
                vcomConfigTxt = Program.readFile("VcomServer.conf");
            }
            catch (Exception e)
            {
                vcomConfigTxt = e.Message;
                log.Error(e.Message,e);
            }
            return vcomConfigTxt;
        }

        public Boolean r_writeConfigFile(string pConfigFileContent)
        {
            // Unlike the read methods there is no try/catch, so an exception from
            // Program.writeFile reaches the remote caller.
            return Program.writeFile("VcomServer.conf",pConfigFileContent);
        }

        public void r_logEnvironmentInformation()
        {
            // Also unguarded; any exception propagates to the client.
            Program.logEnvironmentInformation();
        }

    }
}
