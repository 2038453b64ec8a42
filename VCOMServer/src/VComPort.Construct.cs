/*
 * Builds a port from its entry in the already loaded application settings. It finds the entry's
 * index by name and copies its flags into fields, then reads the shared read delays. Next it
 * creates the AT parser and hooks the port's own open/close, line-control and receive handlers.
 * Finally it starts a background thread on checkLL.
 */
using System;
using System.Threading;

namespace VCOM_Server
{
    public partial class VcomPort
    {
        /// <summary>
        /// Builds the port named in VcomServer.conf and reads its attributes from there
        /// </summary>
        /// <param name="pPortName">COM port name as configured, e.g. COM5</param>
        public VcomPort(string pPortName)
        {
            strPort = pPortName;
            targetIP = "";
            // appSet was loaded by buildConfiguredPorts just before
            int iIndex = 0;
            // If no entry has this name, iIndex stops at ComCount, one past the last entry, and
            // that index is passed to every Get_com_* call below.
            while (iIndex < appSet.ComCount && appSet.Get_com_name(iIndex) != pPortName)
            {
                iIndex++;
            }
            strID = appSet.Get_com_id(iIndex);
            strAutoDialTarget = appSet.Get_com_autodial(iIndex);
            // Autodial is on for any value except exactly "false". String.Compare is
            // case-sensitive, so "False" also turns it on.
            fAutoDialIP = String.Compare(strAutoDialTarget, "false") != 0;
            // These flags need exactly "true" (ordinal ==), so "True" or "yes" leaves them false.
            fAllowTcpOnClosedPort = appSet.Get_com_connonclosedport(iIndex) == "true";
            fCloseTcpOnDTR = appSet.Get_com_disconnonclosedport(iIndex) == "true";
            fKeepTcpWhenConnected = appSet.Get_com_keeptcpwhenconnected(iIndex) == "true";
            fCmdmOnIncomingConn = appSet.Get_com_cmdmonincomingconn(iIndex) == "true";
            fLeasedLine = appSet.Get_com_leasedline(iIndex) == "true";
            fKeepAlive = appSet.Get_com_keepalive(iIndex) == "true";
            // Both delays come from app-level settings, not from the port's entry. Int32.Parse
            // throws on non-numeric text.
            iSerialReadDelay = Int32.Parse(appSet.SerialReadDelay);
            iTcpReadDelay = Int32.Parse(appSet.TcpReadDelay);
            fConfigRead = true;

            _atP = new ATParser(this);
            OnOpenClose += VcomPort_OnOpenClose;
            OnLineControl += VcomPort_OnLineControl;
            OnRxChar += VcomPort_OnRX;

            Thread _llThread = new Thread(checkLL);
            _llThread.IsBackground = true;
            _llThread.Start();
        }
    }
}
