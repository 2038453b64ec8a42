using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;

// log4net
using log4net;

namespace VCOM_Server
{
    /// <summary>
    ///  Class thats launches the remoting stuff
    /// </summary>
    public class RemotingServer
    {
        // Get our logger
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private RemotingObject _remotableObject;
        private static VComAppSettings appSet = new VComAppSettings();

        /// <summary>
        /// RemotingObject is registered in Singleton mode, so all client calls to VcomRemoteConsole
        /// share one instance.
        /// </summary>
        public RemotingServer()
        {
            try
            {
                // Settings must be loaded before remoting_port is parsed below.
                appSet.Load();
                _remotableObject = new RemotingObject();

                // Create a channel that listens on port
                TcpChannel ourChannel = new
                    TcpChannel(Int32.Parse(appSet.remoting_port));
                log.Info("Remoting Console is running on port: "+appSet.remoting_port);
                // Register our channel
                ChannelServices.RegisterChannel(ourChannel, false);

                // Enable our remoting
                RemotingConfiguration.RegisterWellKnownServiceType(
                    typeof(VCOM_Server.RemotingObject),
                    "VcomRemoteConsole",
                    WellKnownObjectMode.Singleton);
            }
            catch (Exception e)
            {
                // Log any errors via log4net
                log.Error("Error at setup of Remoting Server Console ",e);
                // Any failure, including a non-numeric remoting_port, is only logged. Construction
                // still completes and the remote console may be unavailable.
                return;
            }
        }
    }
}
