/*
 * Builds the program's Modbus register table for the selected device model, and downloads changed
 * parameters to the device. SetMTable clears MBList and rebuilds it through AddMTable. Each entry
 * gets a valueindex equal to its position in the list, and the rest of the form uses that index to
 * reach the entry's slots in the shared arrays MBValue and MBDTValue. button18_Click looks up each
 * parameter address listed in ParaSetList in this table and writes only the values that differ. It
 * then refreshes the settings view and reports the outcome from ModbusErr. The fields hold
 * connection and polling state used across the partial class.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace STEP
{
    public partial class Form1 : Form
    {
        bool ModbusErr = false;     //通信错误标志，连接时清除
        byte Deviceaddr = 0;        //搜索到的设备站号，0为未找到
        int CurrentTabindex = 0;    //当前页面，轮询线程按此读取
        int MRRun = 0;
        Thread ModbusReadThread;    //轮询线程

        /// <summary>
        /// 按设备型号建立Modbus地址列表。ReadMData合并相邻地址读取，所以须按地址顺序添加。
        /// </summary>
        public void SetMTable(string deviceName)
        {
            // Clearing first makes a repeated call rebuild the table for the new model instead of
            // appending to the old one.
            MBList.Clear();
            AddMTable(100, 1, false, 0, 65535, 3, textBox1);            //运行状态
            AddMTable(101, 1, false, 0, 65535, 4, textBox2);            //报警信息
            AddMTable(108, 1, false, 0, 65535, 1, textBox3);            //母线电压
            AddMTable(109, 1, false, 0, 65535, 2, textBox4);            //电机电流
            AddMTable(110, 1, true, -32768, 32767, 0, textBox5);        //驱动器温度
            AddMTable(111, 1, false, 0, 65535, 5, textBox6);            //脉冲频率
            // A 32-bit value takes two registers, so 117 covers 117 and 118 and the next entry
            // starts at 119. Entries here never overlap: the same holds for 126, 135, 176, 183 and
            // 299.
            AddMTable(117, 2, true, int.MinValue, int.MaxValue, 0, textBox7, textBox14);   //当前位置
            AddMTable(119, 1, true, -32768, 32767, 0, textBox8);        //当前速度
            AddMTable(126, 2, true, int.MinValue, int.MaxValue, 0, textBox9);   //目标位置
            AddMTable(135, 2, true, int.MinValue, int.MaxValue, 0, textBox10);  //编码器位置
            AddMTable(141, 1, false, 0, 1, 0, pictureBox1);             //到位
            AddMTable(160, 1, false, 0, 1, 0, comboBox2);               //控制模式
            AddMTable(161, 1, false, 1, 3, 5, comboBox1);               //脉冲模式
            AddMTable(162, 1, false, 200, 51200, 0, textBox12);         //每转脉冲数
            AddMTable(163, 1, false, 1, 60, 0, textBox13);              //运行电流
            AddMTable(164, 1, false, 0, 1, 0, comboBox3);               //电机方向
            AddMTable(170, 1, false, 1, 5000, 0);                       //起始速度
            AddMTable(171, 1, false, 1, 5000, 0);                       //最大速度
            AddMTable(172, 1, false, 5, 30000, 0);                      //加速度
            AddMTable(173, 1, false, 5, 30000, 0);                      //减速度
            AddMTable(174, 1, false, 0, 65535, 0, textBox15);           //当前段号
            AddMTable(175, 1, false, 1, 5000, 0);                       //点动速度
            AddMTable(176, 2, true, int.MinValue, int.MaxValue, 0);     //点动距离
            AddMTable(178, 1, false, 0, 1, 0, pictureBox15);            //多段运行中
            AddMTable(180, 1, false, 0, 4, 0, comboBox4);               //回零模式
            AddMTable(181, 1, false, 1, 5000, 0);                       //回零速度
            AddMTable(182, 1, false, 1, 5000, 0);                       //原点接近速度
            AddMTable(183, 2, true, int.MinValue, int.MaxValue, 0);     //原点偏移量
            AddMTable(200, 1, false, 0, 6, 0, comboBox5);               //X1功能
            AddMTable(201, 1, false, 0, 6, 0, comboBox6);               //X2功能
            AddMTable(210, 1, false, 100, 104, 2, comboBox7);           //Y1功能
            AddMTable(211, 1, false, 100, 104, 2, comboBox8);           //Y2功能
            // Names are matched exactly and case-sensitively, so any other name, or null, adds
            // neither block. These blocks shift the valueindex of every later entry. Register 289
            // gets index 32 for a model with neither block, 34 after the first block and 35 after
            // the second.
            if ((deviceName == "ID254-E") || (deviceName == "ID286-E") || (deviceName == "SiS11-232"))
            {
                AddMTable(220, 1, false, 1, 65535, 0);                  //位置超差阈值
                AddMTable(221, 1, false, 200, 10000, 0);                //编码器线数
            }
            if (deviceName == "SiM23-255-AI-T18")
            {
                AddMTable(240, 1, false, 0, 2, 0);                      //模拟量功能
                AddMTable(241, 1, true, -1000, 1000, 0);                //模拟量零点
                AddMTable(242, 1, false, 1, 1000, 0);                   //模拟量增益
            }
            AddMTable(289, 1, false, 0, 1, 0);                          //通讯联机
            AddMTable(298, 1, false, 1, 250, 0);                        //站号
            AddMTable(299, 2, false, 4800, 115200, 0);                  //波特率
            AddMTable(410, 1, false, 0, 65535, 1, pictureBox4, pictureBox5, pictureBox6, pictureBox7);   //输入X1～X4
            AddMTable(411, 1, false, 0, 65535, 1, pictureBox8, pictureBox9);    //输出Y1～Y2
            AddMTable(412, 1, false, 0, 1, 0, pictureBox2);             //使能状态
            AddMTable(413, 1, false, 0, 1, 0, pictureBox3);             //回零完成
            // Three registers give 48 bits, and 0x7FFFFFFFFFFF is 2^47 − 1, the largest 48-bit
            // value with the top bit clear.
            AddMTable(414, 3, false, 0, 0x7FFFFFFFFFFF, 0, textBox11);  //累计脉冲数
        }

        /// <summary>
        /// valueindex is read from MBList.Count before the add, so it equals the entry's position:
        /// the first call gets 0 and register 117 gets 6. When no controls are passed, params makes
        /// console an empty array, not null.
        /// </summary>
        private void AddMTable(UInt16 addr, UInt16 length, bool sign, long min, long max, int disptype, params object[] console)
        {
            MBTable M = new MBTable();
            M.addr = addr;
            M.length = length;
            M.sign = sign;
            M.Min = min;
            M.Max = max;
            M.Disptype = disptype;
            M.valueindex = MBList.Count;
            M.console = console;
            MBList.Add(M);
        }

        /// <summary>
        /// 下载参数：把各参数组中设定值与当前值不同的参数写入设备。
        /// </summary>
        private void button18_Click(object sender, EventArgs e)
        {
            if (com_status_Control == false)
            {
                MessageBox.Show("设备未连接！");
                return;
            }
            foreach (string[,] Arrays in ParaSetList)
            {
                for (int i = 0; i < Arrays.GetLength(0); i++)
                {
                    // Column 0 of each row holds the register address as text. Convert.ToUInt16
                    // throws on text that is not a whole number in 0..65535. That ends the
                    // download at that row, and the writes already made stay in the device.
                    MBTable M = FindMValueByAddr(System.Convert.ToUInt16(Arrays[i, 0]));
                    // A parameter is written only when its two values differ, so unchanged
                    // parameters cause no bus traffic.
                    if (MBDTValue[M.valueindex] != MBValue[M.valueindex])
                    {
                        WriteData(M.addr, MBDTValue[M.valueindex]);
                    }
                }
            }
            settingviewupdate();
            // ModbusErr is not cleared in this method, so an error flagged earlier, since it was
            // last cleared, also reports this download as failed.
            if (ModbusErr == false)
            {
                MessageBox.Show("参数下载成功！");
            }
            else
            {
                MessageBox.Show("参数下载失败，请重新连接");
            }
        }
    }
}
