namespace STEP
{
    partial class Form1
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.TabPage = new System.Windows.Forms.TabControl();
            this.Page_Connect = new System.Windows.Forms.TabPage();
            this.Page_UserSet = new System.Windows.Forms.TabPage();
            this.Page_ParaSet = new System.Windows.Forms.TabPage();
            this.Page_MultiCon = new System.Windows.Forms.TabPage();
            this.pictureBox16 = new System.Windows.Forms.PictureBox();
            this.label73 = new System.Windows.Forms.Label();
            this.Connect_panel = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.SerialportNO = new System.Windows.Forms.ComboBox();
            this.CommRefresh = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.ComBaudRate = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.DeviceID = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.DeviceAddr = new System.Windows.Forms.TextBox();
            this.SearchDevice = new System.Windows.Forms.Button();
            this.StopSearch = new System.Windows.Forms.Button();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.ConnectButton = new System.Windows.Forms.Button();
            this.DisConnectButton = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label18 = new System.Windows.Forms.Label();
            this.LOGOBox = new System.Windows.Forms.PictureBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBox30 = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label19 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.textBox4 = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.textBox5 = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.textBox6 = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.textBox7 = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.textBox8 = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.textBox9 = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.textBox10 = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.textBox11 = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label30 = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.label31 = new System.Windows.Forms.Label();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.label32 = new System.Windows.Forms.Label();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.label33 = new System.Windows.Forms.Label();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.label34 = new System.Windows.Forms.Label();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.label35 = new System.Windows.Forms.Label();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.label36 = new System.Windows.Forms.Label();
            this.pictureBox8 = new System.Windows.Forms.PictureBox();
            this.label37 = new System.Windows.Forms.Label();
            this.pictureBox9 = new System.Windows.Forms.PictureBox();
            this.label38 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label39 = new System.Windows.Forms.Label();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.label40 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label41 = new System.Windows.Forms.Label();
            this.textBox12 = new System.Windows.Forms.TextBox();
            this.label42 = new System.Windows.Forms.Label();
            this.textBox13 = new System.Windows.Forms.TextBox();
            this.label43 = new System.Windows.Forms.Label();
            this.comboBox3 = new System.Windows.Forms.ComboBox();
            this.label44 = new System.Windows.Forms.Label();
            this.comboBox4 = new System.Windows.Forms.ComboBox();
            this.label45 = new System.Windows.Forms.Label();
            this.comboBox5 = new System.Windows.Forms.ComboBox();
            this.label46 = new System.Windows.Forms.Label();
            this.comboBox6 = new System.Windows.Forms.ComboBox();
            this.label47 = new System.Windows.Forms.Label();
            this.comboBox7 = new System.Windows.Forms.ComboBox();
            this.label48 = new System.Windows.Forms.Label();
            this.comboBox8 = new System.Windows.Forms.ComboBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.dataGridSetting = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PrarNote = new System.Windows.Forms.TextBox();
            this.button17 = new System.Windows.Forms.Button();
            this.button18 = new System.Windows.Forms.Button();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.MCdataView = new STEP.MCDataGridView();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Column9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.button14 = new System.Windows.Forms.Button();
            this.buttonCheck = new System.Windows.Forms.Button();
            this.button31 = new System.Windows.Forms.Button();
            this.button30 = new System.Windows.Forms.Button();
            this.button7 = new System.Windows.Forms.Button();
            this.button8 = new System.Windows.Forms.Button();
            this.label49 = new System.Windows.Forms.Label();
            this.textBox14 = new System.Windows.Forms.TextBox();
            this.label50 = new System.Windows.Forms.Label();
            this.textBox15 = new System.Windows.Forms.TextBox();
            this.pictureBox15 = new System.Windows.Forms.PictureBox();
            this.label51 = new System.Windows.Forms.Label();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pastToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertCopyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.timerserch = new System.Windows.Forms.Timer(this.components);
            this.TabPage.SuspendLayout();
            this.Page_Connect.SuspendLayout();
            this.Page_UserSet.SuspendLayout();
            this.Page_ParaSet.SuspendLayout();
            this.Page_MultiCon.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox16)).BeginInit();
            this.Connect_panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LOGOBox)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridSetting)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MCdataView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox15)).BeginInit();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // TabPage
            // 
            this.TabPage.Controls.Add(this.Page_Connect);
            this.TabPage.Controls.Add(this.Page_UserSet);
            this.TabPage.Controls.Add(this.Page_ParaSet);
            this.TabPage.Controls.Add(this.Page_MultiCon);
            this.TabPage.Location = new System.Drawing.Point(12, 12);
            this.TabPage.Name = "TabPage";
            this.TabPage.Size = new System.Drawing.Size(856, 548);
            this.TabPage.TabIndex = 0;
            this.TabPage.SelectedIndexChanged += new System.EventHandler(this.TabPage_SelectedIndexChanged);
            // 
            // Page_Connect
            // 
            this.Page_Connect.Controls.Add(this.Connect_panel);
            this.Page_Connect.Controls.Add(this.ConnectButton);
            this.Page_Connect.Controls.Add(this.DisConnectButton);
            this.Page_Connect.Controls.Add(this.progressBar1);
            this.Page_Connect.Controls.Add(this.label18);
            this.Page_Connect.Controls.Add(this.LOGOBox);
            this.Page_Connect.Location = new System.Drawing.Point(4, 22);
            this.Page_Connect.Name = "Page_Connect";
            this.Page_Connect.Size = new System.Drawing.Size(848, 522);
            this.Page_Connect.TabIndex = 0;
            this.Page_Connect.Text = "连接设置";
            this.Page_Connect.Padding = new System.Windows.Forms.Padding(3);
            this.Page_Connect.UseVisualStyleBackColor = true;
            // 
            // Page_UserSet
            // 
            this.Page_UserSet.Controls.Add(this.label5);
            this.Page_UserSet.Controls.Add(this.textBox30);
            this.Page_UserSet.Controls.Add(this.groupBox1);
            this.Page_UserSet.Controls.Add(this.groupBox2);
            this.Page_UserSet.Controls.Add(this.groupBox3);
            this.Page_UserSet.Controls.Add(this.groupBox4);
            this.Page_UserSet.Location = new System.Drawing.Point(4, 22);
            this.Page_UserSet.Name = "Page_UserSet";
            this.Page_UserSet.Size = new System.Drawing.Size(848, 522);
            this.Page_UserSet.TabIndex = 1;
            this.Page_UserSet.Text = "用户设定";
            this.Page_UserSet.Padding = new System.Windows.Forms.Padding(3);
            this.Page_UserSet.UseVisualStyleBackColor = true;
            // 
            // Page_ParaSet
            // 
            this.Page_ParaSet.Controls.Add(this.listBox1);
            this.Page_ParaSet.Controls.Add(this.dataGridSetting);
            this.Page_ParaSet.Controls.Add(this.PrarNote);
            this.Page_ParaSet.Controls.Add(this.button17);
            this.Page_ParaSet.Controls.Add(this.button18);
            this.Page_ParaSet.Controls.Add(this.flowLayoutPanel1);
            this.Page_ParaSet.Location = new System.Drawing.Point(4, 22);
            this.Page_ParaSet.Name = "Page_ParaSet";
            this.Page_ParaSet.Size = new System.Drawing.Size(848, 522);
            this.Page_ParaSet.TabIndex = 2;
            this.Page_ParaSet.Text = "参数设定";
            this.Page_ParaSet.Padding = new System.Windows.Forms.Padding(3);
            this.Page_ParaSet.UseVisualStyleBackColor = true;
            // 
            // Page_MultiCon
            // 
            this.Page_MultiCon.Controls.Add(this.MCdataView);
            this.Page_MultiCon.Controls.Add(this.button14);
            this.Page_MultiCon.Controls.Add(this.buttonCheck);
            this.Page_MultiCon.Controls.Add(this.button31);
            this.Page_MultiCon.Controls.Add(this.button30);
            this.Page_MultiCon.Controls.Add(this.button7);
            this.Page_MultiCon.Controls.Add(this.button8);
            this.Page_MultiCon.Controls.Add(this.label49);
            this.Page_MultiCon.Controls.Add(this.textBox14);
            this.Page_MultiCon.Controls.Add(this.label50);
            this.Page_MultiCon.Controls.Add(this.textBox15);
            this.Page_MultiCon.Controls.Add(this.pictureBox15);
            this.Page_MultiCon.Controls.Add(this.label51);
            this.Page_MultiCon.Location = new System.Drawing.Point(4, 22);
            this.Page_MultiCon.Name = "Page_MultiCon";
            this.Page_MultiCon.Size = new System.Drawing.Size(848, 522);
            this.Page_MultiCon.TabIndex = 3;
            this.Page_MultiCon.Text = "多段控制";
            this.Page_MultiCon.Padding = new System.Windows.Forms.Padding(3);
            this.Page_MultiCon.UseVisualStyleBackColor = true;
            // 
            // pictureBox16
            // 
            this.pictureBox16.Location = new System.Drawing.Point(16, 568);
            this.pictureBox16.Name = "pictureBox16";
            this.pictureBox16.Size = new System.Drawing.Size(16, 16);
            this.pictureBox16.TabIndex = 1;
            this.pictureBox16.TabStop = false;
            // 
            // label73
            // 
            this.label73.AutoSize = true;
            this.label73.Location = new System.Drawing.Point(38, 570);
            this.label73.Name = "label73";
            this.label73.TabIndex = 2;
            this.label73.Text = "设备未连接";
            // 
            // Connect_panel
            // 
            this.Connect_panel.Controls.Add(this.label1);
            this.Connect_panel.Controls.Add(this.SerialportNO);
            this.Connect_panel.Controls.Add(this.CommRefresh);
            this.Connect_panel.Controls.Add(this.label2);
            this.Connect_panel.Controls.Add(this.ComBaudRate);
            this.Connect_panel.Controls.Add(this.label3);
            this.Connect_panel.Controls.Add(this.DeviceID);
            this.Connect_panel.Controls.Add(this.label4);
            this.Connect_panel.Controls.Add(this.DeviceAddr);
            this.Connect_panel.Controls.Add(this.SearchDevice);
            this.Connect_panel.Controls.Add(this.StopSearch);
            this.Connect_panel.Controls.Add(this.checkBox1);
            this.Connect_panel.Controls.Add(this.checkBox2);
            this.Connect_panel.Location = new System.Drawing.Point(20, 20);
            this.Connect_panel.Name = "Connect_panel";
            this.Connect_panel.Size = new System.Drawing.Size(400, 290);
            this.Connect_panel.TabIndex = 0;
            this.Connect_panel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 20);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "串口";
            // 
            // SerialportNO
            // 
            this.SerialportNO.Location = new System.Drawing.Point(110, 16);
            this.SerialportNO.Name = "SerialportNO";
            this.SerialportNO.Size = new System.Drawing.Size(160, 20);
            this.SerialportNO.TabIndex = 1;
            this.SerialportNO.FormattingEnabled = true;
            // 
            // CommRefresh
            // 
            this.CommRefresh.Location = new System.Drawing.Point(285, 14);
            this.CommRefresh.Name = "CommRefresh";
            this.CommRefresh.Size = new System.Drawing.Size(80, 25);
            this.CommRefresh.TabIndex = 2;
            this.CommRefresh.Text = "刷新";
            this.CommRefresh.UseVisualStyleBackColor = true;
            this.CommRefresh.Click += new System.EventHandler(this.CommRefresh_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 58);
            this.label2.Name = "label2";
            this.label2.TabIndex = 3;
            this.label2.Text = "波特率";
            // 
            // ComBaudRate
            // 
            this.ComBaudRate.Items.AddRange(new object[] {
            "4800",
            "9600",
            "14400",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.ComBaudRate.Location = new System.Drawing.Point(110, 54);
            this.ComBaudRate.Name = "ComBaudRate";
            this.ComBaudRate.Size = new System.Drawing.Size(160, 20);
            this.ComBaudRate.TabIndex = 4;
            this.ComBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComBaudRate.FormattingEnabled = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 96);
            this.label3.Name = "label3";
            this.label3.TabIndex = 5;
            this.label3.Text = "设备型号";
            // 
            // DeviceID
            // 
            this.DeviceID.Location = new System.Drawing.Point(110, 92);
            this.DeviceID.Name = "DeviceID";
            this.DeviceID.Size = new System.Drawing.Size(160, 20);
            this.DeviceID.TabIndex = 6;
            this.DeviceID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DeviceID.FormattingEnabled = true;
            this.DeviceID.SelectedIndexChanged += new System.EventHandler(this.DeviceID_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(15, 134);
            this.label4.Name = "label4";
            this.label4.TabIndex = 7;
            this.label4.Text = "站号";
            // 
            // DeviceAddr
            // 
            this.DeviceAddr.Location = new System.Drawing.Point(110, 130);
            this.DeviceAddr.Name = "DeviceAddr";
            this.DeviceAddr.Size = new System.Drawing.Size(160, 21);
            this.DeviceAddr.TabIndex = 8;
            // 
            // SearchDevice
            // 
            this.SearchDevice.Location = new System.Drawing.Point(110, 170);
            this.SearchDevice.Name = "SearchDevice";
            this.SearchDevice.Size = new System.Drawing.Size(80, 25);
            this.SearchDevice.TabIndex = 9;
            this.SearchDevice.Text = "搜索设备";
            this.SearchDevice.UseVisualStyleBackColor = true;
            this.SearchDevice.Click += new System.EventHandler(this.SearchDevice_Click);
            // 
            // StopSearch
            // 
            this.StopSearch.Location = new System.Drawing.Point(200, 170);
            this.StopSearch.Name = "StopSearch";
            this.StopSearch.Size = new System.Drawing.Size(80, 25);
            this.StopSearch.TabIndex = 10;
            this.StopSearch.Text = "停止搜索";
            this.StopSearch.UseVisualStyleBackColor = true;
            this.StopSearch.Click += new System.EventHandler(this.StopSearch_Click);
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(110, 210);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.TabIndex = 11;
            this.checkBox1.Text = "搜索时自动识别型号";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Location = new System.Drawing.Point(110, 240);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.TabIndex = 12;
            this.checkBox2.Text = "使用站号255";
            this.checkBox2.UseVisualStyleBackColor = true;
            // 
            // ConnectButton
            // 
            this.ConnectButton.Location = new System.Drawing.Point(20, 330);
            this.ConnectButton.Name = "ConnectButton";
            this.ConnectButton.Size = new System.Drawing.Size(100, 30);
            this.ConnectButton.TabIndex = 1;
            this.ConnectButton.Text = "连接";
            this.ConnectButton.UseVisualStyleBackColor = true;
            this.ConnectButton.Click += new System.EventHandler(this.ConnectButton_Click);
            // 
            // DisConnectButton
            // 
            this.DisConnectButton.Location = new System.Drawing.Point(140, 330);
            this.DisConnectButton.Name = "DisConnectButton";
            this.DisConnectButton.Size = new System.Drawing.Size(100, 30);
            this.DisConnectButton.TabIndex = 2;
            this.DisConnectButton.Text = "断开";
            this.DisConnectButton.UseVisualStyleBackColor = true;
            this.DisConnectButton.Click += new System.EventHandler(this.DisConnectButton_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(20, 380);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(400, 20);
            this.progressBar1.TabIndex = 3;
            this.progressBar1.Maximum = 255;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(20, 410);
            this.label18.Name = "label18";
            this.label18.TabIndex = 4;
            this.label18.Text = "正在搜索设备…";
            this.label18.Visible = false;
            // 
            // LOGOBox
            // 
            this.LOGOBox.Location = new System.Drawing.Point(460, 20);
            this.LOGOBox.Name = "LOGOBox";
            this.LOGOBox.Size = new System.Drawing.Size(360, 290);
            this.LOGOBox.TabIndex = 5;
            this.LOGOBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.LOGOBox.TabStop = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(20, 18);
            this.label5.Name = "label5";
            this.label5.TabIndex = 0;
            this.label5.Text = "设备型号";
            // 
            // textBox30
            // 
            this.textBox30.Location = new System.Drawing.Point(110, 14);
            this.textBox30.Name = "textBox30";
            this.textBox30.Size = new System.Drawing.Size(160, 21);
            this.textBox30.TabIndex = 1;
            this.textBox30.ReadOnly = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label19);
            this.groupBox1.Controls.Add(this.textBox1);
            this.groupBox1.Controls.Add(this.label20);
            this.groupBox1.Controls.Add(this.textBox2);
            this.groupBox1.Controls.Add(this.label21);
            this.groupBox1.Controls.Add(this.textBox3);
            this.groupBox1.Controls.Add(this.label22);
            this.groupBox1.Controls.Add(this.textBox4);
            this.groupBox1.Controls.Add(this.label23);
            this.groupBox1.Controls.Add(this.textBox5);
            this.groupBox1.Controls.Add(this.label24);
            this.groupBox1.Controls.Add(this.textBox6);
            this.groupBox1.Controls.Add(this.label25);
            this.groupBox1.Controls.Add(this.textBox7);
            this.groupBox1.Controls.Add(this.label26);
            this.groupBox1.Controls.Add(this.textBox8);
            this.groupBox1.Controls.Add(this.label27);
            this.groupBox1.Controls.Add(this.textBox9);
            this.groupBox1.Controls.Add(this.label28);
            this.groupBox1.Controls.Add(this.textBox10);
            this.groupBox1.Controls.Add(this.label29);
            this.groupBox1.Controls.Add(this.textBox11);
            this.groupBox1.Location = new System.Drawing.Point(20, 46);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(270, 360);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.Text = "运行监视";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(10, 26);
            this.label19.Name = "label19";
            this.label19.TabIndex = 0;
            this.label19.Text = "运行状态";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(110, 22);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(150, 21);
            this.textBox1.TabIndex = 1;
            this.textBox1.ReadOnly = true;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(10, 56);
            this.label20.Name = "label20";
            this.label20.TabIndex = 2;
            this.label20.Text = "报警信息";
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(110, 52);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(150, 21);
            this.textBox2.TabIndex = 3;
            this.textBox2.ReadOnly = true;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(10, 86);
            this.label21.Name = "label21";
            this.label21.TabIndex = 4;
            this.label21.Text = "母线电压(V)";
            // 
            // textBox3
            // 
            this.textBox3.Location = new System.Drawing.Point(110, 82);
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new System.Drawing.Size(150, 21);
            this.textBox3.TabIndex = 5;
            this.textBox3.ReadOnly = true;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(10, 116);
            this.label22.Name = "label22";
            this.label22.TabIndex = 6;
            this.label22.Text = "电机电流(A)";
            // 
            // textBox4
            // 
            this.textBox4.Location = new System.Drawing.Point(110, 112);
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new System.Drawing.Size(150, 21);
            this.textBox4.TabIndex = 7;
            this.textBox4.ReadOnly = true;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(10, 146);
            this.label23.Name = "label23";
            this.label23.TabIndex = 8;
            this.label23.Text = "驱动器温度(℃)";
            // 
            // textBox5
            // 
            this.textBox5.Location = new System.Drawing.Point(110, 142);
            this.textBox5.Name = "textBox5";
            this.textBox5.Size = new System.Drawing.Size(150, 21);
            this.textBox5.TabIndex = 9;
            this.textBox5.ReadOnly = true;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(10, 176);
            this.label24.Name = "label24";
            this.label24.TabIndex = 10;
            this.label24.Text = "脉冲频率(kHz)";
            // 
            // textBox6
            // 
            this.textBox6.Location = new System.Drawing.Point(110, 172);
            this.textBox6.Name = "textBox6";
            this.textBox6.Size = new System.Drawing.Size(150, 21);
            this.textBox6.TabIndex = 11;
            this.textBox6.ReadOnly = true;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(10, 206);
            this.label25.Name = "label25";
            this.label25.TabIndex = 12;
            this.label25.Text = "当前位置";
            // 
            // textBox7
            // 
            this.textBox7.Location = new System.Drawing.Point(110, 202);
            this.textBox7.Name = "textBox7";
            this.textBox7.Size = new System.Drawing.Size(150, 21);
            this.textBox7.TabIndex = 13;
            this.textBox7.ReadOnly = true;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(10, 236);
            this.label26.Name = "label26";
            this.label26.TabIndex = 14;
            this.label26.Text = "当前速度(rpm)";
            // 
            // textBox8
            // 
            this.textBox8.Location = new System.Drawing.Point(110, 232);
            this.textBox8.Name = "textBox8";
            this.textBox8.Size = new System.Drawing.Size(150, 21);
            this.textBox8.TabIndex = 15;
            this.textBox8.ReadOnly = true;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(10, 266);
            this.label27.Name = "label27";
            this.label27.TabIndex = 16;
            this.label27.Text = "目标位置";
            // 
            // textBox9
            // 
            this.textBox9.Location = new System.Drawing.Point(110, 262);
            this.textBox9.Name = "textBox9";
            this.textBox9.Size = new System.Drawing.Size(150, 21);
            this.textBox9.TabIndex = 17;
            this.textBox9.ReadOnly = true;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(10, 296);
            this.label28.Name = "label28";
            this.label28.TabIndex = 18;
            this.label28.Text = "编码器位置";
            // 
            // textBox10
            // 
            this.textBox10.Location = new System.Drawing.Point(110, 292);
            this.textBox10.Name = "textBox10";
            this.textBox10.Size = new System.Drawing.Size(150, 21);
            this.textBox10.TabIndex = 19;
            this.textBox10.ReadOnly = true;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(10, 326);
            this.label29.Name = "label29";
            this.label29.TabIndex = 20;
            this.label29.Text = "累计脉冲数";
            // 
            // textBox11
            // 
            this.textBox11.Location = new System.Drawing.Point(110, 322);
            this.textBox11.Name = "textBox11";
            this.textBox11.Size = new System.Drawing.Size(150, 21);
            this.textBox11.TabIndex = 21;
            this.textBox11.ReadOnly = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.pictureBox1);
            this.groupBox2.Controls.Add(this.label30);
            this.groupBox2.Controls.Add(this.pictureBox2);
            this.groupBox2.Controls.Add(this.label31);
            this.groupBox2.Controls.Add(this.pictureBox3);
            this.groupBox2.Controls.Add(this.label32);
            this.groupBox2.Controls.Add(this.pictureBox4);
            this.groupBox2.Controls.Add(this.label33);
            this.groupBox2.Controls.Add(this.pictureBox5);
            this.groupBox2.Controls.Add(this.label34);
            this.groupBox2.Controls.Add(this.pictureBox6);
            this.groupBox2.Controls.Add(this.label35);
            this.groupBox2.Controls.Add(this.pictureBox7);
            this.groupBox2.Controls.Add(this.label36);
            this.groupBox2.Controls.Add(this.pictureBox8);
            this.groupBox2.Controls.Add(this.label37);
            this.groupBox2.Controls.Add(this.pictureBox9);
            this.groupBox2.Controls.Add(this.label38);
            this.groupBox2.Location = new System.Drawing.Point(300, 46);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(150, 360);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.Text = "状态指示";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(15, 24);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox1.TabStop = false;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(40, 26);
            this.label30.Name = "label30";
            this.label30.TabIndex = 1;
            this.label30.Text = "到位";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Location = new System.Drawing.Point(15, 54);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(16, 16);
            this.pictureBox2.TabIndex = 2;
            this.pictureBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox2.TabStop = false;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(40, 56);
            this.label31.Name = "label31";
            this.label31.TabIndex = 3;
            this.label31.Text = "使能状态";
            // 
            // pictureBox3
            // 
            this.pictureBox3.Location = new System.Drawing.Point(15, 84);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(16, 16);
            this.pictureBox3.TabIndex = 4;
            this.pictureBox3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox3.TabStop = false;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(40, 86);
            this.label32.Name = "label32";
            this.label32.TabIndex = 5;
            this.label32.Text = "回零完成";
            // 
            // pictureBox4
            // 
            this.pictureBox4.Location = new System.Drawing.Point(15, 114);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(16, 16);
            this.pictureBox4.TabIndex = 6;
            this.pictureBox4.Tag = "0";
            this.pictureBox4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox4.TabStop = false;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(40, 116);
            this.label33.Name = "label33";
            this.label33.TabIndex = 7;
            this.label33.Text = "输入X1";
            // 
            // pictureBox5
            // 
            this.pictureBox5.Location = new System.Drawing.Point(15, 144);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(16, 16);
            this.pictureBox5.TabIndex = 8;
            this.pictureBox5.Tag = "1";
            this.pictureBox5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox5.TabStop = false;
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(40, 146);
            this.label34.Name = "label34";
            this.label34.TabIndex = 9;
            this.label34.Text = "输入X2";
            // 
            // pictureBox6
            // 
            this.pictureBox6.Location = new System.Drawing.Point(15, 174);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(16, 16);
            this.pictureBox6.TabIndex = 10;
            this.pictureBox6.Tag = "2";
            this.pictureBox6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox6.TabStop = false;
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(40, 176);
            this.label35.Name = "label35";
            this.label35.TabIndex = 11;
            this.label35.Text = "输入X3";
            // 
            // pictureBox7
            // 
            this.pictureBox7.Location = new System.Drawing.Point(15, 204);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new System.Drawing.Size(16, 16);
            this.pictureBox7.TabIndex = 12;
            this.pictureBox7.Tag = "3";
            this.pictureBox7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox7.TabStop = false;
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(40, 206);
            this.label36.Name = "label36";
            this.label36.TabIndex = 13;
            this.label36.Text = "输入X4";
            // 
            // pictureBox8
            // 
            this.pictureBox8.Location = new System.Drawing.Point(15, 234);
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.Size = new System.Drawing.Size(16, 16);
            this.pictureBox8.TabIndex = 14;
            this.pictureBox8.Tag = "0";
            this.pictureBox8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox8.TabStop = false;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(40, 236);
            this.label37.Name = "label37";
            this.label37.TabIndex = 15;
            this.label37.Text = "输出Y1";
            // 
            // pictureBox9
            // 
            this.pictureBox9.Location = new System.Drawing.Point(15, 264);
            this.pictureBox9.Name = "pictureBox9";
            this.pictureBox9.Size = new System.Drawing.Size(16, 16);
            this.pictureBox9.TabIndex = 16;
            this.pictureBox9.Tag = "1";
            this.pictureBox9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox9.TabStop = false;
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(40, 266);
            this.label38.Name = "label38";
            this.label38.TabIndex = 17;
            this.label38.Text = "输出Y2";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label39);
            this.groupBox3.Controls.Add(this.comboBox2);
            this.groupBox3.Controls.Add(this.label40);
            this.groupBox3.Controls.Add(this.comboBox1);
            this.groupBox3.Controls.Add(this.label41);
            this.groupBox3.Controls.Add(this.textBox12);
            this.groupBox3.Controls.Add(this.label42);
            this.groupBox3.Controls.Add(this.textBox13);
            this.groupBox3.Controls.Add(this.label43);
            this.groupBox3.Controls.Add(this.comboBox3);
            this.groupBox3.Controls.Add(this.label44);
            this.groupBox3.Controls.Add(this.comboBox4);
            this.groupBox3.Controls.Add(this.label45);
            this.groupBox3.Controls.Add(this.comboBox5);
            this.groupBox3.Controls.Add(this.label46);
            this.groupBox3.Controls.Add(this.comboBox6);
            this.groupBox3.Controls.Add(this.label47);
            this.groupBox3.Controls.Add(this.comboBox7);
            this.groupBox3.Controls.Add(this.label48);
            this.groupBox3.Controls.Add(this.comboBox8);
            this.groupBox3.Location = new System.Drawing.Point(460, 46);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(370, 330);
            this.groupBox3.TabIndex = 4;
            this.groupBox3.Text = "参数设置";
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(15, 26);
            this.label39.Name = "label39";
            this.label39.TabIndex = 0;
            this.label39.Text = "控制模式";
            // 
            // comboBox2
            // 
            this.comboBox2.Items.AddRange(new object[] {
            "脉冲控制",
            "通讯控制"});
            this.comboBox2.Location = new System.Drawing.Point(130, 22);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(220, 20);
            this.comboBox2.TabIndex = 1;
            this.comboBox2.Tag = "160";
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.SelectedIndexChanged += new System.EventHandler(this.controlmode_SelectedIndexChanged);
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(15, 56);
            this.label40.Name = "label40";
            this.label40.TabIndex = 2;
            this.label40.Text = "脉冲模式";
            // 
            // comboBox1
            // 
            this.comboBox1.Items.AddRange(new object[] {
            "脉冲+方向",
            "双脉冲",
            "正交脉冲"});
            this.comboBox1.Location = new System.Drawing.Point(130, 52);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(220, 20);
            this.comboBox1.TabIndex = 3;
            this.comboBox1.Tag = "161";
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.PluseMode_SelectedIndexChanged);
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(15, 86);
            this.label41.Name = "label41";
            this.label41.TabIndex = 4;
            this.label41.Text = "每转脉冲数";
            // 
            // textBox12
            // 
            this.textBox12.Location = new System.Drawing.Point(130, 82);
            this.textBox12.Name = "textBox12";
            this.textBox12.Size = new System.Drawing.Size(220, 21);
            this.textBox12.TabIndex = 5;
            this.textBox12.Tag = "162";
            this.textBox12.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numinput);
            this.textBox12.Validating += new System.ComponentModel.CancelEventHandler(this.textBox_Validating);
            this.textBox12.Validated += new System.EventHandler(this.textBox_Validated);
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(15, 116);
            this.label42.Name = "label42";
            this.label42.TabIndex = 6;
            this.label42.Text = "运行电流(0.1A)";
            // 
            // textBox13
            // 
            this.textBox13.Location = new System.Drawing.Point(130, 112);
            this.textBox13.Name = "textBox13";
            this.textBox13.Size = new System.Drawing.Size(220, 21);
            this.textBox13.TabIndex = 7;
            this.textBox13.Tag = "163";
            this.textBox13.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numinput);
            this.textBox13.Validating += new System.ComponentModel.CancelEventHandler(this.textBox_Validating);
            this.textBox13.Validated += new System.EventHandler(this.textBox_Validated);
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(15, 146);
            this.label43.Name = "label43";
            this.label43.TabIndex = 8;
            this.label43.Text = "电机方向";
            // 
            // comboBox3
            // 
            this.comboBox3.Items.AddRange(new object[] {
            "正向",
            "反向"});
            this.comboBox3.Location = new System.Drawing.Point(130, 142);
            this.comboBox3.Name = "comboBox3";
            this.comboBox3.Size = new System.Drawing.Size(220, 20);
            this.comboBox3.TabIndex = 9;
            this.comboBox3.Tag = "164";
            this.comboBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox3.FormattingEnabled = true;
            this.comboBox3.SelectedIndexChanged += new System.EventHandler(this.controlmode_SelectedIndexChanged);
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(15, 176);
            this.label44.Name = "label44";
            this.label44.TabIndex = 10;
            this.label44.Text = "回零模式";
            // 
            // comboBox4
            // 
            this.comboBox4.Items.AddRange(new object[] {
            "正向回原点",
            "反向回原点",
            "正向回限位",
            "反向回限位",
            "当前位置为原点"});
            this.comboBox4.Location = new System.Drawing.Point(130, 172);
            this.comboBox4.Name = "comboBox4";
            this.comboBox4.Size = new System.Drawing.Size(220, 20);
            this.comboBox4.TabIndex = 11;
            this.comboBox4.Tag = "180";
            this.comboBox4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox4.FormattingEnabled = true;
            this.comboBox4.SelectedIndexChanged += new System.EventHandler(this.HomeMode_SelectedIndexChanged);
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(15, 206);
            this.label45.Name = "label45";
            this.label45.TabIndex = 12;
            this.label45.Text = "X1功能";
            // 
            // comboBox5
            // 
            this.comboBox5.Items.AddRange(new object[] {
            "无",
            "使能",
            "复位",
            "急停",
            "原点",
            "正限位",
            "负限位"});
            this.comboBox5.Location = new System.Drawing.Point(130, 202);
            this.comboBox5.Name = "comboBox5";
            this.comboBox5.Size = new System.Drawing.Size(220, 20);
            this.comboBox5.TabIndex = 13;
            this.comboBox5.Tag = "200";
            this.comboBox5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox5.FormattingEnabled = true;
            this.comboBox5.SelectedIndexChanged += new System.EventHandler(this.input_SelectedIndexChanged);
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(15, 236);
            this.label46.Name = "label46";
            this.label46.TabIndex = 14;
            this.label46.Text = "X2功能";
            // 
            // comboBox6
            // 
            this.comboBox6.Items.AddRange(new object[] {
            "无",
            "使能",
            "复位",
            "急停",
            "原点",
            "正限位",
            "负限位"});
            this.comboBox6.Location = new System.Drawing.Point(130, 232);
            this.comboBox6.Name = "comboBox6";
            this.comboBox6.Size = new System.Drawing.Size(220, 20);
            this.comboBox6.TabIndex = 15;
            this.comboBox6.Tag = "201";
            this.comboBox6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox6.FormattingEnabled = true;
            this.comboBox6.SelectedIndexChanged += new System.EventHandler(this.input_SelectedIndexChanged);
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(15, 266);
            this.label47.Name = "label47";
            this.label47.TabIndex = 16;
            this.label47.Text = "Y1功能";
            // 
            // comboBox7
            // 
            this.comboBox7.Items.AddRange(new object[] {
            "报警",
            "到位",
            "运行中",
            "回零完成",
            "使能"});
            this.comboBox7.Location = new System.Drawing.Point(130, 262);
            this.comboBox7.Name = "comboBox7";
            this.comboBox7.Size = new System.Drawing.Size(220, 20);
            this.comboBox7.TabIndex = 17;
            this.comboBox7.Tag = "210";
            this.comboBox7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox7.FormattingEnabled = true;
            this.comboBox7.SelectedIndexChanged += new System.EventHandler(this.output_SelectedIndexChanged);
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(15, 296);
            this.label48.Name = "label48";
            this.label48.TabIndex = 18;
            this.label48.Text = "Y2功能";
            // 
            // comboBox8
            // 
            this.comboBox8.Items.AddRange(new object[] {
            "报警",
            "到位",
            "运行中",
            "回零完成",
            "使能"});
            this.comboBox8.Location = new System.Drawing.Point(130, 292);
            this.comboBox8.Name = "comboBox8";
            this.comboBox8.Size = new System.Drawing.Size(220, 20);
            this.comboBox8.TabIndex = 19;
            this.comboBox8.Tag = "211";
            this.comboBox8.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox8.FormattingEnabled = true;
            this.comboBox8.SelectedIndexChanged += new System.EventHandler(this.output_SelectedIndexChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.button1);
            this.groupBox4.Controls.Add(this.button2);
            this.groupBox4.Controls.Add(this.button3);
            this.groupBox4.Controls.Add(this.button4);
            this.groupBox4.Controls.Add(this.button5);
            this.groupBox4.Controls.Add(this.button6);
            this.groupBox4.Location = new System.Drawing.Point(20, 416);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(810, 90);
            this.groupBox4.TabIndex = 5;
            this.groupBox4.Text = "手动控制";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(20, 35);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(100, 30);
            this.button1.TabIndex = 0;
            this.button1.Tag = "290";
            this.button1.Text = "使能";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Port_button_MouseDown);
            this.button1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Port_button_MouseUp);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(150, 35);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(100, 30);
            this.button2.TabIndex = 1;
            this.button2.Tag = "291";
            this.button2.Text = "复位";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Port_button_MouseDown);
            this.button2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Port_button_MouseUp);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(280, 35);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(100, 30);
            this.button3.TabIndex = 2;
            this.button3.Tag = "1";
            this.button3.Text = "停止";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.ACT_Click);
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(410, 35);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(100, 30);
            this.button4.TabIndex = 3;
            this.button4.Tag = "3";
            this.button4.Text = "回原点";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.ACT_Click);
            // 
            // button5
            // 
            this.button5.Location = new System.Drawing.Point(540, 35);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(100, 30);
            this.button5.TabIndex = 4;
            this.button5.Tag = "4";
            this.button5.Text = "正向点动";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.JOG_MouseDown);
            // 
            // button6
            // 
            this.button6.Location = new System.Drawing.Point(670, 35);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(100, 30);
            this.button6.TabIndex = 5;
            this.button6.Tag = "5";
            this.button6.Text = "反向点动";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.JOG_MouseDown);
            // 
            // listBox1
            // 
            this.listBox1.Items.AddRange(new object[] {
            "P1 基本参数",
            "P2 运动参数",
            "P3 闭环参数",
            "P4 回零参数",
            "P5 端口参数",
            "P6 通讯参数",
            "P7 模拟量参数"});
            this.listBox1.Location = new System.Drawing.Point(10, 10);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(150, 400);
            this.listBox1.TabIndex = 0;
            this.listBox1.FormattingEnabled = true;
            this.listBox1.ItemHeight = 12;
            this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
            // 
            // dataGridSetting
            // 
            this.dataGridSetting.AllowUserToAddRows = false;
            this.dataGridSetting.AllowUserToDeleteRows = false;
            this.dataGridSetting.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridSetting.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5,
            this.Column6});
            this.dataGridSetting.Location = new System.Drawing.Point(170, 10);
            this.dataGridSetting.Name = "dataGridSetting";
            this.dataGridSetting.Size = new System.Drawing.Size(660, 330);
            this.dataGridSetting.TabIndex = 1;
            this.dataGridSetting.RowHeadersVisible = false;
            this.dataGridSetting.RowTemplate.Height = 23;
            this.dataGridSetting.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridSetting_CellEnter);
            this.dataGridSetting.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridSetting_CellValidated);
            this.dataGridSetting.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridSetting_EditingControlShowing);
            // 
            // Column1
            // 
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column1.Name = "Column1";
            this.Column1.HeaderText = "地址";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 60;
            // 
            // Column2
            // 
            this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column2.Name = "Column2";
            this.Column2.HeaderText = "参数名称";
            this.Column2.ReadOnly = true;
            this.Column2.Width = 120;
            // 
            // Column3
            // 
            this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column3.Name = "Column3";
            this.Column3.HeaderText = "范围";
            this.Column3.ReadOnly = true;
            this.Column3.Width = 150;
            // 
            // Column4
            // 
            this.Column4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column4.Name = "Column4";
            this.Column4.HeaderText = "当前值";
            this.Column4.ReadOnly = true;
            this.Column4.Width = 90;
            // 
            // Column5
            // 
            this.Column5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column5.Name = "Column5";
            this.Column5.HeaderText = "设定值";
            this.Column5.Width = 90;
            // 
            // Column6
            // 
            this.Column6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column6.Name = "Column6";
            this.Column6.HeaderText = "说明";
            this.Column6.ReadOnly = true;
            this.Column6.Width = 200;
            // 
            // PrarNote
            // 
            this.PrarNote.Location = new System.Drawing.Point(170, 350);
            this.PrarNote.Name = "PrarNote";
            this.PrarNote.Size = new System.Drawing.Size(660, 60);
            this.PrarNote.TabIndex = 2;
            this.PrarNote.Multiline = true;
            this.PrarNote.ReadOnly = true;
            // 
            // button17
            // 
            this.button17.Location = new System.Drawing.Point(170, 425);
            this.button17.Name = "button17";
            this.button17.Size = new System.Drawing.Size(100, 30);
            this.button17.TabIndex = 3;
            this.button17.Text = "读取参数";
            this.button17.UseVisualStyleBackColor = true;
            this.button17.Click += new System.EventHandler(this.button17_Click);
            // 
            // button18
            // 
            this.button18.Location = new System.Drawing.Point(290, 425);
            this.button18.Name = "button18";
            this.button18.Size = new System.Drawing.Size(100, 30);
            this.button18.TabIndex = 4;
            this.button18.Text = "下载参数";
            this.button18.UseVisualStyleBackColor = true;
            this.button18.Click += new System.EventHandler(this.button18_Click);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Location = new System.Drawing.Point(630, 425);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(200, 60);
            this.flowLayoutPanel1.TabIndex = 5;
            this.flowLayoutPanel1.Visible = false;
            // 
            // MCdataView
            // 
            this.MCdataView.AllowUserToAddRows = false;
            this.MCdataView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.MCdataView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column7,
            this.Column8,
            this.Column9,
            this.Column10,
            this.Column11,
            this.Column12});
            this.MCdataView.Location = new System.Drawing.Point(10, 10);
            this.MCdataView.Name = "MCdataView";
            this.MCdataView.Size = new System.Drawing.Size(830, 400);
            this.MCdataView.TabIndex = 0;
            this.MCdataView.RowHeadersWidth = 60;
            this.MCdataView.RowTemplate.Height = 23;
            this.MCdataView.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.MCdataView_CellEndEdit);
            this.MCdataView.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.MCdataView_CellMouseUp);
            // 
            // Column7
            // 
            this.Column7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column7.Name = "Column7";
            this.Column7.HeaderText = "段号";
            this.Column7.ReadOnly = true;
            this.Column7.Width = 60;
            // 
            // Column8
            // 
            this.Column8.Items.AddRange(MuiltFunStr);
            this.Column8.Name = "Column8";
            this.Column8.HeaderText = "功能";
            this.Column8.Width = 140;
            // 
            // Column9
            // 
            this.Column9.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column9.Name = "Column9";
            this.Column9.HeaderText = "参数1";
            this.Column9.Width = 110;
            // 
            // Column10
            // 
            this.Column10.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column10.Name = "Column10";
            this.Column10.HeaderText = "参数2";
            this.Column10.Width = 110;
            // 
            // Column11
            // 
            this.Column11.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column11.Name = "Column11";
            this.Column11.HeaderText = "参数3";
            this.Column11.Width = 110;
            // 
            // Column12
            // 
            this.Column12.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column12.Name = "Column12";
            this.Column12.HeaderText = "备注";
            this.Column12.Width = 200;
            // 
            // button14
            // 
            this.button14.Location = new System.Drawing.Point(10, 420);
            this.button14.Name = "button14";
            this.button14.Size = new System.Drawing.Size(100, 30);
            this.button14.TabIndex = 1;
            this.button14.Text = "读取多段";
            this.button14.UseVisualStyleBackColor = true;
            this.button14.Click += new System.EventHandler(this.button14_Click);
            // 
            // buttonCheck
            // 
            this.buttonCheck.Location = new System.Drawing.Point(120, 420);
            this.buttonCheck.Name = "buttonCheck";
            this.buttonCheck.Size = new System.Drawing.Size(100, 30);
            this.buttonCheck.TabIndex = 2;
            this.buttonCheck.Text = "写入多段";
            this.buttonCheck.UseVisualStyleBackColor = true;
            this.buttonCheck.Click += new System.EventHandler(this.buttonCheck_Click);
            // 
            // button31
            // 
            this.button31.Location = new System.Drawing.Point(230, 420);
            this.button31.Name = "button31";
            this.button31.Size = new System.Drawing.Size(100, 30);
            this.button31.TabIndex = 3;
            this.button31.Text = "导入";
            this.button31.UseVisualStyleBackColor = true;
            this.button31.Click += new System.EventHandler(this.button31_Click);
            // 
            // button30
            // 
            this.button30.Location = new System.Drawing.Point(340, 420);
            this.button30.Name = "button30";
            this.button30.Size = new System.Drawing.Size(100, 30);
            this.button30.TabIndex = 4;
            this.button30.Text = "导出";
            this.button30.UseVisualStyleBackColor = true;
            this.button30.Click += new System.EventHandler(this.button30_Click);
            // 
            // button7
            // 
            this.button7.Location = new System.Drawing.Point(450, 420);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(100, 30);
            this.button7.TabIndex = 5;
            this.button7.Tag = "10";
            this.button7.Text = "启动多段";
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Click += new System.EventHandler(this.ACT_Click);
            // 
            // button8
            // 
            this.button8.Location = new System.Drawing.Point(560, 420);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(100, 30);
            this.button8.TabIndex = 6;
            this.button8.Tag = "1";
            this.button8.Text = "停止";
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Click += new System.EventHandler(this.ACT_Click);
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(10, 470);
            this.label49.Name = "label49";
            this.label49.TabIndex = 7;
            this.label49.Text = "当前位置";
            // 
            // textBox14
            // 
            this.textBox14.Location = new System.Drawing.Point(80, 466);
            this.textBox14.Name = "textBox14";
            this.textBox14.Size = new System.Drawing.Size(120, 21);
            this.textBox14.TabIndex = 8;
            this.textBox14.ReadOnly = true;
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(220, 470);
            this.label50.Name = "label50";
            this.label50.TabIndex = 9;
            this.label50.Text = "当前段号";
            // 
            // textBox15
            // 
            this.textBox15.Location = new System.Drawing.Point(290, 466);
            this.textBox15.Name = "textBox15";
            this.textBox15.Size = new System.Drawing.Size(80, 21);
            this.textBox15.TabIndex = 10;
            this.textBox15.ReadOnly = true;
            // 
            // pictureBox15
            // 
            this.pictureBox15.Location = new System.Drawing.Point(390, 468);
            this.pictureBox15.Name = "pictureBox15";
            this.pictureBox15.Size = new System.Drawing.Size(16, 16);
            this.pictureBox15.TabIndex = 11;
            this.pictureBox15.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox15.TabStop = false;
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(412, 470);
            this.label51.Name = "label51";
            this.label51.TabIndex = 12;
            this.label51.Text = "运行中";
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem,
            this.pastToolStripMenuItem,
            this.cutToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.insertToolStripMenuItem,
            this.insertCopyToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(137, 136);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.copyToolStripMenuItem.Text = "复制";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copy_Click);
            // 
            // pastToolStripMenuItem
            // 
            this.pastToolStripMenuItem.Name = "pastToolStripMenuItem";
            this.pastToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.pastToolStripMenuItem.Text = "粘贴";
            this.pastToolStripMenuItem.Click += new System.EventHandler(this.past_Click);
            // 
            // cutToolStripMenuItem
            // 
            this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            this.cutToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.cutToolStripMenuItem.Text = "剪切";
            this.cutToolStripMenuItem.Click += new System.EventHandler(this.cut_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.deleteToolStripMenuItem.Text = "删除";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.delete_Click);
            // 
            // insertToolStripMenuItem
            // 
            this.insertToolStripMenuItem.Name = "insertToolStripMenuItem";
            this.insertToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.insertToolStripMenuItem.Text = "插入";
            this.insertToolStripMenuItem.Click += new System.EventHandler(this.insert_Click);
            // 
            // insertCopyToolStripMenuItem
            // 
            this.insertCopyToolStripMenuItem.Name = "insertCopyToolStripMenuItem";
            this.insertCopyToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.insertCopyToolStripMenuItem.Text = "插入复制";
            this.insertCopyToolStripMenuItem.Click += new System.EventHandler(this.insertCopy_Click);
            // 
            // timer
            // 
            this.timer.Interval = 200;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // timerserch
            // 
            this.timerserch.Interval = 10;
            this.timerserch.Tick += new System.EventHandler(this.timerserch_Tick);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(880, 592);
            this.Controls.Add(this.TabPage);
            this.Controls.Add(this.pictureBox16);
            this.Controls.Add(this.label73);
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "步进驱动器调试工具";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.contextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MCdataView)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridSetting)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LOGOBox)).EndInit();
            this.Connect_panel.ResumeLayout(false);
            this.Connect_panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox16)).EndInit();
            this.Page_MultiCon.ResumeLayout(false);
            this.Page_MultiCon.PerformLayout();
            this.Page_ParaSet.ResumeLayout(false);
            this.Page_ParaSet.PerformLayout();
            this.Page_UserSet.ResumeLayout(false);
            this.Page_UserSet.PerformLayout();
            this.Page_Connect.ResumeLayout(false);
            this.Page_Connect.PerformLayout();
            this.TabPage.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TabControl TabPage;
        private System.Windows.Forms.TabPage Page_Connect;
        private System.Windows.Forms.TabPage Page_UserSet;
        private System.Windows.Forms.TabPage Page_ParaSet;
        private System.Windows.Forms.TabPage Page_MultiCon;
        private System.Windows.Forms.PictureBox pictureBox16;
        private System.Windows.Forms.Label label73;
        private System.Windows.Forms.Panel Connect_panel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox SerialportNO;
        private System.Windows.Forms.Button CommRefresh;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox ComBaudRate;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox DeviceID;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox DeviceAddr;
        private System.Windows.Forms.Button SearchDevice;
        private System.Windows.Forms.Button StopSearch;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.Button ConnectButton;
        private System.Windows.Forms.Button DisConnectButton;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.PictureBox LOGOBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBox30;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox textBox4;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox textBox5;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox textBox6;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox textBox7;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox textBox8;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox textBox9;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TextBox textBox10;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.TextBox textBox11;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.PictureBox pictureBox6;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.PictureBox pictureBox7;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.PictureBox pictureBox8;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.PictureBox pictureBox9;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.ComboBox comboBox2;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.TextBox textBox12;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.TextBox textBox13;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.ComboBox comboBox3;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.ComboBox comboBox4;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.ComboBox comboBox5;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.ComboBox comboBox6;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.ComboBox comboBox7;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.ComboBox comboBox8;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.DataGridView dataGridSetting;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.TextBox PrarNote;
        private System.Windows.Forms.Button button17;
        private System.Windows.Forms.Button button18;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private STEP.MCDataGridView MCdataView;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
        private System.Windows.Forms.DataGridViewComboBoxColumn Column8;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column9;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column10;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column11;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column12;
        private System.Windows.Forms.Button button14;
        private System.Windows.Forms.Button buttonCheck;
        private System.Windows.Forms.Button button31;
        private System.Windows.Forms.Button button30;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.TextBox textBox14;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.TextBox textBox15;
        private System.Windows.Forms.PictureBox pictureBox15;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pastToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem insertToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem insertCopyToolStripMenuItem;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.Timer timerserch;
    }
}
