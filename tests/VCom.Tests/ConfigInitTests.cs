/*
 * Tests the VcomConfigInit program by calling its non-public static Main through reflection. Main
 * gets a parameter file whose first line holds semicolon-separated fields: server config path, GUI
 * config path, two port numbers and a COM name. Each run writes fresh small server and GUI configs
 * into a new temp folder and captures console output. The XPath helper then reads values back. The
 * cases check the written values, the COM254 substitution, that an empty third field leaves both
 * files unchanged, and the usage text for no arguments.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using Xunit;

namespace VCom.Tests
{
    public class ConfigInitTests
    {
        const string ServerXml = "<vcom><configuration><app tcp_listen_port=\"1\" udp_listen_port=\"1\" remoting_port=\"2\" /><port name=\"COM1\" /><port name=\"COM2\" /></configuration></vcom>";
        const string GuiXml = "<configuration><userSettings><VComConf.Properties.Settings><setting name=\"RemotingPort\" serializeAs=\"String\"><value>2</value></setting></VComConf.Properties.Settings></userSettings></configuration>";

        static string Run(string pFirstLine, out string pServerFile, out string pGuiFile)
        {
            // A new GUID-named folder per run keeps the tests from sharing files.
            string dir = Path.Combine(Path.GetTempPath(), "vcominit" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            pServerFile = Path.Combine(dir, "VcomServer.conf");
            pGuiFile = Path.Combine(dir, "VComConf.exe.config");
            File.WriteAllText(pServerFile, ServerXml);
            File.WriteAllText(pGuiFile, GuiXml);
            string param = Path.Combine(dir, "params.txt");
            // Placeholders become paths: "S;G;7100;7200;COM9" turns into server path;GUI
            // path;7100;7200;COM9, followed by a second line.
            File.WriteAllText(param, pFirstLine.Replace("S", pServerFile).Replace("G", pGuiFile) + "\nignored");
            // With only NonPublic and Static flags, a public Main is not found and main is null.
            MethodInfo main = typeof(VcomConfigInit.Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            StringWriter output = new StringWriter();
            TextWriter old = Console.Out;
            // Console output is captured here. The finally block restores it even when Main
            // throws, which Invoke wraps in TargetInvocationException.
            Console.SetOut(output);
            try { main.Invoke(null, new object[] { new string[] { param } }); }
            finally { Console.SetOut(old); }
            return output.ToString();
        }

        static string Value(string pFile, string pXPath)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(pFile);
            // For an attribute, Value holds its text. For an element such as .../value, Value is
            // null, so InnerText is used.
            return doc.SelectSingleNode(pXPath).Value ?? doc.SelectSingleNode(pXPath).InnerText;
        }

        [Fact]
        public void WritesPortsComNameAndGuiRemotingPort()
        {
            string server, gui;
            Run("S;G;7100;7200;COM9", out server, out gui);
            // The third field fills both listen ports and the fourth fills both remoting ports.
            // The COM name replaces only the first port entry, so COM2 stays.
            Assert.Equal("7100", Value(server, "vcom/configuration/app/@tcp_listen_port"));
            Assert.Equal("7100", Value(server, "vcom/configuration/app/@udp_listen_port"));
            Assert.Equal("7200", Value(server, "vcom/configuration/app/@remoting_port"));
            Assert.Equal("COM9", Value(server, "vcom/configuration/port[1]/@name"));
            Assert.Equal("COM2", Value(server, "vcom/configuration/port[2]/@name"));
            Assert.Equal("7200", Value(gui, "configuration/userSettings/VComConf.Properties.Settings/setting[@name='RemotingPort']/value"));
        }

        [Fact]
        public void NameNotStartingWithComBecomesCom254()
        {
            string server, gui;
            Run("S;G;7100;7200;LPT1", out server, out gui);
            Assert.Equal("COM254", Value(server, "vcom/configuration/port[1]/@name"));
        }

        [Fact]
        public void FewerThanFiveFieldsSavesNothing()
        {
            string server, gui;
            // The empty third field must produce some console output and leave both files
            // byte-for-byte as Run wrote them.
            string output = Run("S;G;;7200;COM9", out server, out gui);
            Assert.NotEqual("", output);
            Assert.Equal(ServerXml, File.ReadAllText(server));
            Assert.Equal(GuiXml, File.ReadAllText(gui));
        }

        [Fact]
        public void NoArgumentPrintsUsage()
        {
            MethodInfo main = typeof(VcomConfigInit.Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            StringWriter output = new StringWriter();
            TextWriter old = Console.Out;
            Console.SetOut(output);
            // An empty argument array stands for no parameter file, and the output must begin with
            // the usage error.
            try { main.Invoke(null, new object[] { new string[0] }); }
            finally { Console.SetOut(old); }
            Assert.StartsWith("Error, Param file needed", output.ToString());
        }
    }
}
