/*
 * Declares the calls a remote client makes on the server's console: queries and commands for one
 * port, keyed by COM name, plus whole-server thread, log, change and configuration-file calls.
 */
using System;

namespace IRemoteConsole
{
    /// <summary>
    /// The remote console that VCOMServer serves at tcp://HOST:remoting_port/VcomRemoteConsole
    /// and VComConf calls.
    /// </summary>
    public interface IRemoteConsole
    {
        string r_threads();
        void r_killall();
        string r_readLogFile();
        string r_getTcpStatus(string pComName);
        string r_getConnectedSince(string pComName);
        void r_kill(string pComName);
        void r_cmdm(string pComName);
        void r_onlm(string pComName);
        Boolean r_anythingChanged();
        string r_readConfigFile();
        Boolean r_writeConfigFile(string pConfigFileContent);
        void r_logEnvironmentInformation();
    }
}
