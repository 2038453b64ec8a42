namespace VComConf
{
    partial class frmMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            PureComponents.NicePanel.ContainerImage containerImage1 = new PureComponents.NicePanel.ContainerImage();
            PureComponents.NicePanel.HeaderImage headerImage1 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.HeaderImage headerImage2 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.PanelStyle panelStyle1 = new PureComponents.NicePanel.PanelStyle();
            PureComponents.NicePanel.ContainerStyle containerStyle1 = new PureComponents.NicePanel.ContainerStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle1 = new PureComponents.NicePanel.PanelHeaderStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle2 = new PureComponents.NicePanel.PanelHeaderStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            PureComponents.NicePanel.ContainerImage containerImage2 = new PureComponents.NicePanel.ContainerImage();
            PureComponents.NicePanel.HeaderImage headerImage3 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.HeaderImage headerImage4 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.PanelStyle panelStyle2 = new PureComponents.NicePanel.PanelStyle();
            PureComponents.NicePanel.ContainerStyle containerStyle2 = new PureComponents.NicePanel.ContainerStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle3 = new PureComponents.NicePanel.PanelHeaderStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle4 = new PureComponents.NicePanel.PanelHeaderStyle();
            PureComponents.NicePanel.ContainerImage containerImage3 = new PureComponents.NicePanel.ContainerImage();
            PureComponents.NicePanel.HeaderImage headerImage5 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.HeaderImage headerImage6 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.PanelStyle panelStyle3 = new PureComponents.NicePanel.PanelStyle();
            PureComponents.NicePanel.ContainerStyle containerStyle3 = new PureComponents.NicePanel.ContainerStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle5 = new PureComponents.NicePanel.PanelHeaderStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle6 = new PureComponents.NicePanel.PanelHeaderStyle();
            PureComponents.NicePanel.ContainerImage containerImage4 = new PureComponents.NicePanel.ContainerImage();
            PureComponents.NicePanel.HeaderImage headerImage7 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.HeaderImage headerImage8 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.PanelStyle panelStyle4 = new PureComponents.NicePanel.PanelStyle();
            PureComponents.NicePanel.ContainerStyle containerStyle4 = new PureComponents.NicePanel.ContainerStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle7 = new PureComponents.NicePanel.PanelHeaderStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle8 = new PureComponents.NicePanel.PanelHeaderStyle();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tableLayoutPanel_leftside = new System.Windows.Forms.TableLayoutPanel();
            this.mnuMain = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.loadSettingsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.ausDateiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.currentConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.immediateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToDiskToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.saveLogfileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.remotingToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.enableConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.quitToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.infoToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.versionToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.nplCom = new PureComponents.NicePanel.NicePanel();
            this.pnlComSettings = new System.Windows.Forms.Panel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.chkLeasedLine = new System.Windows.Forms.CheckBox();
            this.chkKeepAlive = new System.Windows.Forms.CheckBox();
            this.chkDisconnectAfterClosing = new System.Windows.Forms.CheckBox();
            this.txtAutodialPort = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.chkDoNotAutodial = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chkHoldIncoming = new System.Windows.Forms.CheckBox();
            this.cmbPortName = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtPortId = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkIgnoreAtdWhenConnected = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.rbModeOnline = new System.Windows.Forms.RadioButton();
            this.rbModeCommand = new System.Windows.Forms.RadioButton();
            this.pnlComList = new System.Windows.Forms.Panel();
            this.tvComList = new System.Windows.Forms.TreeView();
            this.contextMenuStrip_tv = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.killTcpConnectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.killAllTcpConnectionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.activateATCommandmodeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deactivateATCommandmodeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlComListControls = new System.Windows.Forms.Panel();
            this.btnAddCom = new System.Windows.Forms.Button();
            this.btnDelCom = new System.Windows.Forms.Button();
            this.btnRemotingRefresh = new System.Windows.Forms.Button();
            this.chkRemotingAutoRefresh = new System.Windows.Forms.CheckBox();
            this.pnlSpaceTop = new System.Windows.Forms.Panel();
            this.pnlError = new System.Windows.Forms.Panel();
            this.splitContLog = new System.Windows.Forms.SplitContainer();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.dgvLog2 = new System.Windows.Forms.DataGridView();
            this.Timestamp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Thread = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Level = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Method = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Info = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label6 = new System.Windows.Forms.Label();
            this.chkLogAutoRefresh = new System.Windows.Forms.CheckBox();
            this.btnLogShow = new System.Windows.Forms.Button();
            this.pnlBottomErr = new System.Windows.Forms.Panel();
            this.btnSaveSettings = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.picError = new System.Windows.Forms.PictureBox();
            this.lblError = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlStatus = new System.Windows.Forms.Panel();
            this.progressBarRestart = new System.Windows.Forms.ProgressBar();
            this.lblSaveState = new System.Windows.Forms.Label();
            this.nplApplicationSettings = new PureComponents.NicePanel.NicePanel();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lblPort = new System.Windows.Forms.Label();
            this.txtTcpListen = new System.Windows.Forms.TextBox();
            this.txtUdpListen = new System.Windows.Forms.TextBox();
            this.txtRemotingHost = new System.Windows.Forms.TextBox();
            this.txtRemotingPort = new System.Windows.Forms.TextBox();
            this.lblHost = new System.Windows.Forms.Label();
            this.nplInfo = new PureComponents.NicePanel.NicePanel();
            this.lblInfo = new System.Windows.Forms.Label();
            this.nplService = new PureComponents.NicePanel.NicePanel();
            this.lblServStatDesc = new System.Windows.Forms.Label();
            this.lblServiceStatus = new System.Windows.Forms.Label();
            this.btnServiceGetStatus = new System.Windows.Forms.Button();
            this.btnServiceStop = new System.Windows.Forms.Button();
            this.btnServiceStart = new System.Windows.Forms.Button();
            this.menuRightSide = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.quitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.infoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updateInformationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.versionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.remotingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.konfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ttInformation = new System.Windows.Forms.ToolTip(this.components);
            this.timer_updateTree = new System.Windows.Forms.Timer(this.components);
            this.RemoteServiceController = new System.ServiceProcess.ServiceController();
            this.timer_BlinkError = new System.Windows.Forms.Timer(this.components);
            this.timer_AutoLog = new System.Windows.Forms.Timer(this.components);
            this.save_ExportLog = new System.Windows.Forms.SaveFileDialog();
            this.timer_AutoStatus = new System.Windows.Forms.Timer(this.components);
            this.save_ExportSettings = new System.Windows.Forms.SaveFileDialog();
            this.bgwServerRestart = new System.ComponentModel.BackgroundWorker();
            this.openFileDlg_ConfigXML = new System.Windows.Forms.OpenFileDialog();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tableLayoutPanel_leftside.SuspendLayout();
            this.mnuMain.SuspendLayout();
            ((System.Windows.Forms.Control)(this.nplCom)).SuspendLayout();
            this.pnlComSettings.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.pnlComList.SuspendLayout();
            this.contextMenuStrip_tv.SuspendLayout();
            this.pnlComListControls.SuspendLayout();
            this.pnlError.SuspendLayout();
            this.splitContLog.Panel1.SuspendLayout();
            this.splitContLog.Panel2.SuspendLayout();
            this.splitContLog.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLog2)).BeginInit();
            this.pnlBottomErr.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picError)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlStatus.SuspendLayout();
            ((System.Windows.Forms.Control)(this.nplApplicationSettings)).SuspendLayout();
            ((System.Windows.Forms.Control)(this.nplInfo)).SuspendLayout();
            ((System.Windows.Forms.Control)(this.nplService)).SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.AccessibleDescription = null;
            this.splitContainer1.AccessibleName = null;
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.BackgroundImage = null;
            this.splitContainer1.Font = null;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.AccessibleDescription = null;
            this.splitContainer1.Panel1.AccessibleName = null;
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            this.splitContainer1.Panel1.BackgroundImage = null;
            this.splitContainer1.Panel1.Controls.Add(this.tableLayoutPanel_leftside);
            this.splitContainer1.Panel1.Font = null;
            this.ttInformation.SetToolTip(this.splitContainer1.Panel1, resources.GetString("splitContainer1.Panel1.ToolTip"));
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.AccessibleDescription = null;
            this.splitContainer1.Panel2.AccessibleName = null;
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.BackgroundImage = null;
            this.splitContainer1.Panel2.Controls.Add(this.tableLayoutPanel1);
            this.splitContainer1.Panel2.Font = null;
            this.ttInformation.SetToolTip(this.splitContainer1.Panel2, resources.GetString("splitContainer1.Panel2.ToolTip"));
            this.ttInformation.SetToolTip(this.splitContainer1, resources.GetString("splitContainer1.ToolTip"));
            // 
            // tableLayoutPanel_leftside
            // 
            this.tableLayoutPanel_leftside.AccessibleDescription = null;
            this.tableLayoutPanel_leftside.AccessibleName = null;
            resources.ApplyResources(this.tableLayoutPanel_leftside, "tableLayoutPanel_leftside");
            this.tableLayoutPanel_leftside.BackgroundImage = null;
            this.tableLayoutPanel_leftside.Controls.Add(this.mnuMain, 0, 0);
            this.tableLayoutPanel_leftside.Controls.Add(this.nplCom, 0, 1);
            this.tableLayoutPanel_leftside.Controls.Add(this.pnlError, 0, 2);
            this.tableLayoutPanel_leftside.Controls.Add(this.pnlBottomErr, 0, 3);
            this.tableLayoutPanel_leftside.Font = null;
            this.tableLayoutPanel_leftside.Name = "tableLayoutPanel_leftside";
            this.ttInformation.SetToolTip(this.tableLayoutPanel_leftside, resources.GetString("tableLayoutPanel_leftside.ToolTip"));
            this.tableLayoutPanel_leftside.Paint += new System.Windows.Forms.PaintEventHandler(this.tableLayoutPanel_leftside_Paint);
            // 
            // mnuMain
            // 
            this.mnuMain.AccessibleDescription = null;
            this.mnuMain.AccessibleName = null;
            resources.ApplyResources(this.mnuMain, "mnuMain");
            this.mnuMain.BackgroundImage = null;
            this.tableLayoutPanel_leftside.SetColumnSpan(this.mnuMain, 2);
            this.mnuMain.Font = null;
            this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem1,
            this.infoToolStripMenuItem1});
            this.mnuMain.Name = "mnuMain";
            this.ttInformation.SetToolTip(this.mnuMain, resources.GetString("mnuMain.ToolTip"));
            // 
            // fileToolStripMenuItem1
            // 
            this.fileToolStripMenuItem1.AccessibleDescription = null;
            this.fileToolStripMenuItem1.AccessibleName = null;
            resources.ApplyResources(this.fileToolStripMenuItem1, "fileToolStripMenuItem1");
            this.fileToolStripMenuItem1.BackgroundImage = null;
            this.fileToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadSettingsToolStripMenuItem1,
            this.saveSettingsToolStripMenuItem,
            this.toolStripSeparator2,
            this.saveLogfileToolStripMenuItem,
            this.remotingToolStripMenuItem2,
            this.toolStripSeparator1,
            this.quitToolStripMenuItem1});
            this.fileToolStripMenuItem1.Name = "fileToolStripMenuItem1";
            this.fileToolStripMenuItem1.ShortcutKeyDisplayString = null;
            // 
            // loadSettingsToolStripMenuItem1
            // 
            this.loadSettingsToolStripMenuItem1.AccessibleDescription = null;
            this.loadSettingsToolStripMenuItem1.AccessibleName = null;
            resources.ApplyResources(this.loadSettingsToolStripMenuItem1, "loadSettingsToolStripMenuItem1");
            this.loadSettingsToolStripMenuItem1.BackgroundImage = null;
            this.loadSettingsToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ausDateiToolStripMenuItem,
            this.currentConfigurationToolStripMenuItem});
            this.loadSettingsToolStripMenuItem1.Name = "loadSettingsToolStripMenuItem1";
            this.loadSettingsToolStripMenuItem1.ShortcutKeyDisplayString = null;
            this.loadSettingsToolStripMenuItem1.Click += new System.EventHandler(this.loadSettingsToolStripMenuItem1_Click);
            // 
            // ausDateiToolStripMenuItem
            // 
            this.ausDateiToolStripMenuItem.AccessibleDescription = null;
            this.ausDateiToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.ausDateiToolStripMenuItem, "ausDateiToolStripMenuItem");
            this.ausDateiToolStripMenuItem.BackgroundImage = null;
            this.ausDateiToolStripMenuItem.Name = "ausDateiToolStripMenuItem";
            this.ausDateiToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.ausDateiToolStripMenuItem.Click += new System.EventHandler(this.ausDateiToolStripMenuItem_Click);
            // 
            // currentConfigurationToolStripMenuItem
            // 
            this.currentConfigurationToolStripMenuItem.AccessibleDescription = null;
            this.currentConfigurationToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.currentConfigurationToolStripMenuItem, "currentConfigurationToolStripMenuItem");
            this.currentConfigurationToolStripMenuItem.BackgroundImage = null;
            this.currentConfigurationToolStripMenuItem.Name = "currentConfigurationToolStripMenuItem";
            this.currentConfigurationToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.currentConfigurationToolStripMenuItem.Click += new System.EventHandler(this.currentConfigurationToolStripMenuItem_Click);
            // 
            // saveSettingsToolStripMenuItem
            // 
            this.saveSettingsToolStripMenuItem.AccessibleDescription = null;
            this.saveSettingsToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.saveSettingsToolStripMenuItem, "saveSettingsToolStripMenuItem");
            this.saveSettingsToolStripMenuItem.BackgroundImage = null;
            this.saveSettingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.immediateToolStripMenuItem,
            this.saveToDiskToolStripMenuItem});
            this.saveSettingsToolStripMenuItem.Name = "saveSettingsToolStripMenuItem";
            this.saveSettingsToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.saveSettingsToolStripMenuItem.Click += new System.EventHandler(this.saveSettingsToolStripMenuItem_Click);
            // 
            // immediateToolStripMenuItem
            // 
            this.immediateToolStripMenuItem.AccessibleDescription = null;
            this.immediateToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.immediateToolStripMenuItem, "immediateToolStripMenuItem");
            this.immediateToolStripMenuItem.BackgroundImage = null;
            this.immediateToolStripMenuItem.Name = "immediateToolStripMenuItem";
            this.immediateToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.immediateToolStripMenuItem.Click += new System.EventHandler(this.immediateToolStripMenuItem_Click);
            // 
            // saveToDiskToolStripMenuItem
            // 
            this.saveToDiskToolStripMenuItem.AccessibleDescription = null;
            this.saveToDiskToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.saveToDiskToolStripMenuItem, "saveToDiskToolStripMenuItem");
            this.saveToDiskToolStripMenuItem.BackgroundImage = null;
            this.saveToDiskToolStripMenuItem.Name = "saveToDiskToolStripMenuItem";
            this.saveToDiskToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.saveToDiskToolStripMenuItem.Click += new System.EventHandler(this.saveToDiskToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.AccessibleDescription = null;
            this.toolStripSeparator2.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // saveLogfileToolStripMenuItem
            // 
            this.saveLogfileToolStripMenuItem.AccessibleDescription = null;
            this.saveLogfileToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.saveLogfileToolStripMenuItem, "saveLogfileToolStripMenuItem");
            this.saveLogfileToolStripMenuItem.BackgroundImage = null;
            this.saveLogfileToolStripMenuItem.Name = "saveLogfileToolStripMenuItem";
            this.saveLogfileToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.saveLogfileToolStripMenuItem.Click += new System.EventHandler(this.saveLogfileToolStripMenuItem_Click);
            // 
            // remotingToolStripMenuItem2
            // 
            this.remotingToolStripMenuItem2.AccessibleDescription = null;
            this.remotingToolStripMenuItem2.AccessibleName = null;
            resources.ApplyResources(this.remotingToolStripMenuItem2, "remotingToolStripMenuItem2");
            this.remotingToolStripMenuItem2.BackgroundImage = null;
            this.remotingToolStripMenuItem2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.enableConfigurationToolStripMenuItem});
            this.remotingToolStripMenuItem2.Name = "remotingToolStripMenuItem2";
            this.remotingToolStripMenuItem2.ShortcutKeyDisplayString = null;
            // 
            // enableConfigurationToolStripMenuItem
            // 
            this.enableConfigurationToolStripMenuItem.AccessibleDescription = null;
            this.enableConfigurationToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.enableConfigurationToolStripMenuItem, "enableConfigurationToolStripMenuItem");
            this.enableConfigurationToolStripMenuItem.BackgroundImage = null;
            this.enableConfigurationToolStripMenuItem.Name = "enableConfigurationToolStripMenuItem";
            this.enableConfigurationToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.enableConfigurationToolStripMenuItem.Click += new System.EventHandler(this.enableConfigurationToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.AccessibleDescription = null;
            this.toolStripSeparator1.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // quitToolStripMenuItem1
            // 
            this.quitToolStripMenuItem1.AccessibleDescription = null;
            this.quitToolStripMenuItem1.AccessibleName = null;
            resources.ApplyResources(this.quitToolStripMenuItem1, "quitToolStripMenuItem1");
            this.quitToolStripMenuItem1.BackgroundImage = null;
            this.quitToolStripMenuItem1.Name = "quitToolStripMenuItem1";
            this.quitToolStripMenuItem1.ShortcutKeyDisplayString = null;
            this.quitToolStripMenuItem1.Click += new System.EventHandler(this.quitToolStripMenuItem1_Click);
            // 
            // infoToolStripMenuItem1
            // 
            this.infoToolStripMenuItem1.AccessibleDescription = null;
            this.infoToolStripMenuItem1.AccessibleName = null;
            resources.ApplyResources(this.infoToolStripMenuItem1, "infoToolStripMenuItem1");
            this.infoToolStripMenuItem1.BackgroundImage = null;
            this.infoToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.versionToolStripMenuItem1});
            this.infoToolStripMenuItem1.Name = "infoToolStripMenuItem1";
            this.infoToolStripMenuItem1.ShortcutKeyDisplayString = null;
            // 
            // versionToolStripMenuItem1
            // 
            this.versionToolStripMenuItem1.AccessibleDescription = null;
            this.versionToolStripMenuItem1.AccessibleName = null;
            resources.ApplyResources(this.versionToolStripMenuItem1, "versionToolStripMenuItem1");
            this.versionToolStripMenuItem1.BackgroundImage = null;
            this.versionToolStripMenuItem1.Name = "versionToolStripMenuItem1";
            this.versionToolStripMenuItem1.ShortcutKeyDisplayString = null;
            this.versionToolStripMenuItem1.Click += new System.EventHandler(this.versionToolStripMenuItem1_Click);
            // 
            // nplCom
            // 
            ((System.Windows.Forms.Control)(this.nplCom)).AccessibleDescription = null;
            ((System.Windows.Forms.Control)(this.nplCom)).AccessibleName = null;
            resources.ApplyResources(this.nplCom, "nplCom");
            this.nplCom.BackColor = System.Drawing.Color.Transparent;
            this.nplCom.BackgroundImage = null;
            this.nplCom.CollapseButton = false;
            containerImage1.Alignment = System.Drawing.ContentAlignment.BottomRight;
            containerImage1.ClipArt = ((PureComponents.NicePanel.ImageClipArt)(0));
            containerImage1.Image = null;
            containerImage1.Size = ((PureComponents.NicePanel.ContainerImageSize)(0));
            containerImage1.Transparency = 25;
            this.nplCom.ContainerImage = containerImage1;
            this.nplCom.ContextMenuButton = false;
            ((System.Windows.Forms.Control)(this.nplCom)).Controls.Add(this.pnlComSettings);
            ((System.Windows.Forms.Control)(this.nplCom)).Controls.Add(this.pnlComList);
            ((System.Windows.Forms.Control)(this.nplCom)).Controls.Add(this.pnlSpaceTop);
            this.nplCom.Font = null;
            headerImage1.ClipArt = ((PureComponents.NicePanel.ImageClipArt)(0));
            headerImage1.Image = null;
            this.nplCom.FooterImage = headerImage1;
            this.nplCom.FooterText = "Northwind Devices";
            this.nplCom.FooterVisible = false;
            this.nplCom.ForeColor = System.Drawing.Color.Black;
            headerImage2.ClipArt = ((PureComponents.NicePanel.ImageClipArt)(2));
            headerImage2.Image = null;
            this.nplCom.HeaderImage = headerImage2;
            this.nplCom.HeaderText = "Virtual COM Ports";
            this.nplCom.IsExpanded = true;
            ((System.Windows.Forms.Control)(this.nplCom)).Name = "nplCom";
            this.nplCom.OriginalFooterVisible = false;
            this.nplCom.OriginalHeight = 0;
            this.nplCom.Resizable = false;
            this.nplCom.ShowChildFocus = false;
            containerStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            containerStyle1.BaseColor = System.Drawing.Color.Transparent;
            containerStyle1.BorderColor = System.Drawing.Color.Gray;
            containerStyle1.BorderStyle = ((PureComponents.NicePanel.BorderStyle)(0));
            containerStyle1.CaptionAlign = ((PureComponents.NicePanel.CaptionAlign)(0));
            containerStyle1.FadeColor = System.Drawing.Color.Gainsboro;
            containerStyle1.FillStyle = ((PureComponents.NicePanel.FillStyle)(4));
            containerStyle1.FlashItemBackColor = System.Drawing.Color.Red;
            containerStyle1.FocusItemBackColor = System.Drawing.Color.FromArgb(192, 255, 255);
            containerStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            containerStyle1.ForeColor = System.Drawing.Color.Black;
            containerStyle1.Shape = ((PureComponents.NicePanel.Shape)(1));
            panelStyle1.ContainerStyle = containerStyle1;
            panelHeaderStyle1.BackColor = System.Drawing.Color.Gray;
            panelHeaderStyle1.ButtonColor = System.Drawing.Color.FromArgb(172, 191, 227);
            panelHeaderStyle1.FadeColor = System.Drawing.Color.LightGray;
            panelHeaderStyle1.FillStyle = ((PureComponents.NicePanel.FillStyle)(2));
            panelHeaderStyle1.FlashBackColor = System.Drawing.Color.FromArgb(243, 122, 1);
            panelHeaderStyle1.FlashFadeColor = System.Drawing.Color.FromArgb(255, 215, 159);
            panelHeaderStyle1.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            panelHeaderStyle1.ForeColor = System.Drawing.Color.Gainsboro;
            panelHeaderStyle1.Size = ((PureComponents.NicePanel.PanelHeaderSize)(16));
            panelStyle1.FooterStyle = panelHeaderStyle1;
            panelHeaderStyle2.BackColor = System.Drawing.Color.Silver;
            panelHeaderStyle2.ButtonColor = System.Drawing.Color.Gainsboro;
            panelHeaderStyle2.FadeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            panelHeaderStyle2.FillStyle = ((PureComponents.NicePanel.FillStyle)(1));
            panelHeaderStyle2.FlashBackColor = System.Drawing.Color.FromArgb(243, 122, 1);
            panelHeaderStyle2.FlashFadeColor = System.Drawing.Color.FromArgb(255, 215, 159);
            panelHeaderStyle2.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            panelHeaderStyle2.ForeColor = System.Drawing.Color.WhiteSmoke;
            panelHeaderStyle2.Size = ((PureComponents.NicePanel.PanelHeaderSize)(16));
            panelStyle1.HeaderStyle = panelHeaderStyle2;
            this.nplCom.Style = panelStyle1;
            this.ttInformation.SetToolTip(this.nplCom, resources.GetString("nplCom.ToolTip"));
            // 
            // pnlComSettings
            // 
            this.pnlComSettings.AccessibleDescription = null;
            this.pnlComSettings.AccessibleName = null;
            resources.ApplyResources(this.pnlComSettings, "pnlComSettings");
            this.pnlComSettings.BackgroundImage = null;
            this.pnlComSettings.Controls.Add(this.groupBox3);
            this.pnlComSettings.Controls.Add(this.groupBox2);
            this.pnlComSettings.Controls.Add(this.groupBox1);
            this.pnlComSettings.Font = null;
            this.pnlComSettings.Name = "pnlComSettings";
            this.ttInformation.SetToolTip(this.pnlComSettings, resources.GetString("pnlComSettings.ToolTip"));
            // 
            // groupBox3
            // 
            this.groupBox3.AccessibleDescription = null;
            this.groupBox3.AccessibleName = null;
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.BackgroundImage = null;
            this.groupBox3.Controls.Add(this.chkLeasedLine);
            this.groupBox3.Controls.Add(this.chkKeepAlive);
            this.groupBox3.Controls.Add(this.chkDisconnectAfterClosing);
            this.groupBox3.Controls.Add(this.txtAutodialPort);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.chkDoNotAutodial);
            this.groupBox3.Font = null;
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            this.ttInformation.SetToolTip(this.groupBox3, resources.GetString("groupBox3.ToolTip"));
            // 
            // chkLeasedLine
            // 
            this.chkLeasedLine.AccessibleDescription = null;
            this.chkLeasedLine.AccessibleName = null;
            resources.ApplyResources(this.chkLeasedLine, "chkLeasedLine");
            this.chkLeasedLine.BackgroundImage = null;
            this.chkLeasedLine.Font = null;
            this.chkLeasedLine.Name = "chkLeasedLine";
            this.ttInformation.SetToolTip(this.chkLeasedLine, resources.GetString("chkLeasedLine.ToolTip"));
            this.chkLeasedLine.UseVisualStyleBackColor = true;
            this.chkLeasedLine.CheckedChanged += new System.EventHandler(this.chkLeasedLine_CheckedChanged);
            // 
            // chkKeepAlive
            // 
            this.chkKeepAlive.AccessibleDescription = null;
            this.chkKeepAlive.AccessibleName = null;
            resources.ApplyResources(this.chkKeepAlive, "chkKeepAlive");
            this.chkKeepAlive.BackgroundImage = null;
            this.chkKeepAlive.Font = null;
            this.chkKeepAlive.Name = "chkKeepAlive";
            this.ttInformation.SetToolTip(this.chkKeepAlive, resources.GetString("chkKeepAlive.ToolTip"));
            this.chkKeepAlive.UseVisualStyleBackColor = true;
            this.chkKeepAlive.CheckedChanged += new System.EventHandler(this.chkKeepAlive_CheckedChanged);
            // 
            // chkDisconnectAfterClosing
            // 
            this.chkDisconnectAfterClosing.AccessibleDescription = null;
            this.chkDisconnectAfterClosing.AccessibleName = null;
            resources.ApplyResources(this.chkDisconnectAfterClosing, "chkDisconnectAfterClosing");
            this.chkDisconnectAfterClosing.BackgroundImage = null;
            this.chkDisconnectAfterClosing.Font = null;
            this.chkDisconnectAfterClosing.Name = "chkDisconnectAfterClosing";
            this.ttInformation.SetToolTip(this.chkDisconnectAfterClosing, resources.GetString("chkDisconnectAfterClosing.ToolTip"));
            this.chkDisconnectAfterClosing.UseVisualStyleBackColor = true;
            this.chkDisconnectAfterClosing.CheckedChanged += new System.EventHandler(this.chkDisconnectAfterClosing_CheckedChanged);
            // 
            // txtAutodialPort
            // 
            this.txtAutodialPort.AccessibleDescription = null;
            this.txtAutodialPort.AccessibleName = null;
            resources.ApplyResources(this.txtAutodialPort, "txtAutodialPort");
            this.txtAutodialPort.BackgroundImage = null;
            this.txtAutodialPort.Font = null;
            this.txtAutodialPort.Name = "txtAutodialPort";
            this.ttInformation.SetToolTip(this.txtAutodialPort, resources.GetString("txtAutodialPort.ToolTip"));
            this.txtAutodialPort.TextChanged += new System.EventHandler(this.txtAutodialPort_TextChanged);
            // 
            // label5
            // 
            this.label5.AccessibleDescription = null;
            this.label5.AccessibleName = null;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Font = null;
            this.label5.Name = "label5";
            this.ttInformation.SetToolTip(this.label5, resources.GetString("label5.ToolTip"));
            // 
            // chkDoNotAutodial
            // 
            this.chkDoNotAutodial.AccessibleDescription = null;
            this.chkDoNotAutodial.AccessibleName = null;
            resources.ApplyResources(this.chkDoNotAutodial, "chkDoNotAutodial");
            this.chkDoNotAutodial.BackgroundImage = null;
            this.chkDoNotAutodial.Font = null;
            this.chkDoNotAutodial.Name = "chkDoNotAutodial";
            this.ttInformation.SetToolTip(this.chkDoNotAutodial, resources.GetString("chkDoNotAutodial.ToolTip"));
            this.chkDoNotAutodial.UseVisualStyleBackColor = true;
            this.chkDoNotAutodial.CheckedChanged += new System.EventHandler(this.chkDoNotAutodial_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.AccessibleDescription = null;
            this.groupBox2.AccessibleName = null;
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.BackColor = System.Drawing.Color.Transparent;
            this.groupBox2.BackgroundImage = null;
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.chkHoldIncoming);
            this.groupBox2.Controls.Add(this.cmbPortName);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.txtPortId);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Font = null;
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            this.ttInformation.SetToolTip(this.groupBox2, resources.GetString("groupBox2.ToolTip"));
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.ttInformation.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            // 
            // chkHoldIncoming
            // 
            this.chkHoldIncoming.AccessibleDescription = null;
            this.chkHoldIncoming.AccessibleName = null;
            resources.ApplyResources(this.chkHoldIncoming, "chkHoldIncoming");
            this.chkHoldIncoming.BackgroundImage = null;
            this.chkHoldIncoming.Font = null;
            this.chkHoldIncoming.Name = "chkHoldIncoming";
            this.ttInformation.SetToolTip(this.chkHoldIncoming, resources.GetString("chkHoldIncoming.ToolTip"));
            this.chkHoldIncoming.UseVisualStyleBackColor = true;
            this.chkHoldIncoming.CheckedChanged += new System.EventHandler(this.chkHoldIncoming_CheckedChanged);
            // 
            // cmbPortName
            // 
            this.cmbPortName.AccessibleDescription = null;
            this.cmbPortName.AccessibleName = null;
            resources.ApplyResources(this.cmbPortName, "cmbPortName");
            this.cmbPortName.BackgroundImage = null;
            this.cmbPortName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPortName.Font = null;
            this.cmbPortName.FormattingEnabled = true;
            this.cmbPortName.Name = "cmbPortName";
            this.ttInformation.SetToolTip(this.cmbPortName, resources.GetString("cmbPortName.ToolTip"));
            this.cmbPortName.SelectedIndexChanged += new System.EventHandler(this.cmbPortName_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Font = null;
            this.label3.Name = "label3";
            this.ttInformation.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
            // 
            // txtPortId
            // 
            this.txtPortId.AccessibleDescription = null;
            this.txtPortId.AccessibleName = null;
            resources.ApplyResources(this.txtPortId, "txtPortId");
            this.txtPortId.BackgroundImage = null;
            this.txtPortId.Font = null;
            this.txtPortId.Name = "txtPortId";
            this.ttInformation.SetToolTip(this.txtPortId, resources.GetString("txtPortId.ToolTip"));
            this.txtPortId.TextChanged += new System.EventHandler(this.txtPortId_TextChanged);
            // 
            // label4
            // 
            this.label4.AccessibleDescription = null;
            this.label4.AccessibleName = null;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Font = null;
            this.label4.Name = "label4";
            this.ttInformation.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
            // 
            // groupBox1
            // 
            this.groupBox1.AccessibleDescription = null;
            this.groupBox1.AccessibleName = null;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackgroundImage = null;
            this.groupBox1.Controls.Add(this.chkIgnoreAtdWhenConnected);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.rbModeOnline);
            this.groupBox1.Controls.Add(this.rbModeCommand);
            this.groupBox1.Font = null;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            this.ttInformation.SetToolTip(this.groupBox1, resources.GetString("groupBox1.ToolTip"));
            // 
            // chkIgnoreAtdWhenConnected
            // 
            this.chkIgnoreAtdWhenConnected.AccessibleDescription = null;
            this.chkIgnoreAtdWhenConnected.AccessibleName = null;
            resources.ApplyResources(this.chkIgnoreAtdWhenConnected, "chkIgnoreAtdWhenConnected");
            this.chkIgnoreAtdWhenConnected.BackgroundImage = null;
            this.chkIgnoreAtdWhenConnected.Font = null;
            this.chkIgnoreAtdWhenConnected.Name = "chkIgnoreAtdWhenConnected";
            this.ttInformation.SetToolTip(this.chkIgnoreAtdWhenConnected, resources.GetString("chkIgnoreAtdWhenConnected.ToolTip"));
            this.chkIgnoreAtdWhenConnected.UseVisualStyleBackColor = true;
            this.chkIgnoreAtdWhenConnected.CheckedChanged += new System.EventHandler(this.chkIgnoreAtdWhenConnected_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Font = null;
            this.label2.Name = "label2";
            this.ttInformation.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            // 
            // rbModeOnline
            // 
            this.rbModeOnline.AccessibleDescription = null;
            this.rbModeOnline.AccessibleName = null;
            resources.ApplyResources(this.rbModeOnline, "rbModeOnline");
            this.rbModeOnline.BackgroundImage = null;
            this.rbModeOnline.Checked = true;
            this.rbModeOnline.Font = null;
            this.rbModeOnline.Name = "rbModeOnline";
            this.rbModeOnline.TabStop = true;
            this.ttInformation.SetToolTip(this.rbModeOnline, resources.GetString("rbModeOnline.ToolTip"));
            this.rbModeOnline.UseVisualStyleBackColor = true;
            this.rbModeOnline.CheckedChanged += new System.EventHandler(this.rbModeOnline_CheckedChanged);
            // 
            // rbModeCommand
            // 
            this.rbModeCommand.AccessibleDescription = null;
            this.rbModeCommand.AccessibleName = null;
            resources.ApplyResources(this.rbModeCommand, "rbModeCommand");
            this.rbModeCommand.BackgroundImage = null;
            this.rbModeCommand.Font = null;
            this.rbModeCommand.Name = "rbModeCommand";
            this.rbModeCommand.TabStop = true;
            this.ttInformation.SetToolTip(this.rbModeCommand, resources.GetString("rbModeCommand.ToolTip"));
            this.rbModeCommand.UseVisualStyleBackColor = true;
            this.rbModeCommand.CheckedChanged += new System.EventHandler(this.rbModeCommand_CheckedChanged);
            // 
            // pnlComList
            // 
            this.pnlComList.AccessibleDescription = null;
            this.pnlComList.AccessibleName = null;
            resources.ApplyResources(this.pnlComList, "pnlComList");
            this.pnlComList.BackgroundImage = null;
            this.pnlComList.Controls.Add(this.tvComList);
            this.pnlComList.Controls.Add(this.pnlComListControls);
            this.pnlComList.Font = null;
            this.pnlComList.Name = "pnlComList";
            this.ttInformation.SetToolTip(this.pnlComList, resources.GetString("pnlComList.ToolTip"));
            // 
            // tvComList
            // 
            this.tvComList.AccessibleDescription = null;
            this.tvComList.AccessibleName = null;
            resources.ApplyResources(this.tvComList, "tvComList");
            this.tvComList.BackgroundImage = null;
            this.tvComList.ContextMenuStrip = this.contextMenuStrip_tv;
            this.tvComList.Font = null;
            this.tvComList.Name = "tvComList";
            this.tvComList.NodeMouseHover += new System.Windows.Forms.TreeNodeMouseHoverEventHandler(this.tvComList_NodeMouseHover);
            this.ttInformation.SetToolTip(this.tvComList, resources.GetString("tvComList.ToolTip"));
            this.tvComList.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvComList_AfterSelect);
            // 
            // contextMenuStrip_tv
            // 
            this.contextMenuStrip_tv.AccessibleDescription = null;
            this.contextMenuStrip_tv.AccessibleName = null;
            resources.ApplyResources(this.contextMenuStrip_tv, "contextMenuStrip_tv");
            this.contextMenuStrip_tv.BackgroundImage = null;
            this.contextMenuStrip_tv.Font = null;
            this.contextMenuStrip_tv.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.killTcpConnectionToolStripMenuItem,
            this.killAllTcpConnectionsToolStripMenuItem,
            this.activateATCommandmodeToolStripMenuItem,
            this.deactivateATCommandmodeToolStripMenuItem});
            this.contextMenuStrip_tv.Name = "contextMenuStrip_tv";
            this.ttInformation.SetToolTip(this.contextMenuStrip_tv, resources.GetString("contextMenuStrip_tv.ToolTip"));
            this.contextMenuStrip_tv.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_tv_Opening);
            // 
            // killTcpConnectionToolStripMenuItem
            // 
            this.killTcpConnectionToolStripMenuItem.AccessibleDescription = null;
            this.killTcpConnectionToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.killTcpConnectionToolStripMenuItem, "killTcpConnectionToolStripMenuItem");
            this.killTcpConnectionToolStripMenuItem.BackgroundImage = null;
            this.killTcpConnectionToolStripMenuItem.Name = "killTcpConnectionToolStripMenuItem";
            this.killTcpConnectionToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.killTcpConnectionToolStripMenuItem.Click += new System.EventHandler(this.killTcpConnectionToolStripMenuItem_Click);
            // 
            // killAllTcpConnectionsToolStripMenuItem
            // 
            this.killAllTcpConnectionsToolStripMenuItem.AccessibleDescription = null;
            this.killAllTcpConnectionsToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.killAllTcpConnectionsToolStripMenuItem, "killAllTcpConnectionsToolStripMenuItem");
            this.killAllTcpConnectionsToolStripMenuItem.BackgroundImage = null;
            this.killAllTcpConnectionsToolStripMenuItem.Name = "killAllTcpConnectionsToolStripMenuItem";
            this.killAllTcpConnectionsToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.killAllTcpConnectionsToolStripMenuItem.Click += new System.EventHandler(this.killAllTcpConnectionsToolStripMenuItem_Click);
            // 
            // activateATCommandmodeToolStripMenuItem
            // 
            this.activateATCommandmodeToolStripMenuItem.AccessibleDescription = null;
            this.activateATCommandmodeToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.activateATCommandmodeToolStripMenuItem, "activateATCommandmodeToolStripMenuItem");
            this.activateATCommandmodeToolStripMenuItem.BackgroundImage = null;
            this.activateATCommandmodeToolStripMenuItem.Name = "activateATCommandmodeToolStripMenuItem";
            this.activateATCommandmodeToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.activateATCommandmodeToolStripMenuItem.Click += new System.EventHandler(this.activateATCommandmodeToolStripMenuItem_Click);
            // 
            // deactivateATCommandmodeToolStripMenuItem
            // 
            this.deactivateATCommandmodeToolStripMenuItem.AccessibleDescription = null;
            this.deactivateATCommandmodeToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.deactivateATCommandmodeToolStripMenuItem, "deactivateATCommandmodeToolStripMenuItem");
            this.deactivateATCommandmodeToolStripMenuItem.BackgroundImage = null;
            this.deactivateATCommandmodeToolStripMenuItem.Name = "deactivateATCommandmodeToolStripMenuItem";
            this.deactivateATCommandmodeToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.deactivateATCommandmodeToolStripMenuItem.Click += new System.EventHandler(this.deactivateATCommandmodeToolStripMenuItem_Click);
            // 
            // pnlComListControls
            // 
            this.pnlComListControls.AccessibleDescription = null;
            this.pnlComListControls.AccessibleName = null;
            resources.ApplyResources(this.pnlComListControls, "pnlComListControls");
            this.pnlComListControls.BackgroundImage = null;
            this.pnlComListControls.Controls.Add(this.btnAddCom);
            this.pnlComListControls.Controls.Add(this.btnDelCom);
            this.pnlComListControls.Controls.Add(this.btnRemotingRefresh);
            this.pnlComListControls.Controls.Add(this.chkRemotingAutoRefresh);
            this.pnlComListControls.Font = null;
            this.pnlComListControls.Name = "pnlComListControls";
            this.ttInformation.SetToolTip(this.pnlComListControls, resources.GetString("pnlComListControls.ToolTip"));
            // 
            // btnAddCom
            // 
            this.btnAddCom.AccessibleDescription = null;
            this.btnAddCom.AccessibleName = null;
            resources.ApplyResources(this.btnAddCom, "btnAddCom");
            this.btnAddCom.BackgroundImage = null;
            this.btnAddCom.Font = null;
            this.btnAddCom.Name = "btnAddCom";
            this.ttInformation.SetToolTip(this.btnAddCom, resources.GetString("btnAddCom.ToolTip"));
            this.btnAddCom.UseVisualStyleBackColor = true;
            this.btnAddCom.Click += new System.EventHandler(this.btnAddCom_Click);
            // 
            // btnDelCom
            // 
            this.btnDelCom.AccessibleDescription = null;
            this.btnDelCom.AccessibleName = null;
            resources.ApplyResources(this.btnDelCom, "btnDelCom");
            this.btnDelCom.BackgroundImage = null;
            this.btnDelCom.Font = null;
            this.btnDelCom.Name = "btnDelCom";
            this.ttInformation.SetToolTip(this.btnDelCom, resources.GetString("btnDelCom.ToolTip"));
            this.btnDelCom.UseVisualStyleBackColor = true;
            this.btnDelCom.Click += new System.EventHandler(this.btnDelCom_Click);
            // 
            // btnRemotingRefresh
            // 
            this.btnRemotingRefresh.AccessibleDescription = null;
            this.btnRemotingRefresh.AccessibleName = null;
            resources.ApplyResources(this.btnRemotingRefresh, "btnRemotingRefresh");
            this.btnRemotingRefresh.BackgroundImage = null;
            this.btnRemotingRefresh.Font = null;
            this.btnRemotingRefresh.Name = "btnRemotingRefresh";
            this.btnRemotingRefresh.Tag = "|||";
            this.ttInformation.SetToolTip(this.btnRemotingRefresh, resources.GetString("btnRemotingRefresh.ToolTip"));
            this.btnRemotingRefresh.UseVisualStyleBackColor = true;
            this.btnRemotingRefresh.Click += new System.EventHandler(this.btnRemotingRefresh_Click);
            // 
            // chkRemotingAutoRefresh
            // 
            this.chkRemotingAutoRefresh.AccessibleDescription = null;
            this.chkRemotingAutoRefresh.AccessibleName = null;
            resources.ApplyResources(this.chkRemotingAutoRefresh, "chkRemotingAutoRefresh");
            this.chkRemotingAutoRefresh.BackgroundImage = null;
            this.chkRemotingAutoRefresh.Checked = global::VComConf.Properties.Settings.Default.RemotingAutoRefresh;
            this.chkRemotingAutoRefresh.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRemotingAutoRefresh.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::VComConf.Properties.Settings.Default, "RemotingAutoRefresh", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkRemotingAutoRefresh.Font = null;
            this.chkRemotingAutoRefresh.Name = "chkRemotingAutoRefresh";
            this.ttInformation.SetToolTip(this.chkRemotingAutoRefresh, resources.GetString("chkRemotingAutoRefresh.ToolTip"));
            this.chkRemotingAutoRefresh.UseVisualStyleBackColor = true;
            this.chkRemotingAutoRefresh.CheckedChanged += new System.EventHandler(this.chkRemotingAutoRefresh_CheckedChanged);
            // 
            // pnlSpaceTop
            // 
            this.pnlSpaceTop.AccessibleDescription = null;
            this.pnlSpaceTop.AccessibleName = null;
            resources.ApplyResources(this.pnlSpaceTop, "pnlSpaceTop");
            this.pnlSpaceTop.BackgroundImage = null;
            this.pnlSpaceTop.Font = null;
            this.pnlSpaceTop.Name = "pnlSpaceTop";
            this.ttInformation.SetToolTip(this.pnlSpaceTop, resources.GetString("pnlSpaceTop.ToolTip"));
            // 
            // pnlError
            // 
            this.pnlError.AccessibleDescription = null;
            this.pnlError.AccessibleName = null;
            resources.ApplyResources(this.pnlError, "pnlError");
            this.pnlError.BackgroundImage = null;
            this.pnlError.Controls.Add(this.splitContLog);
            this.pnlError.Font = null;
            this.pnlError.Name = "pnlError";
            this.ttInformation.SetToolTip(this.pnlError, resources.GetString("pnlError.ToolTip"));
            // 
            // splitContLog
            // 
            this.splitContLog.AccessibleDescription = null;
            this.splitContLog.AccessibleName = null;
            resources.ApplyResources(this.splitContLog, "splitContLog");
            this.splitContLog.BackgroundImage = null;
            this.splitContLog.Font = null;
            this.splitContLog.Name = "splitContLog";
            // 
            // splitContLog.Panel1
            // 
            this.splitContLog.Panel1.AccessibleDescription = null;
            this.splitContLog.Panel1.AccessibleName = null;
            resources.ApplyResources(this.splitContLog.Panel1, "splitContLog.Panel1");
            this.splitContLog.Panel1.BackgroundImage = null;
            this.splitContLog.Panel1.Controls.Add(this.tableLayoutPanel2);
            this.splitContLog.Panel1.Font = null;
            this.ttInformation.SetToolTip(this.splitContLog.Panel1, resources.GetString("splitContLog.Panel1.ToolTip"));
            // 
            // splitContLog.Panel2
            // 
            this.splitContLog.Panel2.AccessibleDescription = null;
            this.splitContLog.Panel2.AccessibleName = null;
            resources.ApplyResources(this.splitContLog.Panel2, "splitContLog.Panel2");
            this.splitContLog.Panel2.BackgroundImage = null;
            this.splitContLog.Panel2.Controls.Add(this.chkLogAutoRefresh);
            this.splitContLog.Panel2.Controls.Add(this.btnLogShow);
            this.splitContLog.Panel2.Font = null;
            this.ttInformation.SetToolTip(this.splitContLog.Panel2, resources.GetString("splitContLog.Panel2.ToolTip"));
            this.ttInformation.SetToolTip(this.splitContLog, resources.GetString("splitContLog.ToolTip"));
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AccessibleDescription = null;
            this.tableLayoutPanel2.AccessibleName = null;
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.tableLayoutPanel2.BackgroundImage = null;
            this.tableLayoutPanel2.Controls.Add(this.dgvLog2, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.label6, 0, 0);
            this.tableLayoutPanel2.Font = null;
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.ttInformation.SetToolTip(this.tableLayoutPanel2, resources.GetString("tableLayoutPanel2.ToolTip"));
            // 
            // dgvLog2
            // 
            this.dgvLog2.AccessibleDescription = null;
            this.dgvLog2.AccessibleName = null;
            this.dgvLog2.AllowUserToOrderColumns = true;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvLog2.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.dgvLog2, "dgvLog2");
            this.dgvLog2.BackgroundImage = null;
            this.dgvLog2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Timestamp,
            this.Thread,
            this.Level,
            this.Method,
            this.Info});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvLog2.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvLog2.Font = null;
            this.dgvLog2.Name = "dgvLog2";
            this.dgvLog2.RowHeadersVisible = false;
            this.dgvLog2.RowTemplate.Height = 18;
            this.dgvLog2.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ttInformation.SetToolTip(this.dgvLog2, resources.GetString("dgvLog2.ToolTip"));
            // 
            // Timestamp
            // 
            resources.ApplyResources(this.Timestamp, "Timestamp");
            this.Timestamp.Name = "Timestamp";
            // 
            // Thread
            // 
            this.Thread.FillWeight = 10F;
            resources.ApplyResources(this.Thread, "Thread");
            this.Thread.Name = "Thread";
            // 
            // Level
            // 
            this.Level.FillWeight = 10F;
            resources.ApplyResources(this.Level, "Level");
            this.Level.Name = "Level";
            // 
            // Method
            // 
            this.Method.FillWeight = 10F;
            resources.ApplyResources(this.Method, "Method");
            this.Method.Name = "Method";
            // 
            // Info
            // 
            this.Info.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Info.FillWeight = 200F;
            resources.ApplyResources(this.Info, "Info");
            this.Info.Name = "Info";
            // 
            // label6
            // 
            this.label6.AccessibleDescription = null;
            this.label6.AccessibleName = null;
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            this.ttInformation.SetToolTip(this.label6, resources.GetString("label6.ToolTip"));
            // 
            // chkLogAutoRefresh
            // 
            this.chkLogAutoRefresh.AccessibleDescription = null;
            this.chkLogAutoRefresh.AccessibleName = null;
            resources.ApplyResources(this.chkLogAutoRefresh, "chkLogAutoRefresh");
            this.chkLogAutoRefresh.BackgroundImage = null;
            this.chkLogAutoRefresh.Checked = true;
            this.chkLogAutoRefresh.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkLogAutoRefresh.Font = null;
            this.chkLogAutoRefresh.Name = "chkLogAutoRefresh";
            this.ttInformation.SetToolTip(this.chkLogAutoRefresh, resources.GetString("chkLogAutoRefresh.ToolTip"));
            this.chkLogAutoRefresh.UseVisualStyleBackColor = true;
            // 
            // btnLogShow
            // 
            this.btnLogShow.AccessibleDescription = null;
            this.btnLogShow.AccessibleName = null;
            resources.ApplyResources(this.btnLogShow, "btnLogShow");
            this.btnLogShow.BackgroundImage = null;
            this.btnLogShow.Font = null;
            this.btnLogShow.Name = "btnLogShow";
            this.ttInformation.SetToolTip(this.btnLogShow, resources.GetString("btnLogShow.ToolTip"));
            this.btnLogShow.UseVisualStyleBackColor = true;
            this.btnLogShow.Click += new System.EventHandler(this.btnLogShow_Click);
            // 
            // pnlBottomErr
            // 
            this.pnlBottomErr.AccessibleDescription = null;
            this.pnlBottomErr.AccessibleName = null;
            resources.ApplyResources(this.pnlBottomErr, "pnlBottomErr");
            this.pnlBottomErr.BackColor = System.Drawing.SystemColors.HighlightText;
            this.pnlBottomErr.BackgroundImage = null;
            this.pnlBottomErr.Controls.Add(this.btnSaveSettings);
            this.pnlBottomErr.Controls.Add(this.btnCancel);
            this.pnlBottomErr.Controls.Add(this.picError);
            this.pnlBottomErr.Controls.Add(this.lblError);
            this.pnlBottomErr.Font = null;
            this.pnlBottomErr.Name = "pnlBottomErr";
            this.ttInformation.SetToolTip(this.pnlBottomErr, resources.GetString("pnlBottomErr.ToolTip"));
            // 
            // btnSaveSettings
            // 
            this.btnSaveSettings.AccessibleDescription = null;
            this.btnSaveSettings.AccessibleName = null;
            resources.ApplyResources(this.btnSaveSettings, "btnSaveSettings");
            this.btnSaveSettings.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnSaveSettings.BackgroundImage = null;
            this.btnSaveSettings.Font = null;
            this.btnSaveSettings.Name = "btnSaveSettings";
            this.ttInformation.SetToolTip(this.btnSaveSettings, resources.GetString("btnSaveSettings.ToolTip"));
            this.btnSaveSettings.UseVisualStyleBackColor = false;
            this.btnSaveSettings.Click += new System.EventHandler(this.btnSaveSettings_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleDescription = null;
            this.btnCancel.AccessibleName = null;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnCancel.BackgroundImage = null;
            this.btnCancel.Font = null;
            this.btnCancel.Name = "btnCancel";
            this.ttInformation.SetToolTip(this.btnCancel, resources.GetString("btnCancel.ToolTip"));
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click_1);
            // 
            // picError
            // 
            this.picError.AccessibleDescription = null;
            this.picError.AccessibleName = null;
            resources.ApplyResources(this.picError, "picError");
            this.picError.BackgroundImage = null;
            this.picError.Font = null;
            this.picError.Image = global::VComConf.Properties.Resources.error;
            this.picError.ImageLocation = null;
            this.picError.Name = "picError";
            this.picError.TabStop = false;
            this.ttInformation.SetToolTip(this.picError, resources.GetString("picError.ToolTip"));
            this.picError.Click += new System.EventHandler(this.picError_Click_1);
            // 
            // lblError
            // 
            this.lblError.AccessibleDescription = null;
            this.lblError.AccessibleName = null;
            resources.ApplyResources(this.lblError, "lblError");
            this.lblError.Font = null;
            this.lblError.ForeColor = System.Drawing.Color.DarkRed;
            this.lblError.Name = "lblError";
            this.lblError.Click += new System.EventHandler(this.lblErrorMessage_Click);
            this.ttInformation.SetToolTip(this.lblError, resources.GetString("lblError.ToolTip"));
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AccessibleDescription = null;
            this.tableLayoutPanel1.AccessibleName = null;
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.BackgroundImage = null;
            this.tableLayoutPanel1.Controls.Add(this.pnlStatus, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.nplApplicationSettings, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.nplInfo, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.nplService, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.menuRightSide, 0, 0);
            this.tableLayoutPanel1.Font = null;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.ttInformation.SetToolTip(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTip"));
            // 
            // pnlStatus
            // 
            this.pnlStatus.AccessibleDescription = null;
            this.pnlStatus.AccessibleName = null;
            resources.ApplyResources(this.pnlStatus, "pnlStatus");
            this.pnlStatus.BackgroundImage = null;
            this.pnlStatus.Controls.Add(this.progressBarRestart);
            this.pnlStatus.Controls.Add(this.lblSaveState);
            this.pnlStatus.Font = null;
            this.pnlStatus.Name = "pnlStatus";
            this.ttInformation.SetToolTip(this.pnlStatus, resources.GetString("pnlStatus.ToolTip"));
            // 
            // progressBarRestart
            // 
            this.progressBarRestart.AccessibleDescription = null;
            this.progressBarRestart.AccessibleName = null;
            resources.ApplyResources(this.progressBarRestart, "progressBarRestart");
            this.progressBarRestart.BackgroundImage = null;
            this.progressBarRestart.Font = null;
            this.progressBarRestart.ForeColor = System.Drawing.SystemColors.Control;
            this.progressBarRestart.Name = "progressBarRestart";
            this.ttInformation.SetToolTip(this.progressBarRestart, resources.GetString("progressBarRestart.ToolTip"));
            // 
            // lblSaveState
            // 
            this.lblSaveState.AccessibleDescription = null;
            this.lblSaveState.AccessibleName = null;
            resources.ApplyResources(this.lblSaveState, "lblSaveState");
            this.lblSaveState.Font = null;
            this.lblSaveState.ForeColor = System.Drawing.Color.White;
            this.lblSaveState.Name = "lblSaveState";
            this.ttInformation.SetToolTip(this.lblSaveState, resources.GetString("lblSaveState.ToolTip"));
            // 
            // nplApplicationSettings
            // 
            ((System.Windows.Forms.Control)(this.nplApplicationSettings)).AccessibleDescription = null;
            ((System.Windows.Forms.Control)(this.nplApplicationSettings)).AccessibleName = null;
            resources.ApplyResources(this.nplApplicationSettings, "nplApplicationSettings");
            this.nplApplicationSettings.BackColor = System.Drawing.Color.Transparent;
            this.nplApplicationSettings.BackgroundImage = null;
            this.nplApplicationSettings.CollapseButton = false;
            containerImage2.Alignment = System.Drawing.ContentAlignment.BottomRight;
            containerImage2.ClipArt = ((PureComponents.NicePanel.ImageClipArt)(1));
            containerImage2.Image = null;
            containerImage2.Size = ((PureComponents.NicePanel.ContainerImageSize)(0));
            containerImage2.Transparency = 25;
            this.nplApplicationSettings.ContainerImage = containerImage2;
            this.nplApplicationSettings.ContextMenuButton = false;
            ((System.Windows.Forms.Control)(this.nplApplicationSettings)).Controls.Add(this.label8);
            ((System.Windows.Forms.Control)(this.nplApplicationSettings)).Controls.Add(this.label7);
            ((System.Windows.Forms.Control)(this.nplApplicationSettings)).Controls.Add(this.lblPort);
            ((System.Windows.Forms.Control)(this.nplApplicationSettings)).Controls.Add(this.txtTcpListen);
            ((System.Windows.Forms.Control)(this.nplApplicationSettings)).Controls.Add(this.txtUdpListen);
            ((System.Windows.Forms.Control)(this.nplApplicationSettings)).Controls.Add(this.txtRemotingHost);
            ((System.Windows.Forms.Control)(this.nplApplicationSettings)).Controls.Add(this.txtRemotingPort);
            ((System.Windows.Forms.Control)(this.nplApplicationSettings)).Controls.Add(this.lblHost);
            this.nplApplicationSettings.Font = null;
            headerImage3.ClipArt = ((PureComponents.NicePanel.ImageClipArt)(0));
            headerImage3.Image = null;
            this.nplApplicationSettings.FooterImage = headerImage3;
            this.nplApplicationSettings.FooterText = "";
            this.nplApplicationSettings.FooterVisible = false;
            this.nplApplicationSettings.ForeColor = System.Drawing.Color.Black;
            headerImage4.ClipArt = ((PureComponents.NicePanel.ImageClipArt)(1));
            headerImage4.Image = null;
            this.nplApplicationSettings.HeaderImage = headerImage4;
            this.nplApplicationSettings.HeaderText = "Application Settings";
            this.nplApplicationSettings.IsExpanded = true;
            ((System.Windows.Forms.Control)(this.nplApplicationSettings)).Name = "nplApplicationSettings";
            this.nplApplicationSettings.OriginalFooterVisible = false;
            this.nplApplicationSettings.OriginalHeight = 0;
            this.nplApplicationSettings.Resizable = false;
            this.nplApplicationSettings.ShowChildFocus = false;
            containerStyle2.BackColor = System.Drawing.Color.WhiteSmoke;
            containerStyle2.BaseColor = System.Drawing.Color.Transparent;
            containerStyle2.BorderColor = System.Drawing.Color.Gray;
            containerStyle2.BorderStyle = ((PureComponents.NicePanel.BorderStyle)(0));
            containerStyle2.CaptionAlign = ((PureComponents.NicePanel.CaptionAlign)(0));
            containerStyle2.FadeColor = System.Drawing.Color.Gainsboro;
            containerStyle2.FillStyle = ((PureComponents.NicePanel.FillStyle)(4));
            containerStyle2.FlashItemBackColor = System.Drawing.Color.Red;
            containerStyle2.FocusItemBackColor = System.Drawing.Color.FromArgb(192, 255, 255);
            containerStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            containerStyle2.ForeColor = System.Drawing.Color.Black;
            containerStyle2.Shape = ((PureComponents.NicePanel.Shape)(1));
            panelStyle2.ContainerStyle = containerStyle2;
            panelHeaderStyle3.BackColor = System.Drawing.Color.Gray;
            panelHeaderStyle3.ButtonColor = System.Drawing.Color.FromArgb(172, 191, 227);
            panelHeaderStyle3.FadeColor = System.Drawing.Color.LightGray;
            panelHeaderStyle3.FillStyle = ((PureComponents.NicePanel.FillStyle)(2));
            panelHeaderStyle3.FlashBackColor = System.Drawing.Color.FromArgb(243, 122, 1);
            panelHeaderStyle3.FlashFadeColor = System.Drawing.Color.FromArgb(255, 215, 159);
            panelHeaderStyle3.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            panelHeaderStyle3.ForeColor = System.Drawing.Color.Gainsboro;
            panelHeaderStyle3.Size = ((PureComponents.NicePanel.PanelHeaderSize)(16));
            panelStyle2.FooterStyle = panelHeaderStyle3;
            panelHeaderStyle4.BackColor = System.Drawing.Color.Silver;
            panelHeaderStyle4.ButtonColor = System.Drawing.Color.Gainsboro;
            panelHeaderStyle4.FadeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            panelHeaderStyle4.FillStyle = ((PureComponents.NicePanel.FillStyle)(1));
            panelHeaderStyle4.FlashBackColor = System.Drawing.Color.FromArgb(243, 122, 1);
            panelHeaderStyle4.FlashFadeColor = System.Drawing.Color.FromArgb(255, 215, 159);
            panelHeaderStyle4.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            panelHeaderStyle4.ForeColor = System.Drawing.Color.WhiteSmoke;
            panelHeaderStyle4.Size = ((PureComponents.NicePanel.PanelHeaderSize)(16));
            panelStyle2.HeaderStyle = panelHeaderStyle4;
            this.nplApplicationSettings.Style = panelStyle2;
            this.ttInformation.SetToolTip(this.nplApplicationSettings, resources.GetString("nplApplicationSettings.ToolTip"));
            // 
            // label8
            // 
            this.label8.AccessibleDescription = null;
            this.label8.AccessibleName = null;
            resources.ApplyResources(this.label8, "label8");
            this.label8.Font = null;
            this.label8.Name = "label8";
            this.ttInformation.SetToolTip(this.label8, resources.GetString("label8.ToolTip"));
            // 
            // label7
            // 
            this.label7.AccessibleDescription = null;
            this.label7.AccessibleName = null;
            resources.ApplyResources(this.label7, "label7");
            this.label7.Font = null;
            this.label7.Name = "label7";
            this.ttInformation.SetToolTip(this.label7, resources.GetString("label7.ToolTip"));
            // 
            // lblPort
            // 
            this.lblPort.AccessibleDescription = null;
            this.lblPort.AccessibleName = null;
            resources.ApplyResources(this.lblPort, "lblPort");
            this.lblPort.Font = null;
            this.lblPort.Name = "lblPort";
            this.ttInformation.SetToolTip(this.lblPort, resources.GetString("lblPort.ToolTip"));
            // 
            // txtTcpListen
            // 
            this.txtTcpListen.AccessibleDescription = null;
            this.txtTcpListen.AccessibleName = null;
            resources.ApplyResources(this.txtTcpListen, "txtTcpListen");
            this.txtTcpListen.BackgroundImage = null;
            this.txtTcpListen.Font = null;
            this.txtTcpListen.Name = "txtTcpListen";
            this.txtTcpListen.Tag = "|||";
            this.ttInformation.SetToolTip(this.txtTcpListen, resources.GetString("txtTcpListen.ToolTip"));
            this.txtTcpListen.TextChanged += new System.EventHandler(this.txtTcpListen_TextChanged);
            // 
            // txtUdpListen
            // 
            this.txtUdpListen.AccessibleDescription = null;
            this.txtUdpListen.AccessibleName = null;
            resources.ApplyResources(this.txtUdpListen, "txtUdpListen");
            this.txtUdpListen.BackgroundImage = null;
            this.txtUdpListen.Font = null;
            this.txtUdpListen.Name = "txtUdpListen";
            this.txtUdpListen.Tag = "|||";
            this.ttInformation.SetToolTip(this.txtUdpListen, resources.GetString("txtUdpListen.ToolTip"));
            this.txtUdpListen.TextChanged += new System.EventHandler(this.txtUdpListen_TextChanged);
            // 
            // txtRemotingHost
            // 
            this.txtRemotingHost.AccessibleDescription = null;
            this.txtRemotingHost.AccessibleName = null;
            resources.ApplyResources(this.txtRemotingHost, "txtRemotingHost");
            this.txtRemotingHost.BackgroundImage = null;
            this.txtRemotingHost.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::VComConf.Properties.Settings.Default, "RemotingHost", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtRemotingHost.Font = null;
            this.txtRemotingHost.Name = "txtRemotingHost";
            this.txtRemotingHost.Tag = "|||";
            this.txtRemotingHost.Text = global::VComConf.Properties.Settings.Default.RemotingHost;
            this.ttInformation.SetToolTip(this.txtRemotingHost, resources.GetString("txtRemotingHost.ToolTip"));
            this.txtRemotingHost.TextChanged += new System.EventHandler(this.txtRemotingPort_TextChanged);
            // 
            // txtRemotingPort
            // 
            this.txtRemotingPort.AccessibleDescription = null;
            this.txtRemotingPort.AccessibleName = null;
            resources.ApplyResources(this.txtRemotingPort, "txtRemotingPort");
            this.txtRemotingPort.BackgroundImage = null;
            this.txtRemotingPort.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::VComConf.Properties.Settings.Default, "RemotingPort", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtRemotingPort.Font = null;
            this.txtRemotingPort.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtRemotingPort.Name = "txtRemotingPort";
            this.txtRemotingPort.Tag = "|||";
            this.txtRemotingPort.Text = global::VComConf.Properties.Settings.Default.RemotingPort;
            this.ttInformation.SetToolTip(this.txtRemotingPort, resources.GetString("txtRemotingPort.ToolTip"));
            this.txtRemotingPort.TextChanged += new System.EventHandler(this.txtRemotingPort_TextChanged_1);
            // 
            // lblHost
            // 
            this.lblHost.AccessibleDescription = null;
            this.lblHost.AccessibleName = null;
            resources.ApplyResources(this.lblHost, "lblHost");
            this.lblHost.Font = null;
            this.lblHost.Name = "lblHost";
            this.ttInformation.SetToolTip(this.lblHost, resources.GetString("lblHost.ToolTip"));
            // 
            // nplInfo
            // 
            ((System.Windows.Forms.Control)(this.nplInfo)).AccessibleDescription = null;
            ((System.Windows.Forms.Control)(this.nplInfo)).AccessibleName = null;
            resources.ApplyResources(this.nplInfo, "nplInfo");
            this.nplInfo.BackColor = System.Drawing.Color.Transparent;
            this.nplInfo.BackgroundImage = null;
            this.nplInfo.CollapseButton = false;
            containerImage3.Alignment = System.Drawing.ContentAlignment.BottomRight;
            containerImage3.ClipArt = ((PureComponents.NicePanel.ImageClipArt)(17));
            containerImage3.Image = null;
            containerImage3.Size = ((PureComponents.NicePanel.ContainerImageSize)(0));
            containerImage3.Transparency = 25;
            this.nplInfo.ContainerImage = containerImage3;
            this.nplInfo.ContextMenuButton = false;
            ((System.Windows.Forms.Control)(this.nplInfo)).Controls.Add(this.lblInfo);
            this.nplInfo.Font = null;
            headerImage5.ClipArt = ((PureComponents.NicePanel.ImageClipArt)(0));
            headerImage5.Image = null;
            this.nplInfo.FooterImage = headerImage5;
            this.nplInfo.FooterText = "";
            this.nplInfo.FooterVisible = false;
            this.nplInfo.ForeColor = System.Drawing.Color.Black;
            headerImage6.ClipArt = ((PureComponents.NicePanel.ImageClipArt)(17));
            headerImage6.Image = null;
            this.nplInfo.HeaderImage = headerImage6;
            this.nplInfo.HeaderText = "Info";
            this.nplInfo.IsExpanded = true;
            ((System.Windows.Forms.Control)(this.nplInfo)).Name = "nplInfo";
            this.nplInfo.OriginalFooterVisible = false;
            this.nplInfo.OriginalHeight = 0;
            this.nplInfo.Resizable = false;
            this.nplInfo.ShowChildFocus = false;
            containerStyle3.BackColor = System.Drawing.Color.WhiteSmoke;
            containerStyle3.BaseColor = System.Drawing.Color.Transparent;
            containerStyle3.BorderColor = System.Drawing.Color.Gray;
            containerStyle3.BorderStyle = ((PureComponents.NicePanel.BorderStyle)(0));
            containerStyle3.CaptionAlign = ((PureComponents.NicePanel.CaptionAlign)(0));
            containerStyle3.FadeColor = System.Drawing.Color.Gainsboro;
            containerStyle3.FillStyle = ((PureComponents.NicePanel.FillStyle)(4));
            containerStyle3.FlashItemBackColor = System.Drawing.Color.Red;
            containerStyle3.FocusItemBackColor = System.Drawing.Color.FromArgb(192, 255, 255);
            containerStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            containerStyle3.ForeColor = System.Drawing.Color.Black;
            containerStyle3.Shape = ((PureComponents.NicePanel.Shape)(1));
            panelStyle3.ContainerStyle = containerStyle3;
            panelHeaderStyle5.BackColor = System.Drawing.Color.Gray;
            panelHeaderStyle5.ButtonColor = System.Drawing.Color.FromArgb(172, 191, 227);
            panelHeaderStyle5.FadeColor = System.Drawing.Color.LightGray;
            panelHeaderStyle5.FillStyle = ((PureComponents.NicePanel.FillStyle)(2));
            panelHeaderStyle5.FlashBackColor = System.Drawing.Color.FromArgb(243, 122, 1);
            panelHeaderStyle5.FlashFadeColor = System.Drawing.Color.FromArgb(255, 215, 159);
            panelHeaderStyle5.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            panelHeaderStyle5.ForeColor = System.Drawing.Color.Gainsboro;
            panelHeaderStyle5.Size = ((PureComponents.NicePanel.PanelHeaderSize)(16));
            panelStyle3.FooterStyle = panelHeaderStyle5;
            panelHeaderStyle6.BackColor = System.Drawing.Color.Silver;
            panelHeaderStyle6.ButtonColor = System.Drawing.Color.Gainsboro;
            panelHeaderStyle6.FadeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            panelHeaderStyle6.FillStyle = ((PureComponents.NicePanel.FillStyle)(1));
            panelHeaderStyle6.FlashBackColor = System.Drawing.Color.FromArgb(243, 122, 1);
            panelHeaderStyle6.FlashFadeColor = System.Drawing.Color.FromArgb(255, 215, 159);
            panelHeaderStyle6.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            panelHeaderStyle6.ForeColor = System.Drawing.Color.WhiteSmoke;
            panelHeaderStyle6.Size = ((PureComponents.NicePanel.PanelHeaderSize)(16));
            panelStyle3.HeaderStyle = panelHeaderStyle6;
            this.nplInfo.Style = panelStyle3;
            this.ttInformation.SetToolTip(this.nplInfo, resources.GetString("nplInfo.ToolTip"));
            // 
            // lblInfo
            // 
            this.lblInfo.AccessibleDescription = null;
            this.lblInfo.AccessibleName = null;
            resources.ApplyResources(this.lblInfo, "lblInfo");
            this.lblInfo.Font = null;
            this.lblInfo.Name = "lblInfo";
            this.ttInformation.SetToolTip(this.lblInfo, resources.GetString("lblInfo.ToolTip"));
            this.lblInfo.Click += new System.EventHandler(this.lblInfo_Click);
            // 
            // nplService
            // 
            ((System.Windows.Forms.Control)(this.nplService)).AccessibleDescription = null;
            ((System.Windows.Forms.Control)(this.nplService)).AccessibleName = null;
            resources.ApplyResources(this.nplService, "nplService");
            this.nplService.BackColor = System.Drawing.Color.Transparent;
            this.nplService.BackgroundImage = null;
            this.nplService.CollapseButton = false;
            containerImage4.Alignment = System.Drawing.ContentAlignment.BottomRight;
            containerImage4.ClipArt = ((PureComponents.NicePanel.ImageClipArt)(6));
            containerImage4.Image = null;
            containerImage4.Size = ((PureComponents.NicePanel.ContainerImageSize)(0));
            containerImage4.Transparency = 25;
            this.nplService.ContainerImage = containerImage4;
            this.nplService.ContextMenuButton = false;
            ((System.Windows.Forms.Control)(this.nplService)).Controls.Add(this.lblServStatDesc);
            ((System.Windows.Forms.Control)(this.nplService)).Controls.Add(this.lblServiceStatus);
            ((System.Windows.Forms.Control)(this.nplService)).Controls.Add(this.btnServiceGetStatus);
            ((System.Windows.Forms.Control)(this.nplService)).Controls.Add(this.btnServiceStop);
            ((System.Windows.Forms.Control)(this.nplService)).Controls.Add(this.btnServiceStart);
            this.nplService.Font = null;
            headerImage7.ClipArt = ((PureComponents.NicePanel.ImageClipArt)(0));
            headerImage7.Image = null;
            this.nplService.FooterImage = headerImage7;
            this.nplService.FooterText = "";
            this.nplService.FooterVisible = false;
            this.nplService.ForeColor = System.Drawing.Color.Black;
            headerImage8.ClipArt = ((PureComponents.NicePanel.ImageClipArt)(6));
            headerImage8.Image = null;
            this.nplService.HeaderImage = headerImage8;
            this.nplService.HeaderText = "Service";
            this.nplService.IsExpanded = true;
            ((System.Windows.Forms.Control)(this.nplService)).Name = "nplService";
            this.nplService.OriginalFooterVisible = false;
            this.nplService.OriginalHeight = 0;
            this.nplService.Resizable = false;
            this.nplService.ShowChildFocus = false;
            containerStyle4.BackColor = System.Drawing.Color.WhiteSmoke;
            containerStyle4.BaseColor = System.Drawing.Color.Transparent;
            containerStyle4.BorderColor = System.Drawing.Color.Gray;
            containerStyle4.BorderStyle = ((PureComponents.NicePanel.BorderStyle)(0));
            containerStyle4.CaptionAlign = ((PureComponents.NicePanel.CaptionAlign)(0));
            containerStyle4.FadeColor = System.Drawing.Color.Gainsboro;
            containerStyle4.FillStyle = ((PureComponents.NicePanel.FillStyle)(4));
            containerStyle4.FlashItemBackColor = System.Drawing.Color.Red;
            containerStyle4.FocusItemBackColor = System.Drawing.Color.FromArgb(192, 255, 255);
            containerStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            containerStyle4.ForeColor = System.Drawing.Color.Black;
            containerStyle4.Shape = ((PureComponents.NicePanel.Shape)(1));
            panelStyle4.ContainerStyle = containerStyle4;
            panelHeaderStyle7.BackColor = System.Drawing.Color.Gray;
            panelHeaderStyle7.ButtonColor = System.Drawing.Color.FromArgb(172, 191, 227);
            panelHeaderStyle7.FadeColor = System.Drawing.Color.LightGray;
            panelHeaderStyle7.FillStyle = ((PureComponents.NicePanel.FillStyle)(2));
            panelHeaderStyle7.FlashBackColor = System.Drawing.Color.FromArgb(243, 122, 1);
            panelHeaderStyle7.FlashFadeColor = System.Drawing.Color.FromArgb(255, 215, 159);
            panelHeaderStyle7.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            panelHeaderStyle7.ForeColor = System.Drawing.Color.Gainsboro;
            panelHeaderStyle7.Size = ((PureComponents.NicePanel.PanelHeaderSize)(16));
            panelStyle4.FooterStyle = panelHeaderStyle7;
            panelHeaderStyle8.BackColor = System.Drawing.Color.Silver;
            panelHeaderStyle8.ButtonColor = System.Drawing.Color.Gainsboro;
            panelHeaderStyle8.FadeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            panelHeaderStyle8.FillStyle = ((PureComponents.NicePanel.FillStyle)(1));
            panelHeaderStyle8.FlashBackColor = System.Drawing.Color.FromArgb(243, 122, 1);
            panelHeaderStyle8.FlashFadeColor = System.Drawing.Color.FromArgb(255, 215, 159);
            panelHeaderStyle8.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            panelHeaderStyle8.ForeColor = System.Drawing.Color.WhiteSmoke;
            panelHeaderStyle8.Size = ((PureComponents.NicePanel.PanelHeaderSize)(16));
            panelStyle4.HeaderStyle = panelHeaderStyle8;
            this.nplService.Style = panelStyle4;
            this.ttInformation.SetToolTip(this.nplService, resources.GetString("nplService.ToolTip"));
            ((System.Windows.Forms.Control)(this.nplService)).Click += new System.EventHandler(this.nplService_Click);
            // 
            // lblServStatDesc
            // 
            this.lblServStatDesc.AccessibleDescription = null;
            this.lblServStatDesc.AccessibleName = null;
            resources.ApplyResources(this.lblServStatDesc, "lblServStatDesc");
            this.lblServStatDesc.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblServStatDesc.Name = "lblServStatDesc";
            this.lblServStatDesc.Tag = "";
            this.ttInformation.SetToolTip(this.lblServStatDesc, resources.GetString("lblServStatDesc.ToolTip"));
            // 
            // lblServiceStatus
            // 
            this.lblServiceStatus.AccessibleDescription = null;
            this.lblServiceStatus.AccessibleName = null;
            resources.ApplyResources(this.lblServiceStatus, "lblServiceStatus");
            this.lblServiceStatus.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblServiceStatus.Name = "lblServiceStatus";
            this.lblServiceStatus.Tag = "";
            this.ttInformation.SetToolTip(this.lblServiceStatus, resources.GetString("lblServiceStatus.ToolTip"));
            // 
            // btnServiceGetStatus
            // 
            this.btnServiceGetStatus.AccessibleDescription = null;
            this.btnServiceGetStatus.AccessibleName = null;
            resources.ApplyResources(this.btnServiceGetStatus, "btnServiceGetStatus");
            this.btnServiceGetStatus.BackgroundImage = null;
            this.btnServiceGetStatus.Font = null;
            this.btnServiceGetStatus.Name = "btnServiceGetStatus";
            this.ttInformation.SetToolTip(this.btnServiceGetStatus, resources.GetString("btnServiceGetStatus.ToolTip"));
            this.btnServiceGetStatus.UseVisualStyleBackColor = true;
            this.btnServiceGetStatus.Click += new System.EventHandler(this.btnServiceGetStatus_Click);
            // 
            // btnServiceStop
            // 
            this.btnServiceStop.AccessibleDescription = null;
            this.btnServiceStop.AccessibleName = null;
            resources.ApplyResources(this.btnServiceStop, "btnServiceStop");
            this.btnServiceStop.BackgroundImage = null;
            this.btnServiceStop.Font = null;
            this.btnServiceStop.Name = "btnServiceStop";
            this.ttInformation.SetToolTip(this.btnServiceStop, resources.GetString("btnServiceStop.ToolTip"));
            this.btnServiceStop.UseVisualStyleBackColor = true;
            this.btnServiceStop.Click += new System.EventHandler(this.btnServiceStop_Click);
            // 
            // btnServiceStart
            // 
            this.btnServiceStart.AccessibleDescription = null;
            this.btnServiceStart.AccessibleName = null;
            resources.ApplyResources(this.btnServiceStart, "btnServiceStart");
            this.btnServiceStart.BackgroundImage = null;
            this.btnServiceStart.Font = null;
            this.btnServiceStart.Name = "btnServiceStart";
            this.btnServiceStart.Tag = "|||";
            this.ttInformation.SetToolTip(this.btnServiceStart, resources.GetString("btnServiceStart.ToolTip"));
            this.btnServiceStart.UseVisualStyleBackColor = true;
            this.btnServiceStart.Click += new System.EventHandler(this.btnServiceStart_Click);
            // 
            // menuRightSide
            // 
            this.menuRightSide.AccessibleDescription = null;
            this.menuRightSide.AccessibleName = null;
            resources.ApplyResources(this.menuRightSide, "menuRightSide");
            this.menuRightSide.BackgroundImage = null;
            this.menuRightSide.Font = null;
            this.menuRightSide.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.infoToolStripMenuItem,
            this.remotingToolStripMenuItem});
            this.menuRightSide.Name = "menuRightSide";
            this.ttInformation.SetToolTip(this.menuRightSide, resources.GetString("menuRightSide.ToolTip"));
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.AccessibleDescription = null;
            this.fileToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.fileToolStripMenuItem, "fileToolStripMenuItem");
            this.fileToolStripMenuItem.BackgroundImage = null;
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadSettingsToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.exportSettingsToolStripMenuItem,
            this.toolStripMenuItem1,
            this.quitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.ShortcutKeyDisplayString = null;
            // 
            // loadSettingsToolStripMenuItem
            // 
            this.loadSettingsToolStripMenuItem.AccessibleDescription = null;
            this.loadSettingsToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.loadSettingsToolStripMenuItem, "loadSettingsToolStripMenuItem");
            this.loadSettingsToolStripMenuItem.BackgroundImage = null;
            this.loadSettingsToolStripMenuItem.Name = "loadSettingsToolStripMenuItem";
            this.loadSettingsToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.loadSettingsToolStripMenuItem.Click += new System.EventHandler(this.loadSettingsToolStripMenuItem_Click);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.AccessibleDescription = null;
            this.saveToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.saveToolStripMenuItem, "saveToolStripMenuItem");
            this.saveToolStripMenuItem.BackgroundImage = null;
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // exportSettingsToolStripMenuItem
            // 
            this.exportSettingsToolStripMenuItem.AccessibleDescription = null;
            this.exportSettingsToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.exportSettingsToolStripMenuItem, "exportSettingsToolStripMenuItem");
            this.exportSettingsToolStripMenuItem.BackgroundImage = null;
            this.exportSettingsToolStripMenuItem.Name = "exportSettingsToolStripMenuItem";
            this.exportSettingsToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.exportSettingsToolStripMenuItem.Click += new System.EventHandler(this.exportSettingsToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.AccessibleDescription = null;
            this.toolStripMenuItem1.AccessibleName = null;
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            // 
            // quitToolStripMenuItem
            // 
            this.quitToolStripMenuItem.AccessibleDescription = null;
            this.quitToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.quitToolStripMenuItem, "quitToolStripMenuItem");
            this.quitToolStripMenuItem.BackgroundImage = null;
            this.quitToolStripMenuItem.Name = "quitToolStripMenuItem";
            this.quitToolStripMenuItem.Click += new System.EventHandler(this.btnOk_Click);
            this.quitToolStripMenuItem.ShortcutKeyDisplayString = null;
            // 
            // infoToolStripMenuItem
            // 
            this.infoToolStripMenuItem.AccessibleDescription = null;
            this.infoToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.infoToolStripMenuItem, "infoToolStripMenuItem");
            this.infoToolStripMenuItem.BackgroundImage = null;
            this.infoToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.updateInformationToolStripMenuItem,
            this.versionToolStripMenuItem});
            this.infoToolStripMenuItem.Name = "infoToolStripMenuItem";
            this.infoToolStripMenuItem.ShortcutKeyDisplayString = null;
            // 
            // updateInformationToolStripMenuItem
            // 
            this.updateInformationToolStripMenuItem.AccessibleDescription = null;
            this.updateInformationToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.updateInformationToolStripMenuItem, "updateInformationToolStripMenuItem");
            this.updateInformationToolStripMenuItem.BackgroundImage = null;
            this.updateInformationToolStripMenuItem.Name = "updateInformationToolStripMenuItem";
            this.updateInformationToolStripMenuItem.Click += new System.EventHandler(this.btnRemotingThreads_Click);
            this.updateInformationToolStripMenuItem.ShortcutKeyDisplayString = null;
            // 
            // versionToolStripMenuItem
            // 
            this.versionToolStripMenuItem.AccessibleDescription = null;
            this.versionToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.versionToolStripMenuItem, "versionToolStripMenuItem");
            this.versionToolStripMenuItem.BackgroundImage = null;
            this.versionToolStripMenuItem.Name = "versionToolStripMenuItem";
            this.versionToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.versionToolStripMenuItem.Click += new System.EventHandler(this.versionToolStripMenuItem_Click);
            // 
            // remotingToolStripMenuItem
            // 
            this.remotingToolStripMenuItem.AccessibleDescription = null;
            this.remotingToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.remotingToolStripMenuItem, "remotingToolStripMenuItem");
            this.remotingToolStripMenuItem.BackgroundImage = null;
            this.remotingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.konfigurationToolStripMenuItem});
            this.remotingToolStripMenuItem.Name = "remotingToolStripMenuItem";
            this.remotingToolStripMenuItem.ShortcutKeyDisplayString = null;
            // 
            // konfigurationToolStripMenuItem
            // 
            this.konfigurationToolStripMenuItem.AccessibleDescription = null;
            this.konfigurationToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.konfigurationToolStripMenuItem, "konfigurationToolStripMenuItem");
            this.konfigurationToolStripMenuItem.BackgroundImage = null;
            this.konfigurationToolStripMenuItem.Name = "konfigurationToolStripMenuItem";
            this.konfigurationToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.konfigurationToolStripMenuItem.Click += new System.EventHandler(this.konfigurationToolStripMenuItem_Click);
            // 
            // ttInformation
            // 
            resources.ApplyResources(this.ttInformation, "ttInformation");
            this.ttInformation.Popup += new System.Windows.Forms.PopupEventHandler(this.ttInformation_Popup);
            // 
            // timer_updateTree
            // 
            this.timer_updateTree.Interval = 1000;
            this.timer_updateTree.Tick += new System.EventHandler(this.timer_updateTree_Tick);
            // 
            // RemoteServiceController
            // 
            this.RemoteServiceController.ServiceName = "Vcom Server";
            // 
            // timer_BlinkError
            // 
            this.timer_BlinkError.Interval = 500;
            this.timer_BlinkError.Tag = "30";
            this.timer_BlinkError.Tick += new System.EventHandler(this.timer_BlinkError_Tick);
            // 
            // timer_AutoLog
            // 
            this.timer_AutoLog.Enabled = true;
            this.timer_AutoLog.Interval = 1000;
            this.timer_AutoLog.Tick += new System.EventHandler(this.timer_AutoLog_Tick);
            // 
            // save_ExportLog
            // 
            this.save_ExportLog.DefaultExt = "log";
            resources.ApplyResources(this.save_ExportLog, "save_ExportLog");
            this.save_ExportLog.FilterIndex = 2;
            this.save_ExportLog.FileOk += new System.ComponentModel.CancelEventHandler(this.save_ExportLog_FileOk);
            // 
            // timer_AutoStatus
            // 
            this.timer_AutoStatus.Tick += new System.EventHandler(this.timer_AutoStatus_Tick);
            // 
            // save_ExportSettings
            // 
            this.save_ExportSettings.DefaultExt = "conf";
            resources.ApplyResources(this.save_ExportSettings, "save_ExportSettings");
            this.save_ExportSettings.FilterIndex = 2;
            // 
            // bgwServerRestart
            // 
            this.bgwServerRestart.WorkerReportsProgress = true;
            this.bgwServerRestart.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwServerRestart_DoWork);
            this.bgwServerRestart.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwServerRestart_RunWorkerCompleted);
            this.bgwServerRestart.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgwServerRestart_ProgressChanged);
            // 
            // openFileDlg_ConfigXML
            // 
            resources.ApplyResources(this.openFileDlg_ConfigXML, "openFileDlg_ConfigXML");
            // 
            // frmMain
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.BackgroundImage = null;
            this.Controls.Add(this.splitContainer1);
            this.DataBindings.Add(new System.Windows.Forms.Binding("Location", global::VComConf.Properties.Settings.Default, "MainFormLocation", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.Font = null;
            this.Location = global::VComConf.Properties.Settings.Default.MainFormLocation;
            this.MainMenuStrip = this.menuRightSide;
            this.Name = "frmMain";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.ttInformation.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMain_FormClosed);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.tableLayoutPanel_leftside.ResumeLayout(false);
            this.tableLayoutPanel_leftside.PerformLayout();
            this.mnuMain.ResumeLayout(false);
            this.mnuMain.PerformLayout();
            ((System.Windows.Forms.Control)(this.nplCom)).ResumeLayout(false);
            this.pnlComSettings.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.pnlComList.ResumeLayout(false);
            this.contextMenuStrip_tv.ResumeLayout(false);
            this.pnlComListControls.ResumeLayout(false);
            this.pnlComListControls.PerformLayout();
            this.pnlError.ResumeLayout(false);
            this.splitContLog.Panel1.ResumeLayout(false);
            this.splitContLog.Panel2.ResumeLayout(false);
            this.splitContLog.Panel2.PerformLayout();
            this.splitContLog.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLog2)).EndInit();
            this.pnlBottomErr.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picError)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.pnlStatus.ResumeLayout(false);
            this.pnlStatus.PerformLayout();
            ((System.Windows.Forms.Control)(this.nplApplicationSettings)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.nplApplicationSettings)).PerformLayout();
            ((System.Windows.Forms.Control)(this.nplInfo)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.nplService)).ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolTip ttInformation;
        private System.Windows.Forms.Timer timer_updateTree;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_tv;
        private System.Windows.Forms.ToolStripMenuItem killTcpConnectionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem killAllTcpConnectionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem activateATCommandmodeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deactivateATCommandmodeToolStripMenuItem;
        private System.ServiceProcess.ServiceController RemoteServiceController;
        private PureComponents.NicePanel.NicePanel nplCom;
        private System.Windows.Forms.Panel pnlComList;
        private System.Windows.Forms.Panel pnlComListControls;
        private System.Windows.Forms.Button btnAddCom;
        private System.Windows.Forms.Button btnDelCom;
        private System.Windows.Forms.Panel pnlComSettings;
        private System.Windows.Forms.CheckBox chkDisconnectAfterClosing;
        private System.Windows.Forms.RadioButton rbModeCommand;
        private System.Windows.Forms.RadioButton rbModeOnline;
        private System.Windows.Forms.CheckBox chkIgnoreAtdWhenConnected;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbPortName;
        private System.Windows.Forms.CheckBox chkHoldIncoming;
        private System.Windows.Forms.TextBox txtPortId;
        private System.Windows.Forms.CheckBox chkDoNotAutodial;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtAutodialPort;
        private System.Windows.Forms.Panel pnlSpaceTop;
        private PureComponents.NicePanel.NicePanel nplService;
        private System.Windows.Forms.Label lblServiceStatus;
        private System.Windows.Forms.Button btnServiceGetStatus;
        private System.Windows.Forms.Button btnServiceStop;
        private System.Windows.Forms.Button btnServiceStart;
        private System.Windows.Forms.CheckBox chkRemotingAutoRefresh;
        private System.Windows.Forms.TextBox txtRemotingHost;
        private System.Windows.Forms.TextBox txtRemotingPort;
        private System.Windows.Forms.Button btnRemotingRefresh;
        private PureComponents.NicePanel.NicePanel nplApplicationSettings;
        private System.Windows.Forms.TextBox txtTcpListen;
        private System.Windows.Forms.TextBox txtUdpListen;
        private PureComponents.NicePanel.NicePanel nplInfo;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.MenuStrip mnuMain;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem quitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem infoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem updateInformationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem versionToolStripMenuItem;
        private System.Windows.Forms.Timer timer_BlinkError;
        private System.Windows.Forms.Timer timer_AutoLog;
        private System.Windows.Forms.SaveFileDialog save_ExportLog;
        private System.Windows.Forms.Timer timer_AutoStatus;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chkKeepAlive;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.Label lblHost;
        private System.Windows.Forms.SaveFileDialog save_ExportSettings;
        private System.Windows.Forms.TreeView tvComList;
        private System.Windows.Forms.Label lblSaveState;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.ComponentModel.BackgroundWorker bgwServerRestart;
        private System.Windows.Forms.ProgressBar progressBarRestart;
        private System.Windows.Forms.Label lblServStatDesc;
        private System.Windows.Forms.ToolStripMenuItem remotingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem konfigurationToolStripMenuItem;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_leftside;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel pnlStatus;
        private System.Windows.Forms.Panel pnlError;
        private System.Windows.Forms.SplitContainer splitContLog;
        private System.Windows.Forms.CheckBox chkLogAutoRefresh;
        private System.Windows.Forms.Button btnLogShow;
        private System.Windows.Forms.DataGridView dgvLog2;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem loadSettingsToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem saveSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem quitToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem infoToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem versionToolStripMenuItem1;
        private System.Windows.Forms.Panel pnlBottomErr;
        private System.Windows.Forms.PictureBox picError;
        private System.Windows.Forms.Label lblError;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolStripMenuItem remotingToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem enableConfigurationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem immediateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToDiskToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem saveLogfileToolStripMenuItem;
        private System.Windows.Forms.MenuStrip menuRightSide;
        private System.Windows.Forms.CheckBox chkLeasedLine;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSaveSettings;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Timestamp;
        private System.Windows.Forms.DataGridViewTextBoxColumn Thread;
        private System.Windows.Forms.DataGridViewTextBoxColumn Level;
        private System.Windows.Forms.DataGridViewTextBoxColumn Method;
        private System.Windows.Forms.DataGridViewTextBoxColumn Info;
        private System.Windows.Forms.ToolStripMenuItem ausDateiToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem currentConfigurationToolStripMenuItem;
        private System.Windows.Forms.OpenFileDialog openFileDlg_ConfigXML;
    }
}
