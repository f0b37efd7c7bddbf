namespace FentaTra.Forms
{
    partial class ctlDslConfiguration
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.profileList = new System.Windows.Forms.CheckedListBox();
            this.lblProfile = new System.Windows.Forms.Label();
            this.termination = new System.Windows.Forms.ComboBox();
            this.lblTermination = new System.Windows.Forms.Label();
            this.wanMode = new System.Windows.Forms.ComboBox();
            this.lblWanMode = new System.Windows.Forms.Label();
            this.atmGroupBox = new System.Windows.Forms.GroupBox();
            this.vciValue = new System.Windows.Forms.NumericUpDown();
            this.vpiValue = new System.Windows.Forms.NumericUpDown();
            this.lblMultiplexing = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.multiplexing = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.pppGroupBox = new System.Windows.Forms.GroupBox();
            this.pppPassword = new System.Windows.Forms.TextBox();
            this.pppUsername = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblUsername = new System.Windows.Forms.Label();
            this.lblAuth = new System.Windows.Forms.Label();
            this.pppAuth = new System.Windows.Forms.ComboBox();
            this.ipoeGroupBox = new System.Windows.Forms.GroupBox();
            this.lblIPoESubnetMask = new System.Windows.Forms.Label();
            this.lblIPoEIpAddress = new System.Windows.Forms.Label();
            this.lblIpoeMode = new System.Windows.Forms.Label();
            this.ipoeMode = new System.Windows.Forms.ComboBox();
            this.addresses = new System.Windows.Forms.GroupBox();
            this.ftp = new System.Windows.Forms.TextBox();
            this.http = new System.Windows.Forms.TextBox();
            this.trace = new System.Windows.Forms.TextBox();
            this.ping = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.lblTrace = new System.Windows.Forms.Label();
            this.lblPing = new System.Windows.Forms.Label();
            this.vlanGroupBox = new System.Windows.Forms.GroupBox();
            this.vlanPriorityValue = new System.Windows.Forms.NumericUpDown();
            this.vlanIdValue = new System.Windows.Forms.NumericUpDown();
            this.lblVlanPriority = new System.Windows.Forms.Label();
            this.lblVlanID = new System.Windows.Forms.Label();
            this.lblVlanEnabled = new System.Windows.Forms.Label();
            this.vlanEnabled = new System.Windows.Forms.ComboBox();
            this.lblBondedMode = new System.Windows.Forms.Label();
            this.cb_BondedMode = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.xAdslAutoCheckListBox = new System.Windows.Forms.CheckedListBox();
            this.lblAdslProfile = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.ipoeSubnetMask = new IPAddressControlLib.IPAddressControl();
            this.ipoeIpAddress = new IPAddressControlLib.IPAddressControl();
            this.atmGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vciValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vpiValue)).BeginInit();
            this.pppGroupBox.SuspendLayout();
            this.ipoeGroupBox.SuspendLayout();
            this.addresses.SuspendLayout();
            this.vlanGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vlanPriorityValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vlanIdValue)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // profileList
            // 
            this.profileList.FormattingEnabled = true;
            this.profileList.Location = new System.Drawing.Point(16, 42);
            this.profileList.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.profileList.Name = "profileList";
            this.profileList.Size = new System.Drawing.Size(120, 123);
            this.profileList.TabIndex = 1;
            // 
            // lblProfile
            // 
            this.lblProfile.AutoSize = true;
            this.lblProfile.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProfile.Location = new System.Drawing.Point(12, 0);
            this.lblProfile.Name = "lblProfile";
            this.lblProfile.Size = new System.Drawing.Size(62, 20);
            this.lblProfile.TabIndex = 2;
            this.lblProfile.Text = "Profile ";
            // 
            // termination
            // 
            this.termination.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.termination.FormattingEnabled = true;
            this.termination.Items.AddRange(new object[] {
            "PTM",
            "ATM"});
            this.termination.Location = new System.Drawing.Point(131, 47);
            this.termination.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.termination.MaxDropDownItems = 3;
            this.termination.Name = "termination";
            this.termination.Size = new System.Drawing.Size(101, 24);
            this.termination.TabIndex = 3;
            this.termination.SelectedIndexChanged += new System.EventHandler(this.termination_SelectedIndexChanged);
            this.termination.SelectionChangeCommitted += new System.EventHandler(this.termination_SelectionChangeCommitted);
            // 
            // lblTermination
            // 
            this.lblTermination.AutoSize = true;
            this.lblTermination.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTermination.Location = new System.Drawing.Point(3, 47);
            this.lblTermination.Name = "lblTermination";
            this.lblTermination.Size = new System.Drawing.Size(90, 18);
            this.lblTermination.TabIndex = 4;
            this.lblTermination.Text = "Termination:";
            // 
            // wanMode
            // 
            this.wanMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.wanMode.FormattingEnabled = true;
            this.wanMode.Items.AddRange(new object[] {
            "PPPoA",
            "PPPoE",
            "Bridge",
            "IPoE"});
            this.wanMode.Location = new System.Drawing.Point(64, 9);
            this.wanMode.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.wanMode.Name = "wanMode";
            this.wanMode.Size = new System.Drawing.Size(121, 24);
            this.wanMode.TabIndex = 3;
            this.wanMode.SelectedIndexChanged += new System.EventHandler(this.wanMode_SelectedIndexChanged);
            // 
            // lblWanMode
            // 
            this.lblWanMode.AutoSize = true;
            this.lblWanMode.Location = new System.Drawing.Point(5, 9);
            this.lblWanMode.Name = "lblWanMode";
            this.lblWanMode.Size = new System.Drawing.Size(41, 17);
            this.lblWanMode.TabIndex = 5;
            this.lblWanMode.Text = "Wan:";
            // 
            // atmGroupBox
            // 
            this.atmGroupBox.Controls.Add(this.vciValue);
            this.atmGroupBox.Controls.Add(this.vpiValue);
            this.atmGroupBox.Controls.Add(this.lblMultiplexing);
            this.atmGroupBox.Controls.Add(this.label4);
            this.atmGroupBox.Controls.Add(this.multiplexing);
            this.atmGroupBox.Controls.Add(this.label3);
            this.atmGroupBox.Location = new System.Drawing.Point(261, 41);
            this.atmGroupBox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.atmGroupBox.Name = "atmGroupBox";
            this.atmGroupBox.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.atmGroupBox.Size = new System.Drawing.Size(237, 120);
            this.atmGroupBox.TabIndex = 7;
            this.atmGroupBox.TabStop = false;
            this.atmGroupBox.Text = "ATM Termination";
            // 
            // vciValue
            // 
            this.vciValue.Location = new System.Drawing.Point(107, 57);
            this.vciValue.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.vciValue.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.vciValue.Name = "vciValue";
            this.vciValue.Size = new System.Drawing.Size(70, 22);
            this.vciValue.TabIndex = 1;
            // 
            // vpiValue
            // 
            this.vpiValue.Location = new System.Drawing.Point(107, 31);
            this.vpiValue.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.vpiValue.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.vpiValue.Name = "vpiValue";
            this.vpiValue.Size = new System.Drawing.Size(70, 22);
            this.vpiValue.TabIndex = 1;
            // 
            // lblMultiplexing
            // 
            this.lblMultiplexing.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMultiplexing.AutoSize = true;
            this.lblMultiplexing.Location = new System.Drawing.Point(6, 87);
            this.lblMultiplexing.Name = "lblMultiplexing";
            this.lblMultiplexing.Size = new System.Drawing.Size(85, 17);
            this.lblMultiplexing.TabIndex = 0;
            this.lblMultiplexing.Text = "Multiplexing:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(47, 57);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(33, 17);
            this.label4.TabIndex = 0;
            this.label4.Text = "VCI:";
            // 
            // multiplexing
            // 
            this.multiplexing.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.multiplexing.FormattingEnabled = true;
            this.multiplexing.Items.AddRange(new object[] {
            "VCMUX",
            "LLC"});
            this.multiplexing.Location = new System.Drawing.Point(107, 87);
            this.multiplexing.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.multiplexing.MaxDropDownItems = 3;
            this.multiplexing.Name = "multiplexing";
            this.multiplexing.Size = new System.Drawing.Size(95, 24);
            this.multiplexing.TabIndex = 3;
            this.multiplexing.SelectedIndexChanged += new System.EventHandler(this.multiplexing_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(47, 31);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(33, 17);
            this.label3.TabIndex = 0;
            this.label3.Text = "VPI:\r\n";
            // 
            // pppGroupBox
            // 
            this.pppGroupBox.Controls.Add(this.pppPassword);
            this.pppGroupBox.Controls.Add(this.pppUsername);
            this.pppGroupBox.Controls.Add(this.lblPassword);
            this.pppGroupBox.Controls.Add(this.lblUsername);
            this.pppGroupBox.Controls.Add(this.lblAuth);
            this.pppGroupBox.Controls.Add(this.pppAuth);
            this.pppGroupBox.Location = new System.Drawing.Point(55, 45);
            this.pppGroupBox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.pppGroupBox.Name = "pppGroupBox";
            this.pppGroupBox.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.pppGroupBox.Size = new System.Drawing.Size(315, 121);
            this.pppGroupBox.TabIndex = 8;
            this.pppGroupBox.TabStop = false;
            this.pppGroupBox.Text = "PPP";
            // 
            // pppPassword
            // 
            this.pppPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pppPassword.Location = new System.Drawing.Point(119, 80);
            this.pppPassword.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.pppPassword.MaxLength = 50;
            this.pppPassword.Name = "pppPassword";
            this.pppPassword.Size = new System.Drawing.Size(185, 22);
            this.pppPassword.TabIndex = 9;
            this.pppPassword.WordWrap = false;
            // 
            // pppUsername
            // 
            this.pppUsername.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pppUsername.Location = new System.Drawing.Point(119, 52);
            this.pppUsername.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.pppUsername.MaxLength = 50;
            this.pppUsername.Name = "pppUsername";
            this.pppUsername.Size = new System.Drawing.Size(185, 22);
            this.pppUsername.TabIndex = 9;
            this.pppUsername.WordWrap = false;
            // 
            // lblPassword
            // 
            this.lblPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(16, 84);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(73, 17);
            this.lblPassword.TabIndex = 8;
            this.lblPassword.Text = "Password:";
            // 
            // lblUsername
            // 
            this.lblUsername.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblUsername.AutoSize = true;
            this.lblUsername.Location = new System.Drawing.Point(16, 55);
            this.lblUsername.Name = "lblUsername";
            this.lblUsername.Size = new System.Drawing.Size(77, 17);
            this.lblUsername.TabIndex = 7;
            this.lblUsername.Text = "Username:";
            // 
            // lblAuth
            // 
            this.lblAuth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAuth.AutoSize = true;
            this.lblAuth.Location = new System.Drawing.Point(9, 25);
            this.lblAuth.Name = "lblAuth";
            this.lblAuth.Size = new System.Drawing.Size(102, 17);
            this.lblAuth.TabIndex = 7;
            this.lblAuth.Text = "Authentication:";
            // 
            // pppAuth
            // 
            this.pppAuth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.pppAuth.FormattingEnabled = true;
            this.pppAuth.Items.AddRange(new object[] {
            "Auto",
            "Chap",
            "Pap",
            "MsChap"});
            this.pppAuth.Location = new System.Drawing.Point(119, 21);
            this.pppAuth.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.pppAuth.Name = "pppAuth";
            this.pppAuth.Size = new System.Drawing.Size(88, 24);
            this.pppAuth.TabIndex = 6;
            // 
            // ipoeGroupBox
            // 
            this.ipoeGroupBox.Controls.Add(this.lblIPoESubnetMask);
            this.ipoeGroupBox.Controls.Add(this.ipoeSubnetMask);
            this.ipoeGroupBox.Controls.Add(this.lblIPoEIpAddress);
            this.ipoeGroupBox.Controls.Add(this.ipoeIpAddress);
            this.ipoeGroupBox.Controls.Add(this.lblIpoeMode);
            this.ipoeGroupBox.Controls.Add(this.ipoeMode);
            this.ipoeGroupBox.Location = new System.Drawing.Point(52, 49);
            this.ipoeGroupBox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.ipoeGroupBox.Name = "ipoeGroupBox";
            this.ipoeGroupBox.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.ipoeGroupBox.Size = new System.Drawing.Size(315, 121);
            this.ipoeGroupBox.TabIndex = 9;
            this.ipoeGroupBox.TabStop = false;
            this.ipoeGroupBox.Text = "IPoE";
            // 
            // lblIPoESubnetMask
            // 
            this.lblIPoESubnetMask.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblIPoESubnetMask.AutoSize = true;
            this.lblIPoESubnetMask.Location = new System.Drawing.Point(28, 89);
            this.lblIPoESubnetMask.Name = "lblIPoESubnetMask";
            this.lblIPoESubnetMask.Size = new System.Drawing.Size(94, 17);
            this.lblIPoESubnetMask.TabIndex = 13;
            this.lblIPoESubnetMask.Text = "Subnet Mask:";
            // 
            // lblIPoEIpAddress
            // 
            this.lblIPoEIpAddress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblIPoEIpAddress.AutoSize = true;
            this.lblIPoEIpAddress.Location = new System.Drawing.Point(43, 55);
            this.lblIPoEIpAddress.Name = "lblIPoEIpAddress";
            this.lblIPoEIpAddress.Size = new System.Drawing.Size(80, 17);
            this.lblIPoEIpAddress.TabIndex = 11;
            this.lblIPoEIpAddress.Text = "IP Address:";
            // 
            // lblIpoeMode
            // 
            this.lblIpoeMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblIpoeMode.AutoSize = true;
            this.lblIpoeMode.Location = new System.Drawing.Point(75, 25);
            this.lblIpoeMode.Name = "lblIpoeMode";
            this.lblIpoeMode.Size = new System.Drawing.Size(47, 17);
            this.lblIpoeMode.TabIndex = 9;
            this.lblIpoeMode.Text = "Mode:";
            // 
            // ipoeMode
            // 
            this.ipoeMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ipoeMode.FormattingEnabled = true;
            this.ipoeMode.Items.AddRange(new object[] {
            "None",
            "Dhcp Client",
            "Static Ip"});
            this.ipoeMode.Location = new System.Drawing.Point(131, 21);
            this.ipoeMode.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.ipoeMode.Name = "ipoeMode";
            this.ipoeMode.Size = new System.Drawing.Size(137, 24);
            this.ipoeMode.TabIndex = 8;
            this.ipoeMode.SelectedIndexChanged += new System.EventHandler(this.ipoeMode_SelectedIndexChanged);
            this.ipoeMode.SelectionChangeCommitted += new System.EventHandler(this.ipoeMode_SelectionChangeCommitted);
            // 
            // addresses
            // 
            this.addresses.AutoSize = true;
            this.addresses.Controls.Add(this.ftp);
            this.addresses.Controls.Add(this.http);
            this.addresses.Controls.Add(this.trace);
            this.addresses.Controls.Add(this.ping);
            this.addresses.Controls.Add(this.label18);
            this.addresses.Controls.Add(this.label17);
            this.addresses.Controls.Add(this.lblTrace);
            this.addresses.Controls.Add(this.lblPing);
            this.addresses.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.addresses.Location = new System.Drawing.Point(16, 423);
            this.addresses.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.addresses.Name = "addresses";
            this.addresses.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.addresses.Size = new System.Drawing.Size(649, 149);
            this.addresses.TabIndex = 15;
            this.addresses.TabStop = false;
            this.addresses.Text = "Addresses";
            // 
            // ftp
            // 
            this.ftp.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ftp.Location = new System.Drawing.Point(75, 103);
            this.ftp.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.ftp.MaxLength = 100;
            this.ftp.Name = "ftp";
            this.ftp.Size = new System.Drawing.Size(564, 27);
            this.ftp.TabIndex = 13;
            this.ftp.WordWrap = false;
            // 
            // http
            // 
            this.http.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.http.Location = new System.Drawing.Point(75, 75);
            this.http.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.http.MaxLength = 50;
            this.http.Name = "http";
            this.http.Size = new System.Drawing.Size(564, 27);
            this.http.TabIndex = 12;
            this.http.WordWrap = false;
            // 
            // trace
            // 
            this.trace.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trace.Location = new System.Drawing.Point(75, 47);
            this.trace.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.trace.MaxLength = 50;
            this.trace.Name = "trace";
            this.trace.Size = new System.Drawing.Size(563, 27);
            this.trace.TabIndex = 11;
            this.trace.WordWrap = false;
            // 
            // ping
            // 
            this.ping.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ping.Location = new System.Drawing.Point(75, 18);
            this.ping.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.ping.MaxLength = 50;
            this.ping.Name = "ping";
            this.ping.Size = new System.Drawing.Size(564, 27);
            this.ping.TabIndex = 10;
            this.ping.WordWrap = false;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(16, 106);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(38, 20);
            this.label18.TabIndex = 3;
            this.label18.Text = "Ftp:";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(12, 78);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(46, 20);
            this.label17.TabIndex = 2;
            this.label17.Text = "Http:";
            // 
            // lblTrace
            // 
            this.lblTrace.AutoSize = true;
            this.lblTrace.Location = new System.Drawing.Point(6, 50);
            this.lblTrace.Name = "lblTrace";
            this.lblTrace.Size = new System.Drawing.Size(57, 20);
            this.lblTrace.TabIndex = 1;
            this.lblTrace.Text = "Trace:";
            // 
            // lblPing
            // 
            this.lblPing.AutoSize = true;
            this.lblPing.Location = new System.Drawing.Point(16, 21);
            this.lblPing.Name = "lblPing";
            this.lblPing.Size = new System.Drawing.Size(47, 20);
            this.lblPing.TabIndex = 0;
            this.lblPing.Text = "Ping:";
            // 
            // vlanGroupBox
            // 
            this.vlanGroupBox.Controls.Add(this.vlanPriorityValue);
            this.vlanGroupBox.Controls.Add(this.vlanIdValue);
            this.vlanGroupBox.Controls.Add(this.lblVlanPriority);
            this.vlanGroupBox.Controls.Add(this.lblVlanID);
            this.vlanGroupBox.Controls.Add(this.lblVlanEnabled);
            this.vlanGroupBox.Controls.Add(this.vlanEnabled);
            this.vlanGroupBox.Location = new System.Drawing.Point(395, 49);
            this.vlanGroupBox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.vlanGroupBox.Name = "vlanGroupBox";
            this.vlanGroupBox.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.vlanGroupBox.Size = new System.Drawing.Size(155, 124);
            this.vlanGroupBox.TabIndex = 16;
            this.vlanGroupBox.TabStop = false;
            this.vlanGroupBox.Text = "VLAN";
            // 
            // vlanPriorityValue
            // 
            this.vlanPriorityValue.Location = new System.Drawing.Point(83, 85);
            this.vlanPriorityValue.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.vlanPriorityValue.Name = "vlanPriorityValue";
            this.vlanPriorityValue.Size = new System.Drawing.Size(55, 22);
            this.vlanPriorityValue.TabIndex = 15;
            this.vlanPriorityValue.MouseUp += new System.Windows.Forms.MouseEventHandler(this.vlanPriorityValue_MouseUp);
            // 
            // vlanIdValue
            // 
            this.vlanIdValue.Location = new System.Drawing.Point(83, 52);
            this.vlanIdValue.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.vlanIdValue.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.vlanIdValue.Name = "vlanIdValue";
            this.vlanIdValue.Size = new System.Drawing.Size(55, 22);
            this.vlanIdValue.TabIndex = 15;
            // 
            // lblVlanPriority
            // 
            this.lblVlanPriority.AutoSize = true;
            this.lblVlanPriority.Location = new System.Drawing.Point(5, 89);
            this.lblVlanPriority.Name = "lblVlanPriority";
            this.lblVlanPriority.Size = new System.Drawing.Size(56, 17);
            this.lblVlanPriority.TabIndex = 14;
            this.lblVlanPriority.Text = "Priority:";
            // 
            // lblVlanID
            // 
            this.lblVlanID.AutoSize = true;
            this.lblVlanID.Location = new System.Drawing.Point(5, 55);
            this.lblVlanID.Name = "lblVlanID";
            this.lblVlanID.Size = new System.Drawing.Size(25, 17);
            this.lblVlanID.TabIndex = 14;
            this.lblVlanID.Text = "ID:";
            // 
            // lblVlanEnabled
            // 
            this.lblVlanEnabled.AutoSize = true;
            this.lblVlanEnabled.Location = new System.Drawing.Point(5, 25);
            this.lblVlanEnabled.Name = "lblVlanEnabled";
            this.lblVlanEnabled.Size = new System.Drawing.Size(64, 17);
            this.lblVlanEnabled.TabIndex = 13;
            this.lblVlanEnabled.Text = "Enabled:";
            // 
            // vlanEnabled
            // 
            this.vlanEnabled.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.vlanEnabled.FormattingEnabled = true;
            this.vlanEnabled.Items.AddRange(new object[] {
            "Yes",
            "No"});
            this.vlanEnabled.Location = new System.Drawing.Point(83, 20);
            this.vlanEnabled.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.vlanEnabled.Name = "vlanEnabled";
            this.vlanEnabled.Size = new System.Drawing.Size(55, 24);
            this.vlanEnabled.TabIndex = 12;
            this.vlanEnabled.SelectedIndexChanged += new System.EventHandler(this.vlanEnabled_SelectedIndexChanged);
            // 
            // lblBondedMode
            // 
            this.lblBondedMode.AutoSize = true;
            this.lblBondedMode.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblBondedMode.Location = new System.Drawing.Point(3, 9);
            this.lblBondedMode.Name = "lblBondedMode";
            this.lblBondedMode.Size = new System.Drawing.Size(100, 17);
            this.lblBondedMode.TabIndex = 17;
            this.lblBondedMode.Text = "Bonded Mode:";
            // 
            // cb_BondedMode
            // 
            this.cb_BondedMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_BondedMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_BondedMode.FormattingEnabled = true;
            this.cb_BondedMode.Items.AddRange(new object[] {
            "Disabled",
            "Enable "});
            this.cb_BondedMode.Location = new System.Drawing.Point(131, 9);
            this.cb_BondedMode.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cb_BondedMode.Name = "cb_BondedMode";
            this.cb_BondedMode.Size = new System.Drawing.Size(101, 26);
            this.cb_BondedMode.TabIndex = 18;
            this.cb_BondedMode.SelectedIndexChanged += new System.EventHandler(this.cb_BondedMode_SelectedIndexChanged);
            // 
            // panel1
            // 
            this.panel1.AutoSize = true;
            this.panel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.lblBondedMode);
            this.panel1.Controls.Add(this.cb_BondedMode);
            this.panel1.Controls.Add(this.lblTermination);
            this.panel1.Controls.Add(this.termination);
            this.panel1.Controls.Add(this.atmGroupBox);
            this.panel1.Location = new System.Drawing.Point(283, 8);
            this.panel1.Margin = new System.Windows.Forms.Padding(5);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(505, 167);
            this.panel1.TabIndex = 19;
            // 
            // xAdslAutoCheckListBox
            // 
            this.xAdslAutoCheckListBox.FormattingEnabled = true;
            this.xAdslAutoCheckListBox.Location = new System.Drawing.Point(141, 42);
            this.xAdslAutoCheckListBox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.xAdslAutoCheckListBox.Name = "xAdslAutoCheckListBox";
            this.xAdslAutoCheckListBox.Size = new System.Drawing.Size(120, 123);
            this.xAdslAutoCheckListBox.TabIndex = 20;
            // 
            // lblAdslProfile
            // 
            this.lblAdslProfile.AutoSize = true;
            this.lblAdslProfile.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAdslProfile.Location = new System.Drawing.Point(140, 4);
            this.lblAdslProfile.Name = "lblAdslProfile";
            this.lblAdslProfile.Size = new System.Drawing.Size(76, 20);
            this.lblAdslProfile.TabIndex = 21;
            this.lblAdslProfile.Text = "Standard";
            // 
            // panel2
            // 
            this.panel2.AutoSize = true;
            this.panel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.lblWanMode);
            this.panel2.Controls.Add(this.wanMode);
            this.panel2.Controls.Add(this.pppGroupBox);
            this.panel2.Controls.Add(this.vlanGroupBox);
            this.panel2.Controls.Add(this.ipoeGroupBox);
            this.panel2.Location = new System.Drawing.Point(16, 217);
            this.panel2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(557, 179);
            this.panel2.TabIndex = 22;
            // 
            // ipoeSubnetMask
            // 
            this.ipoeSubnetMask.AllowInternalTab = false;
            this.ipoeSubnetMask.AutoHeight = true;
            this.ipoeSubnetMask.BackColor = System.Drawing.SystemColors.Window;
            this.ipoeSubnetMask.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipoeSubnetMask.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.ipoeSubnetMask.Location = new System.Drawing.Point(131, 85);
            this.ipoeSubnetMask.Margin = new System.Windows.Forms.Padding(5);
            this.ipoeSubnetMask.MinimumSize = new System.Drawing.Size(111, 22);
            this.ipoeSubnetMask.Name = "ipoeSubnetMask";
            this.ipoeSubnetMask.ReadOnly = false;
            this.ipoeSubnetMask.Size = new System.Drawing.Size(141, 22);
            this.ipoeSubnetMask.TabIndex = 12;
            this.ipoeSubnetMask.Text = "...";
            // 
            // ipoeIpAddress
            // 
            this.ipoeIpAddress.AllowInternalTab = false;
            this.ipoeIpAddress.AutoHeight = true;
            this.ipoeIpAddress.BackColor = System.Drawing.SystemColors.Window;
            this.ipoeIpAddress.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipoeIpAddress.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.ipoeIpAddress.Location = new System.Drawing.Point(131, 52);
            this.ipoeIpAddress.Margin = new System.Windows.Forms.Padding(5);
            this.ipoeIpAddress.MinimumSize = new System.Drawing.Size(111, 22);
            this.ipoeIpAddress.Name = "ipoeIpAddress";
            this.ipoeIpAddress.ReadOnly = false;
            this.ipoeIpAddress.Size = new System.Drawing.Size(141, 22);
            this.ipoeIpAddress.TabIndex = 10;
            this.ipoeIpAddress.Text = "...";
            // 
            // ctlDslConfiguration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.lblAdslProfile);
            this.Controls.Add(this.xAdslAutoCheckListBox);
            this.Controls.Add(this.lblProfile);
            this.Controls.Add(this.profileList);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.addresses);
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "ctlDslConfiguration";
            this.Size = new System.Drawing.Size(888, 618);
            this.VisibleChanged += new System.EventHandler(this.ctlDslConfiguration_VisibleChanged);
            this.atmGroupBox.ResumeLayout(false);
            this.atmGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vciValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vpiValue)).EndInit();
            this.pppGroupBox.ResumeLayout(false);
            this.pppGroupBox.PerformLayout();
            this.ipoeGroupBox.ResumeLayout(false);
            this.ipoeGroupBox.PerformLayout();
            this.addresses.ResumeLayout(false);
            this.addresses.PerformLayout();
            this.vlanGroupBox.ResumeLayout(false);
            this.vlanGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vlanPriorityValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vlanIdValue)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox termination;
        private System.Windows.Forms.Label lblTermination;
        private System.Windows.Forms.ComboBox wanMode;
        private System.Windows.Forms.Label lblWanMode;
        private System.Windows.Forms.GroupBox atmGroupBox;
        private System.Windows.Forms.Label lblMultiplexing;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown vciValue;
        private System.Windows.Forms.NumericUpDown vpiValue;
        private System.Windows.Forms.ComboBox multiplexing;
        private System.Windows.Forms.GroupBox pppGroupBox;
        private System.Windows.Forms.Label lblAuth;
        private System.Windows.Forms.ComboBox pppAuth;
        private System.Windows.Forms.TextBox pppPassword;
        private System.Windows.Forms.TextBox pppUsername;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.Label lblUsername;
        private System.Windows.Forms.GroupBox ipoeGroupBox;
        private System.Windows.Forms.Label lblIpoeMode;
        private System.Windows.Forms.ComboBox ipoeMode;
        private System.Windows.Forms.Label lblIPoESubnetMask;
        private IPAddressControlLib.IPAddressControl ipoeSubnetMask;
        private System.Windows.Forms.Label lblIPoEIpAddress;
        private IPAddressControlLib.IPAddressControl ipoeIpAddress;
        private System.Windows.Forms.GroupBox addresses;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label lblTrace;
        private System.Windows.Forms.Label lblPing;
        private System.Windows.Forms.TextBox ftp;
        private System.Windows.Forms.TextBox http;
        private System.Windows.Forms.TextBox trace;
        private System.Windows.Forms.TextBox ping;
        private System.Windows.Forms.GroupBox vlanGroupBox;
        private System.Windows.Forms.NumericUpDown vlanPriorityValue;
        private System.Windows.Forms.NumericUpDown vlanIdValue;
        private System.Windows.Forms.Label lblVlanPriority;
        private System.Windows.Forms.Label lblVlanID;
        private System.Windows.Forms.Label lblVlanEnabled;
        private System.Windows.Forms.ComboBox vlanEnabled;
        private System.Windows.Forms.Label lblBondedMode;
        protected internal System.Windows.Forms.Label lblProfile;
        public System.Windows.Forms.Panel panel1;
        public System.Windows.Forms.CheckedListBox xAdslAutoCheckListBox;
        public System.Windows.Forms.Label lblAdslProfile;
        public System.Windows.Forms.CheckedListBox profileList;
        internal System.Windows.Forms.ComboBox cb_BondedMode;
        private System.Windows.Forms.Panel panel2;
    }
}
