/*
 * Copies port numbers and a virtual COM port name from a semicolon-separated parameter file into
 * two XML configuration files, one for a server and one for a GUI, and saves both. Main reads the
 * line, loads both documents, runs the setters on the in-memory documents, and only then saves the
 * server file and then the GUI file. A failure that reaches Main prints its message and skips
 * every later step, including both saves.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;

namespace VcomConfigInit
{
    class Program
    {
        static void Main(string[] args)
        {
            string sServerPath = "";
            string sGuiPath = "";
            string sTcpUdpPortNr = "";
            string sRemotingPortNr = "";
            string sVirtualComPort = "";

            // The only argument is the parameter file path; the five items printed below are its
            // semicolon-separated fields, not command-line arguments.
            if (args.Length != 1)
            {
                Console.WriteLine("Error, Param file needed");
                Console.WriteLine("1. Parameter: Path to Server configuration file");
                Console.WriteLine("2. Parameter: Path to GUI configuration file");
                Console.WriteLine("3. Parameter: desired tcp and udp listening port");
                Console.WriteLine("4. Parameter: desired remoting listening port");
                Console.WriteLine("5. Parameter: desired name of first virtual com port");
                return;
            }

            StreamReader input = null;
            string[] sParams = new string[5];

            try
            {
                // The final argument lets a byte order mark override the UTF-8 default.
                input = new StreamReader(args[0],Encoding.UTF8, true);
                // Only the first line is read; an empty file gives null here and Split then
                // throws, which the catch below prints.
                string strParamLine = input.ReadLine();
                // RemoveEmptyEntries drops an empty field, so "a;;b" yields two entries and later
                // fields shift left; fewer than five entries throws at the indexing below.
                sParams = strParamLine.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                sServerPath = (sParams[0]).Trim();
                sGuiPath = (sParams[1]).Trim();
                sTcpUdpPortNr = (sParams[2]).Trim();
                sRemotingPortNr = (sParams[3]).Trim();
                sVirtualComPort = (sParams[4]).Trim();

                XmlDocument docServer = loadXMLConfigFile(sServerPath);
                XmlDocument docGui = loadXMLConfigFile(sGuiPath);

                // Errors in this setter are printed but not rethrown, so the saves still run with
                // the unchanged values.
                setListeningPorts(ref docServer, sTcpUdpPortNr, false);
                setListeningPorts(ref docServer, sRemotingPortNr, true);
                setInitialVirtualComPort(ref docServer, sVirtualComPort);
                setRemotingPortOfGui(ref docGui, sRemotingPortNr);
                docServer.Save(sServerPath);
                docGui.Save(sGuiPath);
            }
            catch (Exception ex)
            {
                
                Console.WriteLine(ex.Message);
            }
            finally
            {
                if (input != null)
                    input.Close();
            }
        }

        /// <summary>
        /// A load error is printed and an empty document is returned; later XPath lookups on it
        /// return null and fail in the setters.
        /// </summary>
        private static XmlDocument loadXMLConfigFile(string pPath)
        {
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.Load(pPath);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error loading XML file, " + ex.Message);
            }
            return doc;
        }

        private static void setListeningPorts(ref XmlDocument pDoc, string pPortNr, bool pIsRemotingPort)
        {
            try
            {
                // A field that was only whitespace is empty after Trim in Main and lands here.
                if (pPortNr != "")
                {
                    if (!pIsRemotingPort)
                    {
                        // The same number is written to both the TCP and the UDP attribute.
                        pDoc.SelectSingleNode("vcom/configuration/app/attribute::tcp_listen_port").Value = pPortNr;
                        pDoc.SelectSingleNode("vcom/configuration/app/attribute::udp_listen_port").Value = pPortNr;
                    }
                    else
                    {
                        pDoc.SelectSingleNode("vcom/configuration/app/attribute::remoting_port").Value = pPortNr;
                    }
                }
                else
                {
                    Console.WriteLine("Keine gueltige Tcp/Udp Port Nr");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error setting Ports, " + ex.Message);
            }
        }

        private static void setInitialVirtualComPort(ref XmlDocument pDoc, string pPortName)
        {
            // The check ignores case but stores the name as given, so "com3" stays "com3", while
            // "3" or an empty name becomes COM254.
            if (pPortName.ToUpper().StartsWith("COM"))
            {
                // There is no catch here; a missing port attribute throws into Main and neither
                // file is saved.
                pDoc.SelectSingleNode("vcom/configuration/port/attribute::name").Value = pPortName;
            }
            else
            {
                pDoc.SelectSingleNode("vcom/configuration/port/attribute::name").Value = "COM254";
            }
        }

        private static void setRemotingPortOfGui(ref XmlDocument pDoc, string pPortNr)
        {
            try
            {
                // An empty number leaves the GUI value unchanged, and the file is still saved.
                if (pPortNr != "")
                {
                    XmlNode node = null;
                    // The value is written into the first child of the setting element; a missing
                    // node or child is printed and passed on, so neither file is saved.
                    node = pDoc.SelectSingleNode("configuration/userSettings/VComConf.Properties.Settings/setting[@name='RemotingPort']");
                    node.FirstChild.InnerText = pPortNr;
                }
                else
                {
                    Console.WriteLine("Keine gueltige Remote Port Nr");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error setting Remoting Port of GUI, " + ex.Message);
                throw;
            }
        }
    }
}
