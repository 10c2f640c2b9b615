/*
 * Sets up the main window of a Modbus device tool. It holds a flat table of model-name pairs,
 * Modbus address and value buffers, and the labels for multi-segment steps. The two lookup methods
 * convert between the two halves of each name pair. The connection-status property both stores the
 * link state and switches the connect and disconnect controls and the indicator. The constructor
 * loads an optional logo and icon, checks ports, sets the disconnected state, fills the device
 * list with display names, picks default selections, loads preset data and starts the timer.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Drawing;
using STEP_Modbus_LIB;

namespace STEP
{
    public partial class Form1 : Form
    {
        #region 定义变量和序列化列表
        #region 自定义类型列表变量，序列化列表相关变量

        /// <summary>
        /// Stored as pairs: each even index holds a real model name and the next odd index holds
        /// its display name, giving eight pairs from sixteen entries.
        /// </summary>
        string[] UserDefineName = new string[] { 
            "ID254-E", "DS-CLS9-FRS4",
            "ID243Pro", "DS-OLS7-FRS4",
            "ID286Pro", "DS-OLS8-FRS4",
            "SiM17-243-MD-T18", "DS-OL42-IPD",
            "SiM17-243-MD-T18", "DS-OL42-IRS4",
            "SiM23-255-AI-T18", "DS-OL57-ISC",
            "SiM23-255-MD-T18", "DS-OL57-IPD",
            "SiM23-255-MD-T18", "DS-OL57-IRS4"};



        /// <summary>
        /// Has eight entries, the same count as the name pairs.
        /// </summary>
        ushort[] DeviceCode = new ushort[]
        {
            70,24,23,1111,1111,1115,1116,1116,

        };

        private STEP_Modbus ModbusCom = new STEP_Modbus();//串口列表
        /// <summary>
        /// Created unsignaled, so a WaitOne call blocks until Set is called.
        /// </summary>
        AutoResetEvent exitEvent = new AutoResetEvent(false);//AutoResetEvent类的实例，它表示一个向线程发出边或电平信号的事件。线程通过调用AutoResetEvent对象的WaitOne()方法来等待信号
        List<MBTable> MBList = new List<MBTable>();//Modbus地址列表
        long[] MBValue = new long[1024];//驱动器寄存器的值
        long[] MBDTValue = new long[1024];//下载配置参数寄存器
        List<String[,]> ParaSetList = new List<string[,]>();
        byte addrstart = 1;//指向ParaSetList中存储的当前预定义数据组
        byte addrsearchend = 1;//指向ParaSetList中存储的前
        int MaxReadCount = 8; //定义控制窗口功能 
        int Multimaxcount = 64; //最大支持64段多段设置数量
        UInt16[] MultiControlData = new UInt16[512];//多段数据寄存器

        #endregion

        #region 多段设置序列

        /// <summary>
        /// Twenty labels for multi-segment functions, in a fixed order.
        /// </summary>
        String[] MuiltFunStr = new string[]{
                "绝对位置", "相对位置", "定速运行", "到位等待" ,
                "减速停止", "紧急停止", "设定位置", "返回原点",
                "设置启动速度", "设置停止速度", "设置位置速度", "回原点速度",
                "原点接近速度", "原点偏移量", "设置加速度", "设置减速度",
                "到位脉冲宽度", "延时跳转", "循环跳转", "段落结束"
            };

        UInt16 readcount = 32;
        UInt16 FuncAddr = 0x0143;
        #endregion
        #endregion

        /// <summary>
        /// Scans only odd (display-name) slots and returns the even slot before the match, for
        /// example "DS-OLS7-FRS4" at index 3 gives "ID243Pro" at index 2. The loop never breaks, so
        /// the last match wins, and an unknown name returns an empty string.
        /// </summary>
        string FindRealName(String userdefname)//在自定义类型中查找真实名称
        {
            String realname = "";
            int len = UserDefineName.Length;
            for (int i = 1; i < len; i += 2)
            {
                if (UserDefineName[i] == userdefname)
                {
                    realname = UserDefineName[i - 1];
                }
            }
            return realname;
        }
        /// <summary>
        /// Scans only even (real-name) slots and returns the next slot. "SiM17-243-MD-T18" appears
        /// twice, so it returns "DS-OL42-IRS4", the later pair, because the last match wins.
        /// </summary>
        String FindUserName(string realname)//在自定义类型中查找用户选择名称
        {
            String userdefname = "";
            int len = UserDefineName.Length;
            for (int i = 0; i < len; i += 2)
            {
                if (UserDefineName[i] == realname)
                {
                    userdefname = UserDefineName[i + 1];
                }
            }
            return userdefname;
        }//字符串查找，实际名字转换为页面显示名
        //================================================================
        //公共函数，判断连接状态和断开连接状态时刷新
        bool comstatus;
        /// <summary>
        /// The getter only returns the stored flag, while the setter also updates the controls and
        /// indicator for that state.
        /// </summary>
        bool com_status_Control
        {
            set
            {
                comstatus = value;
                if (comstatus == true)//连接状态
                {
                    Connect_panel.Enabled = false;
                    ConnectButton.Enabled = false;
                    DisConnectButton.Enabled = true;
                    pictureBox16.Image = STEP.Properties.Resources.green;
                    label73.Text = "设备已连接";
                }
                else
                {
                    Connect_panel.Enabled = true;//连接设置面板激活
                    ConnectButton.Enabled = true;
                    DisConnectButton.Enabled = false;
                    pictureBox16.Image = STEP.Properties.Resources.red;
                    label73.Text = "设备未连接";
                }
            }
            get
            {
                return comstatus;
            }
        }

        public Form1()
        {
            InitializeComponent();
            #region Logo
            // Load and display Image
            try
            {
                //construct path for the image which needs to be loaded

                string pathforimage = Application.StartupPath;
                string logoPath = pathforimage + @"/LOGO.png";               
                string iconPath = pathforimage + @"/ICON.ico";

                // Copying into a new Bitmap lets the stream be closed afterwards. If the logo is
                // missing, the exception skips the icon too and is silently ignored.
                FileStream fs = new FileStream(logoPath, FileMode.Open, FileAccess.Read);
                Image img = new Bitmap(Image.FromStream(fs));
                LOGOBox.Image = img;
                fs.Close();
                this.Icon = new Icon(iconPath);
            }
            catch
            {
            }
          
            #endregion
            CheckAvailablePorts(false);//查找可用COM口
            // Assigning false runs the setter, which enables the connection panel and shows the
            // red indicator.
            com_status_Control = false;//串口连接状态控制，为假时，处于未连接状态，串口控件可视，错误消息为不可见状态，为真时，处于已连接状态，串口控件不可视，错误消息为可见状态。

            DeviceID.Items.Clear();
            // Adds only the odd-index display names, so index 0 selects "DS-CLS9-FRS4".
            for (int i = 1; i < UserDefineName.Length; i += 2)
            {
                DeviceID.Items.Add(UserDefineName[i]);
            }//添加设备类型
            DeviceID.SelectedIndex = 0;
            ComBaudRate.SelectedItem = "19200";

            LoadMCData(0);//加载预设动作
            timer.Start();//启动定时器用于刷新联网状态
        }
    }
}
