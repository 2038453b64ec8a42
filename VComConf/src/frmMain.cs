/*
 * Edits a virtual COM port configuration held in a VComAppSettings object, which is loaded from
 * and saved to a remote console reached over .NET Remoting on TCP, and starts, stops and restarts
 * the server through a ServiceController. Load shows a splash, builds the remoting proxy, probes
 * local serial ports, loads the settings, fills the port tree and shows port 0. Control handlers
 * write each edit into settings for the port index iSelected, and fAllowUpdate keeps them quiet
 * while controls are filled from settings. Timers refresh the tree, the log grid, the service
 * buttons, the unsaved-changes banner and a blinking error line. Saving can go through a
 * BackgroundWorker that saves remotely and then restarts the service while it reports progress.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VComConf.Properties;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels.Tcp;
using System.IO;
using System.ServiceProcess;
using System.Security.Principal;
using System.Threading;
using System.IO.Ports;
using PureComponents.NicePanel;
using IRemoteConsole;

namespace VComConf
{
    public partial class frmMain : Form
    {
        
        /// <summary>
        /// Proxy to the remote console; setupRemoting replaces it, and every remote load, save,
        /// status and log call goes through it.
        /// </summary>
        private IRemoteConsole.IRemoteConsole _remRef;
        /// <summary>
        /// Created on the first setupRemoting call and registered again on each later call.
        /// </summary>
        private TcpChannel chan;
        /// <summary>
        /// While false, control handlers skip writing into settings, so filling controls from
        /// settings does not write the same values back.
        /// </summary>
        private bool fAllowUpdate = true;
	 

        public frmMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loads the application parameters and sets up the GUI
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            // Start by loading configuration

            // Splash
            frmSplash sp = new frmSplash();
            // Splash progress gets 30 after remoting setup, 30 after loading and 40 at the end, so
            // it reaches 100.
            sp.Show();

            // DoEvents lets the splash paint while Load still holds the UI thread.
            Application.DoEvents();

            // Localize
            nplApplicationSettings.HeaderText = Resources.nplAppSettings;
            nplCom.HeaderText = Resources.nplCom;
            nplInfo.HeaderText = Resources.nplInfo;
            nplService.HeaderText = Resources.nplService;
            // "%1" in the title resource is replaced by the product version.
            this.Text = Resources.AppTitle.Replace("%1",Application.ProductVersion);
			
      // Create remoting connection
      setupRemoting();
       
			// Continue loading
			sp.Progress.Increment(30);

			Application.DoEvents();
			
      // Load and initialize remote configuration.
			settings = new VComAppSettings();

            // Set up auto refresh of service (every second)
            timer_AutoStatus.Enabled = true;

            // Initially scan for available physical COM ports
            fAvailablePorts = new bool[255];
            // Each of the 255 probes opens and closes a real port before any settings are read.
            ScanAvailableComs();
						
			// Load settings
			fAllowUpdate = false;

      // The outer try catches failures in tree building or field filling; they only leave a
      // message on the splash, and loading continues.
      try
			{
                try
                {
                    // A failed remote load only shows a message box; the tree and fields are still
                    // filled from whatever settings holds.
                    settings.Load(_remRef);
                }
                catch
                {
                    MessageBox.Show("Could not load settings remotely", "Loading error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

				sp.Progress.Increment(30);
				Application.DoEvents();
				
				// Populate com-tree
                RefreshComList();

                // Display first com
                SelectCom(0);

				// Load general settings
				txtTcpListen.Text = settings.tcp_listen_port;
				txtUdpListen.Text = settings.udp_listen_port;
				
			}
			catch
			{
                sp.label1.Text = Resources.ErrLoadingSettings;
			}
			// Turned back on here so that later user edits reach settings.
			fAllowUpdate = true;

			// Completing
            sp.Progress.Increment(40);
      sp.label1.Text += Resources.Completed;
			Application.DoEvents();
			// Half a second pause keeps the completed splash visible before it closes.
			System.Threading.Thread.Sleep(500);
			sp.Close();
			
			// Start autoupdate of comlist-treeview
			timer_updateTree.Enabled = true;
            // The designer starts the form minimized; it is restored only after loading finishes.
            WindowState = FormWindowState.Normal;
        }

		
		
		/// <summary>
		/// Setup remoting connection
		/// </summary>
		private void setupRemoting()
		{
		

            // Establish remoting connection
            try
            {
                // The channel is created once; on later calls it is unregistered first so that
                // registering it again does not meet its earlier registration.
                if (chan == null)
                {
                    chan = new TcpChannel();    
                }
                else
                {
                    ChannelServices.UnregisterChannel(chan);
                }

                ChannelServices.RegisterChannel(chan, false);
                _remRef = (IRemoteConsole.IRemoteConsole)Activator.GetObject(typeof(IRemoteConsole.IRemoteConsole), "tcp://" + txtRemotingHost.Text.Trim() + ":" + txtRemotingPort.Text.Trim() + "/VcomRemoteConsole");
            }
            catch
            {
                // On failure _remRef keeps its earlier value, which is null if no earlier call
                // succeeded.
                DisplayError(Resources.ErrInvalidRemotingParameters, 10);
            }
		}
		
		private void RefreshComCombo()
		{
			cmbPortName.Items.Clear();
			
			// Fills the combo with COM1 to COM255; a short is wide enough for 255.
			for(short i =1; i<256; i++)
			{
				cmbPortName.Items.Add("COM"+i);
			}
		}

        /// <summary>
        /// Initially scan for available physical COM ports
        /// </summary>
        private void ScanAvailableComs()
        {
            // Entry i covers COM(i+1). A port that opens is stored as false and one whose Open
            // throws as true; Close in finally runs either way.
            for (int i = 0; i < 255; i++)
            {
                SerialPort testcom = new SerialPort("COM" + (i+1));
                try
                {
                    testcom.Open();
                    fAvailablePorts[i] = false;
                }
                catch
                {
                    fAvailablePorts[i] = true;
                }
                finally
                {
                    testcom.Close();
                }


            }
        }

		/// <summary>
		/// Selects the com-index in the grafic User-Interface
		/// </summary>
		private void SelectCom(int iIndex)
		{
            // The previous guard value is kept so that nested calls, such as the one from
            // RefreshComList, restore it instead of forcing it on.
            bool fUpdate = fAllowUpdate;
			
			fAllowUpdate = false; //tell the system not to react on selection-changes
			
			// Clamps to the last port: with 3 ports an index of 5 becomes 2, and with no ports it
			// becomes -1.
			if(iIndex > settings.ComCount-1) //if selected index is too big,
			{
				iIndex = settings.ComCount-1; //change it to the max index
			}
			
			if(iIndex == -1) //special case if nothing is selected, hide the panel with the smaller details
			{
				pnlComSettings.Visible = false;
			}
			else
			{
				pnlComSettings.Visible = true;

				// Only a real index updates iSelected; with no ports it keeps its last value.
				iSelected = iIndex; //tell the system that this is the selected com
				
				
				//Set available com-names
				RefreshComCombo();
				
				
				//Select the correct entry in the com-bombo
				for(int i=0; i<cmbPortName.Items.Count;i++)
				{
					// Refilling the combo clears its selection, so if no entry matches the stored
					// name, such as a port still carrying the new-port name, nothing is selected.
					if(cmbPortName.Items[i].ToString().Equals(settings.Get_com_name(iIndex)))
					{
						cmbPortName.SelectedIndex = i;
					}
				}
				
				txtPortId.Text = settings.Get_com_id(iIndex);
				
				string autodial = settings.Get_com_autodial(iIndex);
				// The autodial value "false" means autodial is off; any other string is the
				// autodial target shown in the text box.
				if(autodial=="false")
				{
					txtAutodialPort.Enabled = false;
					chkDoNotAutodial.Checked = true;
				}
				else
				{
					txtAutodialPort.Enabled = true;
					chkDoNotAutodial.Checked = false;
				}
				
				if(settings.Get_com_autodial(iIndex) == "false")
				{
					txtAutodialPort.Text = "";
				}
				else
				{
					txtAutodialPort.Text = settings.Get_com_autodial(iIndex);
				}
				
				
				// Flags are stored as the strings "true" and "false"; any other value shows as
				// unchecked.
				chkLeasedLine.Checked = settings.Get_com_leasedline(iIndex) == "true" ? true:false;
	            chkHoldIncoming.Checked = settings.Get_com_connonclosedport(iIndex) == "true" ? true : false;
	            chkKeepAlive.Checked = settings.Get_com_keepalive(iIndex) == "true" ? true : false;
	            chkIgnoreAtdWhenConnected.Checked = settings.Get_com_keeptcpwhenconnected(iIndex) == "true" ? true : false;
	            chkDisconnectAfterClosing.Checked = settings.Get_com_disconnonclosedport(iIndex) == "true" ? true : false;
	            // Online mode is checked only for "false" and command mode only for "true", so any
	            // other value leaves both unchecked.
	            rbModeOnline.Checked = settings.Get_com_cmdmonincomingconn(iIndex) == "false" ? true : false;
				rbModeCommand.Checked = settings.Get_com_cmdmonincomingconn(iIndex) == "true"? true: false;
			}

			//Restore autoupdate
			fAllowUpdate = fUpdate; 
		}

		/// <summary>
		/// Updates the com-list
		/// </summary>
		private void RefreshComList()
		{
			try
			{
				
				// The tree is rebuilt only while the service reports Running; otherwise one
				// stopped-service node is shown and the tree is disabled. Status is the value
				// cached at the last Refresh.
				if(RemoteServiceController.Status.Equals(ServiceControllerStatus.Running))
				{
					tvComList.Nodes.Clear();
					int comCount = settings.ComCount;
					string tStatus = "";
					
					for(int i=0;i<comCount;i++)
					{
						// Root node i stands for settings port i; tvComList_AfterSelect relies on
						// this when it selects by node index.
						TreeNode comNode = tvComList.Nodes.Add(settings.Get_com_name(i));
						
						
						try
						{
							// A null or empty status means no TCP peer and a gray node; otherwise
							// the connection start time is appended and the node turns green.
							tStatus = _remRef.r_getTcpStatus(settings.Get_com_name(i));
							if(tStatus == null || tStatus == "")
							{ tStatus = Resources.NotConnected;
								comNode.ForeColor = Color.Gray;
							}
							else 
							{	
								tStatus += Resources.Since;
								tStatus += _remRef.r_getConnectedSince(settings.Get_com_name(i));
								comNode.ForeColor = Color.Green;
							}
							
						}
						catch (Exception e2) {
							tStatus = Resources.RemotingServerUnreachable;
							tvComList.Nodes.Clear();
							// Later ports are not added either, so no node stands at another
							// port's index.
							break;
						}
						// Each port node gets one child line with its connection status.
						comNode.Nodes.Add(Resources.ConnectedTo +tStatus);
						
					}
					tvComList.Enabled = true;

					// Reapplies the current port to the detail panel, clamped if ports were
					// removed.
					SelectCom(iSelected);
				}
				else
				{
					tvComList.Nodes.Clear();
					tvComList.Nodes.Add(Resources.ServiceStopped);
					tvComList.Enabled = false;
				}
			}
			catch(Exception eComTree)
			{
				// Errors such as an unreachable service controller are shown for 5 seconds and
				// leave the tree empty.
				DisplayError(eComTree.Message,5);
				tvComList.Nodes.Clear();
			}
		}
		
		
		/// <summary>
		/// Shows an error-message
		/// </summary>
		/// <param name="tErrorMessage">MessageText</param>
		/// <param name="iTimeInSeconds">Time</param>
		public void DisplayError(string tErrorMessage, int iTimeInSeconds)
		{
			// Disabling and enabling again also restarts the 500 ms interval, so a new message
			// begins a fresh countdown.
			timer_BlinkError.Enabled = false; //Stop timer to be able to change time
			
			// The timer ticks every 500 ms and counts Tag down by one per tick, so the seconds are
			// doubled: 5 seconds gives Tag 10, and the message hides after the 11th tick, about
			// 5.5 seconds later.
			timer_BlinkError.Tag = (iTimeInSeconds*2);

			lblError.Text = tErrorMessage;

            timer_BlinkError.Enabled = true;
		}
		
		
		private void txtTcpListen_TextChanged(object sender, EventArgs e)
		{
			try
			{
				// Text set while fields are being filled is ignored.
				if(fAllowUpdate)
				{
					settings.tcp_listen_port = txtTcpListen.Text;
				}
			}
			catch(Exception eTextChange)
			{
				DisplayError(eTextChange.Message, 5);
			}
		}

		private void txtUdpListen_TextChanged(object sender, EventArgs e)
		{
			try
			{
				if(fAllowUpdate)
				{
					settings.udp_listen_port = txtUdpListen.Text;
				}
			}
			catch(Exception eTextChange)
			{
				DisplayError(eTextChange.Message, 5);
			}
		}

		
		private void btnOk_Click(object sender, EventArgs e)
		{
			// The user is asked only when settings report changes; otherwise the application exits
			// at once.
			if(settings.fIsChanged)
			{
				DialogResult dr;
				dr = MessageBox.Show(Resources.DoYouWantToSaveChanges,Resources.Quit,MessageBoxButtons.YesNoCancel,MessageBoxIcon.Question);
				
				switch(dr)
				{
					// Cancel leaves the form open with the edits kept.
					case DialogResult.Cancel: //Cancel pressed -> do nothing
						break;
					case DialogResult.Yes:
                        try
						{
                            // A remote save that returns false keeps the application open and does
                            // not try the local file.
                            if (settings.Save(_remRef))
                            {
                                Application.Exit();
                            }
						}
						catch
						{
                            // Only a remote save that throws falls back to the local file.
                            MessageBox.Show("Could not save settings remotely. Saving to local file.", "Save error", MessageBoxButtons.OK, MessageBoxIcon.Error);
							if (settings.Save())
                            {
                                Application.Exit();
                            }
						}

						break;
					case DialogResult.No:
						Application.Exit();
						break; 
				}
			}
			else
			{
				Application.Exit();
			}
		}

		private void btnApply_Click(object sender, EventArgs e)
		{
			try
			{
				// Remote save first; on any exception the settings go to the local file instead.
				settings.Save(_remRef);
			}
			catch
			{
                MessageBox.Show("Could not save settings remotely. Saving to local file.", "Save error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                settings.Save();
			}
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			
			try
			{
				// Reloading from the server discards local edits and rebuilds the tree.
				settings.Load(_remRef);
				RefreshComList();
			}
			catch(Exception eLoad)
			{
				DisplayError(eLoad.Message, 5);
			}
		}



		private void tvComList_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// A child status line selects its parent port when the parent text starts with "COM";
			// a root node selects itself by index, which matches settings order.
			if(e.Node.Parent != null)
			{
				if(e.Node.Parent.Text.StartsWith("COM"))
				{
					SelectCom(e.Node.Parent.Index);
				}
			}
			else
			{
				SelectCom(e.Node.Index);
			}
		}

		private void cmbPortName_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(fAllowUpdate)
			{
				// Renaming also rebuilds the tree, and the SelectCom call inside it turns this
				// handler off while the combo is refilled.
				settings.Set_com_name(iSelected, cmbPortName.Text);
				RefreshComList();
			}
		}

		private void txtPortId_TextChanged(object sender, EventArgs e)
		{
			if(fAllowUpdate)
			{
				settings.Set_com_id(iSelected, txtPortId.Text);
			}
		}

		private void txtAutodialPort_TextChanged(object sender, EventArgs e)
		{
			try
			{
				if(fAllowUpdate)
				{
					// The typed text becomes the autodial value of the shown port.
					settings.Set_com_autodial(iSelected, txtAutodialPort.Text);
				}
			}
			catch(Exception eAutodialtext)
			{
				DisplayError(eAutodialtext.Message, 5);
			}
		}

		private void chkDoNotAutodial_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if(fAllowUpdate)
				{
					if(chkDoNotAutodial.Checked == true)
					{
						// "false" is the marker that SelectCom reads as no autodial.
						settings.Set_com_autodial(iSelected, "false");
						txtAutodialPort.Enabled = false;
						// Unchecking leased line fires its handler while fAllowUpdate is true, so
						// leased line is also stored as "false".
						chkLeasedLine.Checked = false;
						chkLeasedLine.Enabled = false;
					}
					else
					{
						// Unchecking stores the typed port as the autodial value again.
						settings.Set_com_autodial(iSelected, txtAutodialPort.Text);
						txtAutodialPort.Enabled = true;
						chkLeasedLine.Enabled = true;
					}
				}
			}
			catch(Exception eAutodial)
			{
                DisplayError(eAutodial.Message, 5);
			}
		}

		private void chkHoldIncoming_CheckedChanged(object sender, EventArgs e)
		{
			if(fAllowUpdate)
			{
				if(chkHoldIncoming.Checked == true)
				{
					// Each checkbox maps straight to a "true" or "false" string on the shown port.
					settings.Set_com_connonclosedport(iSelected, "true");
				}
				else
				{
					settings.Set_com_connonclosedport(iSelected, "false");
				}
			}
		}

		private void chkDisconnectAfterClosing_CheckedChanged(object sender, EventArgs e)
		{
			if(fAllowUpdate)
			{
				if(chkDisconnectAfterClosing.Checked == true)
				{
					settings.Set_com_disconnonclosedport(iSelected, "true");
				}
				else
				{
					settings.Set_com_disconnonclosedport(iSelected, "false");
				}
			}
		}

		private void chkIgnoreAtdWhenConnected_CheckedChanged(object sender, EventArgs e)
		{
			if(fAllowUpdate)
			{
				if(chkIgnoreAtdWhenConnected.Checked == true)
				{
					settings.Set_com_keeptcpwhenconnected(iSelected, "true");
				}
				else
				{
					settings.Set_com_keeptcpwhenconnected(iSelected, "false");
				}
			}
		}

		private void rbModeOnline_CheckedChanged(object sender, EventArgs e)
		{
			if(fAllowUpdate)
			{
				// Checking one radio button unchecks the other, so both handlers run; both write
				// "false" when online mode is picked and "true" when command mode is picked.
				if(rbModeOnline.Checked == true)
				{
					settings.Set_com_cmdmonincomingconn(iSelected, "false");
				}
				else
				{
					settings.Set_com_cmdmonincomingconn(iSelected, "true");
				}
			}
		}

		private void rbModeCommand_CheckedChanged(object sender, EventArgs e)
		{
			if(fAllowUpdate)
			{
				if(rbModeCommand.Checked == true)
				{
					settings.Set_com_cmdmonincomingconn(iSelected, "true");
				}
				else
				{
					settings.Set_com_cmdmonincomingconn(iSelected, "false");
				}
			}
		}

		private void chkLeasedLine_CheckedChanged(object sender, EventArgs e)
		{
			if(fAllowUpdate)
			{
				if(chkLeasedLine.Checked == true)
				{
					settings.Set_com_leasedline(iSelected, "true");
				}
				else
				{
					settings.Set_com_leasedline(iSelected, "false");
				}
			}
		}



		private void cmbPortName_TextChanged(object sender, EventArgs e)
		{
			if(fAllowUpdate)
			{
				// Same rename and tree rebuild as the selection handler, driven by text changes.
				settings.Set_com_name(iSelected, cmbPortName.Text);
				RefreshComList();
			}
		}

		private void btnAddCom_Click(object sender, EventArgs e)
		{
			try
			{
				//Do an existence-check, so there will no com appear twice
				for(int icheck=0;icheck<settings.ComCount;icheck++)
				{
					// Only one port may carry the new-port name at a time, so a second add throws
					// and shows an error until the first is renamed.
					if(settings.Get_com_name(icheck).Equals(Resources.NewCom))
					{
						throw new Exception("COM already exists");
					}
				}

				// AddCom returns the index of the new port.
				int newComId = settings.AddCom(); //Create a new com
				// The generator is seeded with the index, so on the same runtime a given index
				// always yields the same generated port id.
				Random rnd = new Random(newComId);

				// Selected before its defaults are written; the RefreshComList call below runs
				// SelectCom again and shows them.
				SelectCom(newComId); //Select it behind the last one like this,
				//Resset com name
				settings.Set_com_name(newComId, Resources.NewCom);
				settings.Set_com_id(newComId,rnd.Next().ToString());
				settings.Set_com_autodial(newComId,"false");
				settings.Set_com_connonclosedport(newComId,"true");
				settings.Set_com_disconnonclosedport(newComId,"false");
				settings.Set_com_cmdmonincomingconn(newComId,"false");
				settings.Set_com_keeptcpwhenconnected(newComId,"false");
				settings.Set_com_leasedline(newComId,"false");
				settings.Set_com_keepalive(newComId,"false");
				RefreshComList();
				cmbPortName.Focus();
			}
			catch(Exception eAddCom)
			{
				DisplayError(eAddCom.Message, 10);
			}

		}

		private void btnDelCom_Click(object sender, EventArgs e)
		{
			// After a delete, RefreshComList clamps the selection when the service runs: with 3
			// ports, deleting index 2 leaves 2 and selects index 1.
			settings.DeleteCom(iSelected);
			RefreshComList();
		}

		private void btnServiceStart_Click(object sender, EventArgs e)
		{
			try
			{
                //Starte den Dienst
                RemoteServiceController.Refresh();
				// Only a stopped service is started. The form stays disabled while the status is
				// polled every 100 ms until it reads Running, or Stopped when the start failed.
				if(RemoteServiceController.Status == ServiceControllerStatus.Stopped)
				{
					RemoteServiceController.Start();
					this.Enabled = false;
					while(RemoteServiceController.Status != ServiceControllerStatus.Running && RemoteServiceController.Status != ServiceControllerStatus.Stopped)
					{
						System.Threading.Thread.Sleep(100);
                        RemoteServiceController.Refresh();
					}
					if(RemoteServiceController.Status != ServiceControllerStatus.Running)
						throw new Exception(Resources.ServiceStopped);
					// Once the service runs, the proxy is rebuilt and settings are reloaded from
					// the fresh server.
					setupRemoting();
					settings.Load(_remRef);
                    
                    picError.Visible = false;
                    lblError.Text = "";
                    chkLogAutoRefresh.Checked = true;
                    chkRemotingAutoRefresh.Checked = true;
				}
				

			}
			catch(Exception e1)
			{
				DisplayError(e1.Message, 5);
			}
            finally 
            {
                // The form is enabled again even when Start or the reload throws.
                this.Enabled = true; 
            
            }
            
        }

		private void btnServiceStop_Click(object sender, EventArgs e)
		{
			try
			{
				RemoteServiceController.Refresh();
				if(RemoteServiceController.Status == ServiceControllerStatus.Running)
				{
                    // Stop only sends the request; this handler does not wait for the service to
                    // stop.
                    RemoteServiceController.Stop();
                    
                }
			}
			catch(Exception e1)
			{
				DisplayError(e1.Message, 5);
			}
		}

		private void btnServiceGetStatus_Click(object sender, EventArgs e)
		{
			try
			{
                // Refresh first, so Status shows the current state and not the cached one.
                RemoteServiceController.Refresh();
                lblServiceStatus.Text = RemoteServiceController.Status.ToString();
            }
			catch(Exception e1)
			{
				DisplayError(e1.Message, 5);
			}
		}



		private void btnRemotingThreads_Click(object sender, EventArgs e)
		{
			try
			{
				setupRemoting();
				MessageBox.Show(_remRef.r_threads());
				// Tag "0" makes the next blink tick hide any error on display.
				timer_BlinkError.Tag = "0";
                settings.Load(_remRef);
			}
			catch(Exception eRemContact)
			{
				DisplayError(eRemContact.Message, 5);
			}
		}

		private void timer_updateTree_Tick(object sender, EventArgs e)
		{
			// Runs each second; with auto refresh on and the service running, the tree is rebuilt
			// and expanded only when the server reports changes.
			if(chkRemotingAutoRefresh.Checked == true)
			{
				try
				{
                    RemoteServiceController.Refresh();
					if(RemoteServiceController.Status == ServiceControllerStatus.Running)
					{
						if(_remRef.r_anythingChanged())
						{
							RefreshComList();
							tvComList.ExpandAll();
						}
					}
				}
				catch(Exception eRefresh)
				{
					// On failure auto refresh is switched off, so the error does not repeat each
					// second; the checkbox is bound to the saved setting.
					chkRemotingAutoRefresh.Checked = false;
					DisplayError(eRefresh.Message,5);
				}
			}
		}

		private void btnRemotingRefresh_Click(object sender, EventArgs e)
		{
			RefreshComList();
		}

		private void killTcpConnectionToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if(tvComList.SelectedNode != null)
			{
				// Menu actions act only on a root port node, whose text is the port name sent to
				// the server.
				if(tvComList.SelectedNode.Text.StartsWith("COM"))
				{
					_remRef.r_kill(tvComList.SelectedNode.Text);
				}
			}
			btnRemotingRefresh.Focus();
		}

		private void killAllTcpConnectionsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if(tvComList.SelectedNode != null)
			{
				if(tvComList.SelectedNode.Text.StartsWith("COM"))
				{
					// Kill-all does not use the selected port's name, but still needs a port node
					// to be selected.
					_remRef.r_killall();
				}
			}
		}

		private void activateATCommandmodeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if(tvComList.SelectedNode != null)
			{
				if(tvComList.SelectedNode.Text.StartsWith("COM"))
				{
					_remRef.r_cmdm(tvComList.SelectedNode.Text);
				}
			}
		}

		private void deactivateATCommandmodeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if(tvComList.SelectedNode != null)
			{
				if(tvComList.SelectedNode.Text.StartsWith("COM"))
				{
					_remRef.r_onlm(tvComList.SelectedNode.Text);
				}
			}
		}

		private void tvComList_NodeMouseHover(object sender, TreeNodeMouseHoverEventArgs e)
		{
			// The context menu is enabled only while the mouse is over a port node.
			if(e.Node.Text.ToUpper().StartsWith("COM"))
			{
				contextMenuStrip_tv.Enabled = true;
			}
			else
			{
				contextMenuStrip_tv.Enabled = false;
			}
		}

		private void txtRemotingPort_TextChanged(object sender, EventArgs e)
		{
		}

		private void txtRemotingHost_TextChanged(object sender, EventArgs e)
		{
		}

		
		private void ttInformation_Popup(object sender, PopupEventArgs e)
		{
			//Copy tooltip-text from shown popup into the information-label
			//if mouse-hover-events on the meny like "File" are shown, this text is empty
			lblInfo.Text = ttInformation.GetToolTip(e.AssociatedControl);
			// Cancelling keeps the popup itself from showing.
			e.Cancel = true;
		}

		private void btnRemotingShowLogfile_Click(object sender, EventArgs e)
		{
			try
			{
				updateLogGrid();
			}
			catch(Exception ReadlogfileErr)
			{
				DisplayError(ReadlogfileErr.Message,5);
			}
		}



        /// <summary>
        /// Line count of the last drawn log, shared by all instances; the grid is redrawn only when
        /// the count changes, so a log with the same number of lines but new text is not redrawn.
        /// </summary>
        private static int iLogLineCount = 0;
        /// <summary>
        /// Set by the restart worker on its own thread and read by the status tick to show the
        /// restart banner.
        /// </summary>
        private bool fRestartInProgress = false;
        /// <summary>
        /// In-memory configuration that every handler reads and writes; created in Load.
        /// </summary>
        private VComAppSettings settings;
        /// <summary>
        /// Index of the port shown in the detail panel; each field handler writes to this index.
        /// </summary>
        private int iSelected;
        /// <summary>
        /// Filled by ScanAvailableComs; entry i covers COM(i+1).
        /// </summary>
        private bool[] fAvailablePorts;
        private WindowsImpersonationContext newUser;
        /// <summary>
        /// Aktualisiert den Inhalt der Logfile-Grafikanzeige im Client
        /// </summary>
        private void updateLogGrid()
        {
            // Throws when the proxy is missing or the server cannot be reached; callers catch it.
            string tLogfile = _remRef.r_readLogFile();
            string[] tLogLines;
            string[] tLogParts;
            
            // Split on '\n' only, with empty lines dropped; a trailing '\r' stays on each line and
            // is removed by Trim on the info column.
            tLogLines = tLogfile.Split(("\n").ToCharArray(),StringSplitOptions.RemoveEmptyEntries);
            
            //Wenn die Anzeige um neue Dateien erweitert werden muss, diese hinzufügen
            if(iLogLineCount != tLogLines.Length)
            {
                iLogLineCount = tLogLines.Length; //Anzahl der Zeilen merken.
                dgvLog2.Rows.Clear();

                int iRow = 0;
                foreach(string ts in tLogLines)
                {
                    int iYear = 0;
                    // Only lines of 68 characters or more whose first four characters parse as a
                    // number from 1901 to 2999 are shown.
                    if(ts.Length >= 68)
                        int.TryParse(ts.Substring(0,4),out iYear);
                    if(iYear < 3000 && iYear > 1900) //Ignore invalid lines
                    {

                        // Columns are taken from fixed offsets: characters 0 to 22 are the
                        // timestamp, 23 to 28 the thread, 29 to 34 the level, 35 to 66 the method
                        // and 68 onward the info; character 67 is not shown.
                        dgvLog2.Rows.Add(); // Create new row

                        //Insert Timestamp
                        dgvLog2.Rows[iRow].Cells["Timestamp"].Value = ts.Substring(0, 23).Trim();

                        //Insert ThreadID
                        dgvLog2.Rows[iRow].Cells["Thread"].Value = ts.Substring(23, 6).Trim();
                        
                        //Insert Level
                        dgvLog2.Rows[iRow].Cells["Level"].Value = ts.Substring(29, 6).Trim();

                        //Insert Method-name
                        dgvLog2.Rows[iRow].Cells["Method"].Value = ts.Substring(35, 32).Trim();

                        //Insert Information
                        dgvLog2.Rows[iRow].Cells["Info"].Value = ts.Substring(68).Trim();

                        iRow++;
                    }
                }

                // With 10 rows the grid scrolls so that row 6 is first; with 5 or fewer it stays
                // at row 0.
                dgvLog2.FirstDisplayedScrollingRowIndex = iRow > 5 ? iRow - 4 : 0; //scroll to first row
                dgvLog2.Refresh(); //update the whole grid

                //Allow the user to resize the grid
                dgvLog2.AllowUserToResizeColumns = true;
                dgvLog2.AllowUserToResizeRows = true;
            }       
        }

		private void frmMain_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Writes the user settings bound in the designer: window location, remoting host and
			// port, and the auto refresh choice.
			Settings.Default.Save();
		}

		private void contextMenuStrip_tv_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}

		private void nplMain_Click(object sender, EventArgs e)
		{

		}

		private void nplMain_Resize(object sender, EventArgs e)
		{

		}

		private void timer_BlinkError_Tick(object sender, EventArgs e)
		{
			try
			{
				// Tag may hold an int or a string; both pass through ToString and parse. A value
				// that does not parse puts the parse message into the error label.
				timer_BlinkError.Tag = (int.Parse(timer_BlinkError.Tag.ToString()) - 1).ToString();

				// The icon toggles each tick while the label stays visible.
				picError.Visible = !(picError.Visible);
				lblError.Visible = true;
				// A count below zero hides both and stops the timer until the next DisplayError.
				if(int.Parse(timer_BlinkError.Tag.ToString()) < 0)
				{
					lblError.Visible = false;
					picError.Visible = false;
					timer_BlinkError.Enabled = false;
				}
			}
			catch(Exception eBlink)
			{
				lblError.Text = eBlink.Message;
			}
		}

		private void lblErrorMessage_Click(object sender, EventArgs e)
		{
			// Counter 0 hides the message on the next tick.
			timer_BlinkError.Tag = "0";
		}

		private void timer_Resize_Tick(object sender, EventArgs e)
		{
			
		}

		private void timer_AutoLog_Tick(object sender, EventArgs e)
		{
			try
			{
				if(chkLogAutoRefresh.Checked == true)
				{
					updateLogGrid();
					
				}
				
			}
			catch(Exception eLog)
			{
				DisplayError(eLog.Message,5);
				// On failure log auto refresh is switched off, so the error is not repeated each
				// tick.
				chkLogAutoRefresh.Checked = false;
			}
		}

		private void btnLogSave_Click(object sender, EventArgs e)
		{
			saveLogfileToolStripMenuItem_Click(sender, e);
		}

		private void timer_AutoStatus_Tick(object sender, EventArgs e)
		{
			try
			{
                // Status is read without Refresh, so it is the value cached at the last Refresh
                // elsewhere.
                lblServiceStatus.Text = RemoteServiceController.Status.ToString();
                // Only Stopped enables the start button; any other state, pending ones included,
                // enables stop instead.
                if (RemoteServiceController.Status.Equals(ServiceControllerStatus.Stopped))
                {
                    //Dienst ist gestoppt, buttons entsprechend setzen
                    btnServiceStart.Enabled = true;
                    btnServiceStop.Enabled = false;
                }
                else
                {
                    //Dienst läuft, buttons entsprechend setzen
                    btnServiceStart.Enabled = false;
                    btnServiceStop.Enabled = true;
                }

				if(tvComList.SelectedNode != null)
				{
					// Delete is enabled whenever any tree node is selected.
					btnDelCom.Enabled = true;
				}
				else
				{
					btnDelCom.Enabled = false;
				}




				// Manual refresh and log buttons are enabled only while their auto refresh is off.
				btnRemotingRefresh.Enabled = (chkRemotingAutoRefresh.Checked ? false:true);
				btnLogShow.Enabled = (chkLogAutoRefresh.Checked ? false:true);

				// The restart banner overrides the saved or unsaved display while the worker runs.
				if(fRestartInProgress == true)
				{
					progressBarRestart.Visible = true;
                    pnlStatus.BackColor = Color.Black;
                    lblSaveState.BackColor = Color.Black;
                    lblSaveState.Text = Resources.ServerRestartPending;
				}
				else
				{
					progressBarRestart.Visible = false;
					// Red banner plus visible save and cancel buttons while changes are unsaved;
					// green with both hidden otherwise.
					if(settings.fIsChanged) //Display warnings if settings are changed..
					{
						lblSaveState.Text = Resources.ConfigChangesUnsaved;
						lblSaveState.BackColor = Color.Red;
						pnlStatus.BackColor = Color.Red;
						btnCancel.Visible = true;
						btnSaveSettings.Visible = true;
					}
					else
					{
						lblSaveState.Text = Resources.NoConfigChanges;
						lblSaveState.BackColor = Color.Green;
						pnlStatus.BackColor = Color.Green;
						btnCancel.Visible = false;
						btnSaveSettings.Visible = false;
					}
				}
			}
			catch(Exception eStatus)
			{
				DisplayError(eStatus.Message, 5);
			}
		}

		private void chkKeepAlive_CheckedChanged(object sender, EventArgs e)
		{
			if(fAllowUpdate)
			{
				if(chkKeepAlive.Checked == true)
				{
					settings.Set_com_keepalive(iSelected, "true");
				}
				else
				{
					settings.Set_com_keepalive(iSelected, "false");
				}
			}
		}

		private void lblInfo_Click(object sender, EventArgs e)
		{

		}

		private void loadSettingsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				settings.Load(_remRef);
				RefreshComList();
			}
			catch (Exception eLoading)
			{
				DisplayError(eLoading.Message, 5);
			}
		}

		private void saveToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				// RunWorkerAsync throws when the worker is already busy; that error is shown here.
				bgwServerRestart.RunWorkerAsync();
			}
			catch (Exception eSaving)
			{
				DisplayError(eSaving.Message,5);
			}
			finally
			{
				// The log timer is enabled again whatever the outcome.
				timer_AutoLog.Enabled = true;
			}

			
		}

		private void bgwServerRestart_DoWork(object sender, DoWorkEventArgs e)
		{
			fRestartInProgress = true;
			// The service restarts only when the remote save returns true; an exception ends the
			// worker and reaches RunWorkerCompleted as e.Error.
			if(settings.Save(_remRef))
			{
				restartNTService();
			}
		}

		private void bgwServerRestart_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// This runs on the UI thread after the worker ends, whether or not it threw, turns
			// both auto refresh boxes back on and shows the error the worker threw.
			fRestartInProgress = false;
			this.Enabled = true;
			picError.Visible = false;
			lblError.Text = "";
			chkLogAutoRefresh.Checked = true;
			chkRemotingAutoRefresh.Checked = true;
			if(e.Error != null)
			{
				DisplayError(e.Error.Message, 5);
			}
		}


		
		/// <summary>
		/// Stoppt und startet den VComServer-Dienst. 
		/// Startet diesn Dienst neu
		/// </summary>
		private void restartNTService()
		{
			// Progress climbs in steps of 10 up to 50 while the service stops and up to 70 while
			// it starts, then jumps to 100 once it is Running; a start that ends Stopped throws.
			RemoteServiceController.Stop();
			while(RemoteServiceController.Status != ServiceControllerStatus.Stopped)
			{
				//Status aktualisieren und 10 Millisekunden warten
				RemoteServiceController.Refresh();
				System.Threading.Thread.Sleep(10);

				//Maximal bis 50% vorbereiten.
				if(progressBarRestart.Value < 50)
				{
					// ReportProgress hands the value to ProgressChanged on the UI thread.
					bgwServerRestart.ReportProgress(progressBarRestart.Value + 10);
				}
			}
			RemoteServiceController.Start();
			while(RemoteServiceController.Status != ServiceControllerStatus.Running && RemoteServiceController.Status != ServiceControllerStatus.Stopped)
			{
				//Status aktualisieren und 10 Millisekunden warten
				RemoteServiceController.Refresh();
				System.Threading.Thread.Sleep(10);

				//Maximal bis 70% vorbereiten.
				if(progressBarRestart.Value < 70)
				{
					bgwServerRestart.ReportProgress(progressBarRestart.Value + 10);
				}
			}
			if(RemoteServiceController.Status != ServiceControllerStatus.Running)
				throw new Exception(Resources.ServiceStopped);
			
			// Progress values stay within 0 to 100: at most 70 while waiting, then 100.
			bgwServerRestart.ReportProgress(100); //Set Progressbar to 100%
			// Stops any error blinking once the service runs again.
			timer_BlinkError.Enabled = false;
		}

		private void exportSettingsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if(save_ExportSettings.ShowDialog() == DialogResult.OK)
			{
				try
				{
					// Writes the settings to the chosen file through the file path overload of
					// Save.
					settings.Save(save_ExportSettings.FileName);
				}
				catch (Exception eExport)
				{
					DisplayError(eExport.Message, 5);
				}
			}
		}

		private void txtRemotingPort_TextChanged_1(object sender, EventArgs e)
		{
			// Runs whatever fAllowUpdate says; the new port is used at the next setupRemoting
			// call.
			settings.remoting_port = txtRemotingPort.Text;
			Settings.Default.RemotingPort = txtRemotingPort.Text;
		}

		private void picError_Click_1(object sender, EventArgs e)
		{
			// Counter 0 hides the message on the next tick, like a click on the label.
			timer_BlinkError.Tag = 0;
		}

		private void chkRemotingAutoRefresh_CheckedChanged(object sender, EventArgs e)
		{

		}

		private void chkServiceAuto_CheckedChanged(object sender, System.EventArgs e)
		{

		}

		private void versionToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				// app_code is shown as the server version; a failure is shown for 10 seconds.
				MessageBox.Show("Version: " + settings.app_code,"Vcom server version");
			}
			catch (Exception eserver)
			{
				DisplayError(eserver.Message,10);
			}
		}

		private void nplService_Click(object sender, System.EventArgs e)
		{

		}

		private void chkLogAutoRefresh_CheckedChanged(object sender, System.EventArgs e)
		{

		}

		private void bgwServerRestart_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			// Receives the values sent by restartNTService through ReportProgress.
			progressBarRestart.Value = e.ProgressPercentage;
		}

		private void konfigurationToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Unlocks the host and port boxes for editing.
			txtRemotingHost.Enabled = true;
			txtRemotingPort.Enabled = true;
		}

		private void tableLayoutPanel_leftside_Paint(object sender, PaintEventArgs e)
		{

		}

		private void btnLogShow_Click(object sender, EventArgs e)
		{
			// Draws the log once, with the same line count check as the timer.
			updateLogGrid();
		}

		private void splitContLog_SplitterMoved(object sender, SplitterEventArgs e)
		{
		}
		

		private void save_ExportLog_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}

        private void saveSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void konfigurationToolStripMenuItem1_Click(object sender, EventArgs e)
        {

        }

        private void enableConfigurationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Unlocks host and port and tints them so the editable state is visible.
            txtRemotingHost.Enabled = true;
            txtRemotingHost.BackColor = Color.PapayaWhip;
            txtRemotingPort.Enabled = true;
            txtRemotingPort.BackColor = Color.PapayaWhip;
        }

        private void loadSettingsToolStripMenuItem1_Click(object sender, EventArgs e)
        {

        }

        private void saveToDiskToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Suggested name; the dialog's default extension "conf" is added when none is typed.
            save_ExportSettings.FileName = "VcomServer";
            if(save_ExportSettings.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // The file is overwritten, and finally closes it even when reading the remote
                    // config fails.
                    StreamWriter sw = new StreamWriter(save_ExportSettings.FileName,false);
                    try
                    {
                        sw.Write(_remRef.r_readConfigFile());
                    }
                    finally
                    {
                        sw.Close();
                    }
                }
                catch (Exception ex)
                {
                    DisplayError(ex.Message,10);
                }
            }
        }

        private void saveLogfileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //Save to disk
            // The name comes from the current culture's date format, with ':' and '.' removed and
            // spaces turned into '-'. Any other separators stay as they are.
            save_ExportLog.FileName = DateTime.Now.ToString().Replace(":", "").Replace(".", "").Replace(" ", "-");
            if (save_ExportLog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    StreamWriter sw = new StreamWriter(save_ExportLog.FileName, false);
                    try
                    {
                        // Writes the server's log text unchanged.
                        sw.Write(_remRef.r_readLogFile());
                    }
                    finally
                    {
                        sw.Close();
                    }
                }
                catch (Exception ex)
                {
                    DisplayError(ex.Message, 5);
                }
            }
        }

        private void immediateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Reset so the restart progress counts up from zero.
                progressBarRestart.Value = 0;
                // The current XML is written to the server's config file first; the worker then
                // saves again through settings.Save and restarts the service.
                if (_remRef.r_writeConfigFile(settings.xmlData.OuterXml))
                {
                    bgwServerRestart.RunWorkerAsync();
                }
            }
            catch (Exception ex)
            {
                DisplayError(ex.Message,10);
            }
        }

        private void btnCancel_Click_1(object sender, EventArgs e)
        {
            try
            {
                // Reloads from the server, discarding local edits, and rebuilds the tree.
                settings.Load(_remRef);
                RefreshComList();
            }
            catch (Exception eServer)
            {
                DisplayError(eServer.Message, 10);
            }
        }

        private void versionToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            string vServer = "unknown";
            string vGUI = "unknown";

            // The server version is read only when XML data is loaded; otherwise "unknown" is
            // shown.
            if (settings.xmlData != null)
            {
                vServer = settings.app_code;
            }

            // The GUI version comes from the user settings.
            vGUI = Settings.Default.GUI_Version;

            MessageBox.Show("Version Vcom Server: " + vServer + "\nVersion GUI: " + vGUI, "Version information");

        }

        private void quitToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Exits without asking about unsaved changes.
            Application.Exit();
        }

        private void btnSaveSettings_Click(object sender, EventArgs e)
        {
            // The save button runs the same write-and-restart path as the immediate menu item.
            immediateToolStripMenuItem_Click(sender, e);
        }

        private void ausDateiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (openFileDlg_ConfigXML.ShowDialog() == DialogResult.OK)
                {
                    // Loads the file into memory only; the server keeps its configuration until a
                    // save.
                    settings.Load(openFileDlg_ConfigXML.FileName);
                    RefreshComList();
                }
                
            }
            catch (Exception eServer)
            {
                DisplayError(eServer.Message, 5);
            }
        }

        private void currentConfigurationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Reloads from the server, discarding local edits, and rebuilds the tree.
                settings.Load(_remRef);
                RefreshComList();
            }
            catch (Exception eServer)
            {
                DisplayError(eServer.Message, 10);
            }
        }

        
        

    }
}
