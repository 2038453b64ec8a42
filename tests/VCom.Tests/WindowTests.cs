/*
 * Drives the configuration window in this process against a live server. Open points the window's
 * remoting settings at a ServerProcess before building it. Tests then read private controls
 * through Field, fire event handlers through Call, and let timers and queued callbacks run with
 * PumpUntil, since nothing else pumps messages on the test thread. Close disposes the window and
 * unregisters channels named "tcp" before the next test builds a new one. The service test sets
 * two environment variables for the whole process and clears them in finally.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting.Channels;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace VCom.Tests
{
    /// <summary>
    /// frmMain built as Program builds it, against a server on this machine. Nothing here opens a
    /// modal box: each test keeps the server reachable and the names unique.
    /// </summary>
    public class WindowTests
    {
        /// <summary>
        /// Reads a public or private instance field by name; a wrong name makes GetField return
        /// null, so the call throws.
        /// </summary>
        static object Field(object pForm, string pName)
        {
            return pForm.GetType().GetField(pName, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(pForm);
        }

        static void Call(object pForm, string pName)
        {
            // Passes a null sender and empty EventArgs, so this fits only handlers of the (object,
            // EventArgs) shape.
            pForm.GetType().GetMethod(pName, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(pForm, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// Checks pDone first, so a condition that already holds returns at once. Otherwise the
        /// message queue is pumped every 20 ms until the condition holds or pMs passes.
        /// </summary>
        static bool PumpUntil(Func<bool> pDone, int pMs)
        {
            System.Diagnostics.Stopwatch sw = System.Diagnostics.Stopwatch.StartNew();
            while (!pDone())
            {
                if (sw.ElapsedMilliseconds > pMs)
                    return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        static VComConf.frmMain Open(ServerProcess pServer)
        {
            // Settings.Default is set before the form is built, so the form uses this server's
            // host and port.
            VComConf.Properties.Settings.Default.RemotingHost = "127.0.0.1";
            VComConf.Properties.Settings.Default.RemotingPort = pServer.RemotingPort.ToString();
            VComConf.frmMain form = new VComConf.frmMain();
            form.Show();
            // One pass of the message loop lets pending work from Show run before the test looks
            // at controls.
            Application.DoEvents();
            return form;
        }

        static void Close(VComConf.frmMain pForm)
        {
            pForm.Dispose();
            // Removes every channel named "tcp" and leaves others, such as ServerTests'
            // "testclient" channel.
            foreach (IChannel channel in ChannelServices.RegisteredChannels)
                if (channel.ChannelName == "tcp")
                    ChannelServices.UnregisterChannel(channel);
        }

        /// <summary>
        /// Flattens the tree to two levels: each top node's text on its own line, then its
        /// children's lines, each with one leading space.
        /// </summary>
        static string TreeText(VComConf.frmMain pForm)
        {
            string text = "";
            foreach (TreeNode node in ((TreeView)Field(pForm, "tvComList")).Nodes)
            {
                text += node.Text + "\n";
                foreach (TreeNode child in node.Nodes)
                    text += " " + child.Text + "\n";
            }
            return text;
        }

        [Fact]
        public void WindowOpensWithItsPanelsAndTheServersSettings()
        {
            using (ServerProcess server = new ServerProcess().StartConsole())
            {
                VComConf.frmMain form = Open(server);
                try
                {
                    Assert.StartsWith("VCom Configuration ", form.Text);
                    Assert.Equal("Virtual COM Ports", ((PureComponents.NicePanel.NicePanel)Field(form, "nplCom")).HeaderText);
                    Assert.Equal("Service", ((PureComponents.NicePanel.NicePanel)Field(form, "nplService")).HeaderText);
                    Assert.Equal("Add", ((Button)Field(form, "btnAddCom")).Text);
                    // The fields show the running server's configuration, with its first port
                    // selected.
                    Assert.Equal(server.TcpPort.ToString(), ((TextBox)Field(form, "txtTcpListen")).Text);
                    Assert.Equal("VC000005", ((TextBox)Field(form, "txtPortId")).Text);
                    Assert.Equal("COM5", ((ComboBox)Field(form, "cmbPortName")).Text);
                    // no service runs: the tree says so
                    Assert.Equal("Service stopped\n", TreeText(form));
                    // The status label can change after Show returns, so the test pumps messages
                    // until it reads Stopped.
                    Assert.True(PumpUntil(() => ((Label)Field(form, "lblServiceStatus")).Text == "Stopped", 3000));
                    Assert.Equal(3, ((MenuStrip)Field(form, "menuRightSide")).Items.Count);
                }
                finally { Close(form); }
            }
        }

        [Fact]
        public void EditsAddAndDeleteMarkUnsavedChangesAndApplyWritesTheServersFile()
        {
            using (ServerProcess server = new ServerProcess().StartConsole())
            {
                VComConf.frmMain form = Open(server);
                try
                {
                    VComConf.VComAppSettings settings = (VComConf.VComAppSettings)Field(form, "settings");
                    Label saveState = (Label)Field(form, "lblSaveState");
                    // Edits are made only after the label settles on its clean state following the
                    // load.
                    Assert.True(PumpUntil(() => saveState.Text == "No unsaved changes", 3000));
                    ((TextBox)Field(form, "txtPortId")).Text = "VC777";
                    ((CheckBox)Field(form, "chkLeasedLine")).Checked = true;
                    ((RadioButton)Field(form, "rbModeCommand")).Checked = true;
                    ((TextBox)Field(form, "txtUdpListen")).Text = "7444";
                    // The edits reach the settings object as strings, as the next assertions show.
                    Assert.True(PumpUntil(() => saveState.Text == "Configuration changes are not saved", 3000));
                    Assert.Equal("VC777", settings.Get_com_id(0));
                    Assert.Equal("true", settings.Get_com_leasedline(0));
                    Assert.Equal("true", settings.Get_com_cmdmonincomingconn(0));

                    // Apply writes the server's _tmp file and clears the change flag.
                    Call(form, "btnApply_Click");
                    Assert.False(settings.fIsChanged);
                    string written = File.ReadAllText(server.ConfFile + "_tmp");
                    Assert.Contains("id=\"VC777\"", written);
                    Assert.Contains("udp_listen_port=\"7444\"", written);

                    // reloading from the server drops an edit
                    ((TextBox)Field(form, "txtPortId")).Text = "VC888";
                    // Cancel reloads the configuration the server runs. That still holds VC000005,
                    // because Apply only wrote the _tmp file.
                    Call(form, "btnCancel_Click_1");
                    Assert.False(settings.fIsChanged);
                    Assert.Equal("VC000005", settings.Get_com_id(0));

                    // The first Add appends a port named "New COM port" at index 2. A second Add,
                    // with that name already present, is refused with an error and the count stays
                    // 3.
                    Call(form, "btnAddCom_Click");
                    Assert.Equal(3, settings.ComCount);
                    Assert.Equal("New COM port", settings.Get_com_name(2));
                    Call(form, "btnAddCom_Click");
                    Assert.Equal(3, settings.ComCount);
                    Assert.Equal("COM already exists", ((Label)Field(form, "lblError")).Text);
                    Call(form, "btnDelCom_Click");
                    Assert.Equal(2, settings.ComCount);

                    // save and restart with no service to restart: the worker's error is shown
                    Environment.SetEnvironmentVariable("VCOM_SERVICE_DIR", server.Dir);
                    Call(form, "saveToolStripMenuItem_Click");
                    // Up to 10 s for the error saying the service is not running.
                    Assert.True(PumpUntil(() => ((Label)Field(form, "lblError")).Text.Contains("not running"), 10000));
                }
                finally
                {
                    Close(form);
                    Environment.SetEnvironmentVariable("VCOM_SERVICE_DIR", null);
                }
            }
        }

        [Fact]
        public void ErrorLineBlinksAndRemotingFieldsUnlock()
        {
            using (ServerProcess server = new ServerProcess().StartConsole())
            {
                VComConf.frmMain form = Open(server);
                try
                {
                    TextBox host = (TextBox)Field(form, "txtRemotingHost");
                    Assert.False(host.Enabled);
                    // The remoting host and port fields start disabled, and this menu handler
                    // enables both.
                    Call(form, "enableConfigurationToolStripMenuItem_Click");
                    Assert.True(host.Enabled);
                    Assert.True(((TextBox)Field(form, "txtRemotingPort")).Enabled);

                    Label error = (Label)Field(form, "lblError");
                    // The message becomes visible, then hides again within 4 seconds of pumping.
                    form.DisplayError("Something failed", 1);
                    Assert.True(PumpUntil(() => error.Visible, 2000));
                    Assert.Equal("Something failed", error.Text);
                    Assert.True(PumpUntil(() => !error.Visible, 4000));
                }
                finally { Close(form); }
            }
        }

        [Fact]
        public void ServiceStartsFromTheWindowShowsConnectionsSavesRestartsAndStops()
        {
            // Not started here, because the window itself starts the service below.
            ServerProcess server = new ServerProcess();
            Environment.SetEnvironmentVariable("VCOM_SERVICE_DIR", server.Dir);
            Environment.SetEnvironmentVariable("VSPORT_TCP_BASE", server.PortBase.ToString());
            VComConf.frmMain form = null;
            // a couple of seconds on, the window still reaches the server it started
            Action stillRefreshing = () =>
            {
                // The condition is never true, so this pumps for the full two seconds and lets the
                // window's refresh timers run.
                PumpUntil(() => false, 2000);
                Assert.True(((CheckBox)Field(form, "chkRemotingAutoRefresh")).Checked);
                Assert.True(((CheckBox)Field(form, "chkLogAutoRefresh")).Checked);
                Assert.Equal("", ((Label)Field(form, "lblError")).Text);
            };
            try
            {
                // the window loads its settings from the service, stops it and starts it again,
                // with the first run's lines left in the log
                server.StartService();
                form = Open(server);
                ServiceController service = (ServiceController)Field(form, "RemoteServiceController");
                Call(form, "btnServiceStop_Click");
                // Stopping is awaited, but the start handler is checked at once, so it returns
                // with the service already running.
                Assert.True(PumpUntil(() => service.Status == ServiceControllerStatus.Stopped, 10000));

                Call(form, "btnServiceStart_Click");
                Assert.Equal(ServiceControllerStatus.Running, service.Status);
                stillRefreshing();
                Call(form, "btnRemotingRefresh_Click");
                Assert.Equal("COM5\n Connected to: not connected\nCOM6\n Connected to: not connected\n", TreeText(form));

                using (Peer peer = new Peer(server.TcpPort + 2))
                using (SerialApp app = server.Open(5))
                {
                    Assert.Contains("CONNECT 9600\r\n", app.Command("ATD127.0.0.1:" + peer.Port + "\r", "CONNECT 9600\r\n", 15000));
                    SerialApp remote = peer.Accept();
                    // The peer's address appears only after the tree refreshes, so messages are
                    // pumped until it does.
                    Assert.True(PumpUntil(() => TreeText(form).Contains("Connected to: 127.0.0.1 since "), 5000));

                    TreeView tree = (TreeView)Field(form, "tvComList");
                    // The context-menu handlers act on the selected node, here COM5.
                    tree.SelectedNode = tree.Nodes[0];
                    Call(form, "activateATCommandmodeToolStripMenuItem_Click");
                    Assert.Contains("OK", app.Command("AT\r"));
                    Call(form, "deactivateATCommandmodeToolStripMenuItem_Click");
                    app.Send("online again");
                    Assert.Equal("online again", remote.ReadUntil("online again"));
                    Call(form, "killTcpConnectionToolStripMenuItem_Click");
                    remote.ReadUntil("never", 2000);
                    Assert.True(remote.Closed);
                }

                DataGridView grid = (DataGridView)Field(form, "dgvLog2");
                // Blank lines are added to the log file, and the grid must still show the parsed
                // entries, the first being the start-up line.
                File.AppendAllText(Path.Combine(server.Dir, "logfile.txt"), "\r\n\r\n");
                Call(form, "btnLogShow_Click");
                Assert.True(grid.Rows.Count > 5);
                Assert.Equal("INFO", grid.Rows[0].Cells["Level"].Value);
                Assert.Equal("OnStart", grid.Rows[0].Cells["Method"].Value);
                Assert.Equal("VCOM_SERVER starting...", grid.Rows[0].Cells["Info"].Value);

                ((TextBox)Field(form, "txtPortId")).Text = "VC4242";
                Call(form, "btnSaveSettings_Click");
                // Saving writes the new id into VcomServer.conf and restarts the service; both are
                // awaited together for up to 30 s.
                Assert.True(PumpUntil(() => File.ReadAllText(server.ConfFile).Contains("VC4242") && service.Status == ServiceControllerStatus.Running, 30000));
                Assert.True(PumpUntil(() => ((ProgressBar)Field(form, "progressBarRestart")).Visible == false, 10000));
                stillRefreshing();

                Call(form, "btnServiceStop_Click");
                Assert.True(PumpUntil(() => service.Status == ServiceControllerStatus.Stopped, 10000));
                Assert.True(PumpUntil(() => ((Label)Field(form, "lblServiceStatus")).Text == "Stopped", 3000));

                // a service that fails to start leaves the window usable and says so
                Environment.SetEnvironmentVariable("VCOM_SERVICE_DIR", Directory.CreateDirectory(Path.Combine(server.Dir, "empty")).FullName);
                Call(form, "btnServiceStart_Click");
                Assert.True(form.Enabled);
                Assert.Equal("Service stopped", ((Label)Field(form, "lblError")).Text);
            }
            finally
            {
                if (form != null)
                    Close(form);
                ServiceController service = new ServiceController();
                if (service.Status != ServiceControllerStatus.Stopped)
                    service.Stop();
                Environment.SetEnvironmentVariable("VCOM_SERVICE_DIR", null);
                Environment.SetEnvironmentVariable("VSPORT_TCP_BASE", null);
            }
        }
    }
}
