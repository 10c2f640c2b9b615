/*
 * Connects the form to a Modbus RTU device on a serial port, reads holding registers into the
 * shared MBValue array, and renders those values into text boxes, combo boxes and picture boxes.
 * MBList maps each register address to an entry carrying its length, sign, range, display type and
 * bound controls. ReadData fills MBValue from the device, UpdateData pushes MBValue through
 * DispData, and WriteData range-checks a value and writes it back. After ConnectButton_Click
 * verifies the device, a background thread runs ReadMData every 100 ms while the UI timer runs
 * UpdateMData. A failure inside ReadData or the write helpers sets ModbusErr, which halts further
 * requests until the timer disconnects.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using STEP.Modbus;

namespace STEP
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Linear search of MBList for an entry whose addr equals addr exactly, so a register
        /// inside a multi-register entry is not found. FirstOrDefault returns the type's default
        /// when nothing matches, and with duplicate addresses the earlier entry wins. Callers treat
        /// an entry whose addr is 0 as "not found".
        /// </summary>
        private MBTable FindMValueByAddr(UInt16 addr)
        {
            return MBList.FirstOrDefault(M => M.addr == addr);
        }

        /// <summary>
        /// Refills the port combo from SerialPort.GetPortNames and selects the first name. When no
        /// port exists the list is left empty, and the message appears only if showMessage is true;
        /// CommRefresh_Click passes false.
        /// </summary>
        private void CheckAvailablePorts(bool showMessage)
        {
            string[] ports = SerialPort.GetPortNames();
            SerialportNO.Items.Clear();
            if (ports.Length > 0)
            {
                SerialportNO.Items.AddRange(ports);
                SerialportNO.SelectedIndex = 0;
            }
            else
            {

                if (showMessage == true)//要显示信息
                {
                    MessageBox.Show(@"没有检测可用端口，请插入相关设备或者检查有关驱动是否安装？");
                }
            }
        }


        private bool CommConect()
        {
            string portname = SerialportNO.Text;
            if (portname != null)
            {

                try
                {

                    // Convert.ToInt32 throws on an empty or non-numeric baud rate. That exception
                    // lands in the catch below and is reported as a port that could not be opened.
                    ModbusCom.CommConect("ModbusRTU", null, portname, Convert.ToInt32(ComBaudRate.Text));
                }
                catch
                {
                    MessageBox.Show(@"无法打开端口！");
                }
            }
            else
            {
                MessageBox.Show(@"请选择有效端口！");//请选择有效端口
            }

            // The status is returned even after a failed open or a missing port, so callers decide
            // from this value rather than from whether an exception occurred.
            return ModbusCom.GetComStatus();
        }

        #region 搜寻设备   
        /// <summary>
        /// 搜寻设备
        /// </summary>
        private void SearchStart()
        {
            // A scan starts only when addrsearchend is nonzero. SearchStart sets it to 0 below,
            // and the tick sets it back to 1 when the scan ends, so a second click during a scan
            // returns here.
            if (addrsearchend == 0) return;
            if (CommConect())
            {
                // Gives the scan different communication parameters from ConnectButton_Click,
                // which passes 500 and 2.
                ModbusCom.SetComPara(50, 1);
                if (DeviceAddr.Text == "")
                {
                    addrstart = 0;
                }
                else
                {
                    // The scan begins at the typed address, so it can resume partway through. The
                    // text must parse as a byte.
                    addrstart = Byte.Parse(DeviceAddr.Text);
                }
                progressBar1.Value = addrstart;
                // Deviceaddr stays 0 unless a matching device is found, and the tick uses that to
                // choose its closing message.
                addrsearchend = 0;
                Deviceaddr = 0;
                // These controls stay disabled for the whole scan and are re-enabled by
                // timerserch_Tick when addrsearchend becomes 1.
                ConnectButton.Enabled = false;
                label18.Visible = true;
                DeviceID.Enabled = false;
                SerialportNO.Enabled = false;
                CommRefresh.Enabled = false;
                SearchDevice.Enabled = false;
                checkBox1.Enabled = false;
                timerserch.Start();
            }
        }

        /// <summary>
        /// Probes one station address per tick, so the UI stays responsive between probes.
        /// </summary>
        private void timerserch_Tick(object sender, EventArgs e)
        {
            UInt16[] registers;
            // The timer is stopped during the blocking reads so ticks cannot overlap. It is
            // restarted at the end only if the scan continues.
            timerserch.Stop();
            try
            {
                // A station counts as present when its register 298 reads back the address being
                // probed. Register 150 is then compared with the selected device code.
                registers = ModbusCom.ReadHoldingRegisters(addrstart, 298, 1);
                if (registers[0] == addrstart)//一个设备存在
                {
                    registers = ModbusCom.ReadHoldingRegisters(addrstart, 150, 1);
                    // With auto-detect checked, selecting the matching DeviceID entry normally
                    // runs DeviceID_SelectedIndexChanged, which updates
                    // Deviceinfo.CurrentDeviceCode. That lets the comparison below accept any
                    // listed device type.
                    if (checkBox1.Checked == true)
                    {
                        for (UInt16 i = 0; i < DeviceCode.Length; i++)
                        {
                            if (DeviceCode[i] == registers[0])
                            {
                                DeviceID.SelectedIndex = i;
                                break;
                            }
                        }
                    }
                    if (registers[0] == Deviceinfo.CurrentDeviceCode)
                    {
                        System.Console.WriteLine("Find Device at" + addrstart.ToString());
                        DeviceAddr.Text = addrstart.ToString();
                        Deviceaddr = addrstart;
                        // The scan ends at the first station whose code matches.
                        addrsearchend = 1;
                    }
                }
            }
            catch
            {
                // A timeout or bad reply at a station is expected during a scan. It is only
                // logged, and the scan moves on.
                System.Console.WriteLine("Error At: " + addrstart.ToString());
            }
            progressBar1.Value = addrstart;
            // DeviceAddr follows the current probe. On a match addrstart is not incremented, so
            // the box keeps the found address.
            DeviceAddr.Text = addrstart.ToString();
            if (addrsearchend == 0)
            {
                addrstart++;
                // Addresses run from the start value up to 250. For example, starting at 0 gives
                // at most 251 probes.
                if (addrstart > 250)//搜索到250
                {
                    addrsearchend = 1;
                }
            }
            // Also reached on the next tick after StopSearch_Click sets addrsearchend to 1.
            if (addrsearchend == 1)//搜索结束
            {
                ModbusCom.CommDisconnect();
                if (Deviceaddr == 0)
                {
                    MessageBox.Show("没有找到设备！");
                }
                else
                {
                    MessageBox.Show("找到设备！");
                }
                progressBar1.Value = 0;
                ConnectButton.Enabled = true;
                label18.Visible = false;
                DeviceID.Enabled = true;
                SerialportNO.Enabled = true;
                CommRefresh.Enabled = true;
                SearchDevice.Enabled = true;
                checkBox1.Enabled = true;
            }
            else
            {
                timerserch.Start();
            }
        }
        #endregion

        #region 数值显示
        /// <summary>
        /// Renders one value into one control, choosing the format from the control's type and
        /// disptype. Text boxes get numbers, state names or alarm names. Combo boxes get a selected
        /// index. Picture boxes get an on/off icon.
        /// </summary>
        private void DispData(object console, int disptype, long value)
        {
            //字符显示
            if (console is TextBox)
            {
                TextBox consoletxt = (TextBox)console;
                switch (disptype)
                {
                    case 0:     // 整数显示
                        consoletxt.Text = value.ToString();
                        break;
                    case 1:     // 小数点后一位
                        // Fixed-point scaling uses float division, so 257 with disptype 1 shows
                        // "25.7" and 1234 with disptype 2 shows "12.34".
                        consoletxt.Text = (value / 10.0f).ToString("#0.0");
                        break;
                    case 2:     // 小数点后两位
                        consoletxt.Text = (value / 100.0f).ToString("#0.00");
                        break;
                    case 5:     // 小数点后三位
                        // Disptype 5 gives three decimals, so 1500 shows "1.500".
                        consoletxt.Text = (value / 1000.0f).ToString("#0.000");
                        break;
                    case 3:     // 系统状态数据
                        {
                            consoletxt.Text = value.ToString();
                            // Codes 1 to 3 get a name and color: 1 is orange, and 2 and 3 are
                            // green. Any other code is pink with an error label.
                            switch (value)
                            {
                                case 1:
                                    consoletxt.Text += ":脱机";
                                    consoletxt.BackColor = Color.Orange;
                                    break;
                                case 2:
                                    consoletxt.Text += ":停止";
                                    consoletxt.BackColor = Color.LightGreen;
                                    break;
                                case 3:
                                    consoletxt.Text += ":运行";
                                    consoletxt.BackColor = Color.LightGreen;
                                    break;
                                default:
                                    consoletxt.Text += ":数据错误";
                                    consoletxt.BackColor = Color.LightPink;
                                    break;
                            }
                        }
                        break;
                    case 4:		//系统报警用控制字显示
                        {
                            consoletxt.Text = value.ToString();
                            // The low byte is a single fault code. When it is nonzero the box
                            // turns pink and at most one name is appended, and an unlisted code
                            // shows only the number. The high-byte warning bits are examined only
                            // when the low byte is 0.
                            if ((value & 0xFF) != 0)
                            {
                                consoletxt.BackColor = Color.LightPink;
                                switch (value & 0xff)
                                {
                                    case 0x01:
                                        consoletxt.Text += ":CpuRam";
                                        break;
                                    case 0x02:
                                        consoletxt.Text += ":CpuVol";
                                        break;
                                    case 0x03:
                                        consoletxt.Text += ":CpuTmp";
                                        break;
                                    case 0x0a:
                                        consoletxt.Text += ":电机过流";
                                        break;
                                    case 0x0b:
                                        consoletxt.Text += ":电机缺相";
                                        break;
                                    case 0x0c:
                                        consoletxt.Text += ":软件过流";
                                        break;
                                    case 0x0d:
                                        consoletxt.Text += ":欠压";
                                        break;
                                    case 0x0e:
                                        consoletxt.Text += ":过压";
                                        break;
                                    case 0x0f:
                                        consoletxt.Text += ":过温";
                                        break;
                                    case 0x10:
                                        consoletxt.Text += ":GateErr";
                                        break;
                                    case 0x11:
                                        consoletxt.Text += ":OffsetErr";
                                        break;
                                    case 0x12:
                                        consoletxt.Text += ":释放失败";
                                        break;
                                    case 0x13:
                                        consoletxt.Text += ":StallDet";
                                        break;
                                    case 0x14:
                                        consoletxt.Text += ":EEPErr";
                                        break;
                                    case 0x19:
                                        consoletxt.Text += ":位置超差";
                                        break;
                                    case 0x1a:
                                        consoletxt.Text += ":电机过载";
                                        break;
                                    default:
                                        break;
                                }
                            }
                            else if ((value & 0xff00) != 0)
                            {
                                // Each set bit from 0x0100 to 0x1000 appends its own tag, so
                                // 0x0C00 shows ":EStop:POT". Bits above 0x1000 turn the box yellow
                                // without adding a tag.
                                consoletxt.BackColor = Color.LightYellow;
                                if ((value & 0x0100) != 0)
                                    consoletxt.Text += ":EEPRead";
                                if ((value & 0x0200) != 0)
                                    consoletxt.Text += ":VolUnstable";
                                if ((value & 0x0400) != 0)
                                    consoletxt.Text += ":EStop";
                                if ((value & 0x0800) != 0)
                                    consoletxt.Text += ":POT";
                                if ((value & 0x1000) != 0)
                                    consoletxt.Text += ":NOT";
                            }
                            else
                            {
                                // Only an alarm word whose low 16 bits are all zero shows green
                                // "normal".
                                consoletxt.BackColor = Color.LightGreen;
                                consoletxt.Text += ":正常";
                            }
                        }
                        break;
                }
            }

            //选项框显示
            if (console is ComboBox)
            {
                // Setting SelectedIndex raises the combo's SelectedIndexChanged when the index
                // changes, so any handler wired to the combo also runs from here.
                ComboBox consolecb = (ComboBox)console;
                switch (disptype)
                {
                    case 2:
                        // Disptype 2 maps device values 100 to 104 onto indices 0 to 4. This pairs
                        // with output_SelectedIndexChanged, which writes index + 100.
                        if ((value >= 100) && (value <= 104))
                        {
                            consolecb.SelectedIndex = (int)value - 100;
                        }
                        else
                        {
                            consolecb.SelectedIndex = -1;
                        }
                        break;
                    case 3:
                        // Disptype 3 maps values 0 to 4 onto index 0 and values 5 to 14 onto value
                        // − 4, so 5 selects index 1 and 14 selects index 10. Anything above clears
                        // the selection.
                        if (value <= 4)
                        {
                            consolecb.SelectedIndex = 0;
                        }
                        else if (value < 15)
                        {
                            consolecb.SelectedIndex = (int)value - 4;
                        }
                        else
                        {
                            consolecb.SelectedIndex = -1;
                        }
                        break;
                    case 5:

                        // Disptype 5 is one-based: 1 selects index 0 and Items.Count selects the
                        // last item, while 0 or a larger value clears the selection. This pairs
                        // with PluseMode_SelectedIndexChanged, which writes index + 1.
                        if ((value < consolecb.Items.Count + 1) && (value != 0))
                        {
                            consolecb.SelectedIndex = (int)value - 1;
                        }
                        else
                        {
                            consolecb.SelectedIndex = -1;
                        }
                        break;
                    default:
                        // The default type uses the value directly as the index.
                        if (value < consolecb.Items.Count)
                        {
                            consolecb.SelectedIndex = (int)value;
                        }
                        else
                        {
                            consolecb.SelectedIndex = -1;
                        }

                        break;
                }
            }
            //图片框显示
            if (console is PictureBox)
            {
                PictureBox consolepcb = (PictureBox)console;
                switch (disptype)
                {
                    // Disptype 0 lights the icon for any nonzero value.
                    case 0:				//图标直接显示数值是否不为0   
                        if (value != 0)
                        {
                            consolepcb.Image = STEP.Properties.Resources.green;
                        }
                        else
                        {
                            consolepcb.Image = STEP.Properties.Resources.none;
                        }
                        break;
                    case 1:				//与图标Tag相关的位显示 
                        {
                            // Disptype 1 lights the icon when the bit numbered by the control's
                            // Tag is set in the low 16 bits of the value. For example, Tag "3"
                            // tests mask 0x0008.
                            byte num = Convert.ToByte(consolepcb.Tag.ToString());
                            ushort tempvalue = (ushort)(1 << num);
                            if ((((ushort)value) & tempvalue) == 0)
                            {
                                consolepcb.Image = STEP.Properties.Resources.none;
                            }
                            else
                            {
                                consolepcb.Image = STEP.Properties.Resources.green;
                            }
                        }
                        break;
                    default:

                        break;
                }
            }
        }
        #endregion
        /// <summary>
        /// Reads num registers in one request from the current device, starting at addrstart; this
        /// parameter hides the scan field of the same name. It then walks the returned words,
        /// consuming as many as each MBList entry's length and storing the result in MBValue. It
        /// does nothing while disconnected or after an error.
        /// </summary>
        private void ReadData(UInt16 addrstart, UInt16 num)
        {
            if ((com_status_Control == true) && (ModbusErr == false))
            {
                try
                {
                    UInt16 addr = addrstart;
                    UInt16[] registers = ModbusCom.ReadHoldingRegisters(Deviceinfo.CurrentDeviceAddr, addrstart, num);
                    int i = 0;
                    while (i < num)
                    {
                        MBTable M = FindMValueByAddr(addr);
                        // An address with no entry skips exactly one register, so later entries
                        // stay aligned with the array.
                        if (M.addr != 0)
                        {
                            if (M.length == 1)
                            {
                                // Single-register entries marked signed are reinterpreted as
                                // 16-bit two's complement, so 0xFFFF becomes -1. Unsigned entries
                                // give 65535.
                                if (M.sign == true)
                                {
                                    MBValue[M.valueindex] = (short)(registers[i++]);
                                }
                                else
                                {
                                    MBValue[M.valueindex] = registers[i++];
                                }
                            }
                            else if (M.length == 2)
                            {
                                // Two-register values are stored low word first. The shift is done
                                // in int, so the result is signed 32-bit: {0x0001, 0x0002} gives
                                // 131073, and {0xFFFF, 0xFFFF} gives -1.
                                int tmp = registers[i] | (registers[i + 1] << 16);
                                i += 2;
                                MBValue[M.valueindex] = tmp;
                            }
                            else
                            {
                                // Longer entries are assembled low word first into a long without
                                // sign extension. A three-word entry therefore yields at most 2^48
                                // − 1.
                                long tmp = 0L;
                                for (int k = 0; k < M.length; k++)
                                {
                                    tmp += ((long)registers[i] << (16 * k));
                                    i++;
                                }
                                MBValue[M.valueindex] = tmp;
                            }
                            addr = (UInt16)(addr + M.length);
                        }
                        else
                        {
                            System.Console.WriteLine("Addr not found: " + addr.ToString());
                            addr++;
                            i++;
                        }

                    }
                }
                catch (Exception ex)
                {
                    System.Console.WriteLine(System.DateTime.Now.ToString() + " " + ex.Message);
                    // ModbusErr latches. After it is set, every read and write helper is skipped,
                    // timer_Tick tears the connection down, and only ConnectButton_Click clears it
                    // again.
                    ModbusErr = true;
                }
            }
        }

        /// <summary>
        /// Mirrors ReadData's walk over the same address range without any device I/O. It pushes
        /// each entry's cached MBValue to all of the entry's controls. With no connection check, it
        /// redraws the last known values even when disconnected.
        /// </summary>
        private void UpdateData(UInt16 addrstart, UInt16 num)
        {
            UInt16 addr = addrstart;
            int i = 0;

            while (i < num)
            {
                long regValue = 0;
                MBTable M = FindMValueByAddr(addr);
                if (M.addr != 0)
                {
                    regValue = MBValue[M.valueindex];
                    if (M.console != null)
                    {
                        foreach (object console in M.console)
                        {
                            DispData(console, M.Disptype, regValue);
                        }
                    }
                    // Multi-register entries advance both the counter and the address by their
                    // length, keeping the walk in step with ReadData's layout.
                    i += M.length;
                    addr = (UInt16)(addr + M.length);
                }
                else
                {
                    System.Console.WriteLine("Addr not found: " + addr.ToString());
                    addr++;
                    i++;
                }
            }
        }
        /// <summary>
        /// Writes a block of registers to the current device. A failure is not passed to the
        /// caller; it only logs the error and sets ModbusErr.
        /// </summary>
        private void WriteMultiModbusData(UInt16 addrstart, UInt16[] data)
        {
            if ((com_status_Control == true) && (ModbusErr == false))
            {
                try
                {
                    ModbusCom.WriteMultipleRegisters(Deviceinfo.CurrentDeviceAddr, addrstart, data);
                }
                catch (Exception ex)
                {
                    System.Console.WriteLine(System.DateTime.Now.ToString() + " " + ex.Message);
                    ModbusErr = true;
                }
            }
        }
        /// <summary>
        /// The single-register counterpart of WriteMultiModbusData, with the same guard and the
        /// same latching error handling.
        /// </summary>
        private void WriteSingleModbusData(UInt16 addrstart, UInt16 data)
        {
            if ((com_status_Control == true) && (ModbusErr == false))
            {
                try
                {
                    ModbusCom.WriteSingleRegister(Deviceinfo.CurrentDeviceAddr, addrstart, data);
                }
                catch (Exception ex)
                {
                    System.Console.WriteLine(System.DateTime.Now.ToString() + " " + ex.Message);
                    ModbusErr = true;
                }
            }
        }

        /// <summary>
        /// Range-checks the value against the entry's Min and Max, stores it in MBValue, splits it
        /// into 16-bit words low first, and writes them with one multi-register request. An address
        /// with no MBList entry is ignored without a message.
        /// </summary>
        private void WriteData(UInt16 addr, long value)
        {
            MBTable M = FindMValueByAddr(addr);
            if (M.addr != 0)
            {
                try
                {
                    if ((value > M.Max) || (value < M.Min))
                    {
                        MessageBox.Show("请检查参数的范围，地址：" + addr.ToString() + "范围：" + M.Min.ToString() + " ～ " + M.Max.ToString());
                        return;
                    }
                }
                catch
                {
                    MessageBox.Show("请输入有效的数字！");
                    return;
                }
                // MBValue is updated before the write, so the display shows the new value even if
                // the write then fails and sets ModbusErr.
                MBValue[M.valueindex] = value;
                UInt16 length = M.length;
                UInt16[] data = new UInt16[length];
                if (length == 1)
                {
                    // Only the low 16 bits are sent, so -1 becomes 0xFFFF.
                    data[0] = (UInt16)(value & 0xffff);
                }
                else if (length == 2)
                {
                    // For two registers, 70000 (0x11170) becomes {0x1170, 0x0001}.
                    int valueb = System.Convert.ToInt32(value);
                    for (int i = 0; i < length; i++)
                    {
                        data[i] = (UInt16)(valueb & 0xffff);
                        valueb >>= 16;
                    }
                }
                else
                {
                    long valueb = value;
                    for (int i = 0; i < length; i++)
                    {
                        data[i] = (UInt16)(valueb & 0xffff);
                        valueb >>= 16;
                    }
                }

                WriteMultiModbusData(addr, data);
                // Adds a 30 ms pause after every write. When called from an event handler, this
                // blocks the UI thread for that time.
                System.Threading.Thread.Sleep(30);
            }

        }

        /// <summary>
        /// Reads device registers into MBValue. In "all" mode it covers every MBList entry.
        /// Otherwise it reads a fixed set of address ranges for the given page, with 20 ms pauses
        /// between requests.
        /// </summary>
        private void ReadMData(int page, bool all)
        {
            if (all == true)
            {
                for (ushort i = 0; i < MBList.Count;)
                {
                    // Consecutive entries are merged into one request while each next entry starts
                    // exactly where the block ends. For example, entries at 100 (length 1), 101
                    // (length 2), 103 (length 1) and 110 (length 1) give ReadData(100, 4) and then
                    // ReadData(110, 1). Merging therefore relies on MBList being in ascending
                    // address order.
                    ushort startadd = MBList[i].addr, num = 0;
                    do
                    {
                        num += MBList[i].length;
                        i++;
                    }
                    while ((i < MBList.Count) && (startadd + num == MBList[i].addr) && (num < MaxReadCount));
                    ReadData(startadd, num);
                }
            }
            else
            {
                switch (page)
                {
                    case 1:     //首页
                        ReadData(100, 2);
                        System.Threading.Thread.Sleep(20);
                        ReadData(108, 4);
                        System.Threading.Thread.Sleep(20);
                        ReadData(117, 2);
                        System.Threading.Thread.Sleep(20);
                        ReadData(119, 1);
                        System.Threading.Thread.Sleep(20);
                        ReadData(126, 2);
                        System.Threading.Thread.Sleep(20);
                        ReadData(135, 2);
                        System.Threading.Thread.Sleep(20);
                        ReadData(141, 1);
                        System.Threading.Thread.Sleep(20);
                        ReadData(410, 7);
                        System.Threading.Thread.Sleep(20);
                        break;
                    case 4: //复合
                        ReadData(117, 2);
                        System.Threading.Thread.Sleep(20);
                        ReadData(174, 1);
                        System.Threading.Thread.Sleep(20);
                        ReadData(178, 1);
                        System.Threading.Thread.Sleep(20);
                        break;
                    // Page numbers come from CurrentTabindex. Pages 0 and 3 land here and poll
                    // only register 100.
                    default:
                        ReadData(100, 1);        //状态
                        System.Threading.Thread.Sleep(20);
                        break;
                }
            }
        }

        /// <summary>
        /// The display counterpart of ReadMData. It uses the same block grouping in "all" mode and
        /// the same per-page ranges, but pages other than 1 and 4 draw nothing in page mode.
        /// </summary>
        private void UpdateMData(int page, bool all)
        {
            if (all == true)
            {
                for (ushort i = 0; i < MBList.Count;)
                {
                    ushort startadd = MBList[i].addr, num = 0;
                    do
                    {
                        num += MBList[i].length;
                        i++;
                    }
                    while ((i < MBList.Count) && (startadd + num == MBList[i].addr) && (num < MaxReadCount));
                    UpdateData(startadd, num);
                }
            }
            else
            {
                switch (page)
                {
                    case 1:     //首页
                        UpdateData(100, 2);
                        UpdateData(108, 4);
                        UpdateData(117, 2);
                        UpdateData(119, 1);
                        UpdateData(126, 2);
                        UpdateData(135, 2);
                        UpdateData(141, 1);
                        UpdateData(410, 7);
                        break;
                    case 4: //复合
                        UpdateData(117, 2);
                        UpdateData(174, 1);
                        UpdateData(178, 1);
                        break;
                }
            }
        }
        /// <summary>
        /// Starts the polling thread when MRRun is 0 and returns 0; otherwise it returns 1. The
        /// event is reset first so the thread's loop does not exit on its first wait.
        /// </summary>
        private int Start_TaskMR()
        {
            if (MRRun == 0)
            {
                exitEvent.Reset();
                ModbusReadThread = new System.Threading.Thread(new ThreadStart(threadMR));
                ModbusReadThread.Start();
                return 0;
            }
            else
            {
                return 1;
            }
        }
        /// <summary>
        /// Signals the polling loop and blocks the caller until the thread finishes its current
        /// ReadMData pass. Callers clear com_status_Control beforehand.
        /// </summary>
        private int Stop_TaskMR()
        {
            if (ModbusReadThread != null)
            {
                if (ModbusReadThread.IsAlive == true)
                {
                    exitEvent.Set();
                    ModbusReadThread.Join();
                }
            }
            return 0;
        }
        /// <summary>
        /// Polls the page in CurrentTabindex, which the UI thread sets, once per loop. WaitOne
        /// returns true as soon as exitEvent is set, ending the loop; otherwise it times out after
        /// 100 ms and the loop repeats.
        /// </summary>
        private void threadMR()
        {
            do
            {
                if ((ModbusErr == false) && (com_status_Control == true))
                {
                    ReadMData(CurrentTabindex, false);
                }
            }
            while (!(exitEvent.WaitOne(100, false)));
        }
        /** Numbers only text box, and move to the next control when press "Enter"
         */
        private void numinput(object sender, KeyPressEventArgs e)
        {
            // Enter is turned into a Tab keystroke. The Enter character itself is then suppressed
            // by the filter below, because it is neither a digit, a backspace nor a minus sign.
            if (e.KeyChar == (char)13)  //回车键
                SendKeys.Send("{TAB}" + '\u00A0');
            // Allows digits, backspace (8) and '-'. char.IsNumber also accepts Unicode numerals
            // outside 0–9.
            if (char.IsNumber(e.KeyChar) == false && e.KeyChar != 8 && e.KeyChar != '-')
                e.Handled = true;
        }

        /// <summary>
        /// Always fills exactly seven sheets, putting ParaSet.Blank where the model lacks a sheet,
        /// so list position N maps to ParaSetList[N − 1].
        /// </summary>
        public void SetParaList(string deviceName)
        {
            ParaSetList.Clear();
            ParaSetList.Add(ParaSet.ID254E_01);
            ParaSetList.Add(ParaSet.ID254E_02);
            if ((deviceName == "ID254-E") || (deviceName == "ID286-E") || (deviceName == "SiS11-232"))
            {
                ParaSetList.Add(ParaSet.ID254E_03);
            }
            else
            {
                ParaSetList.Add(ParaSet.Blank);
            }
            ParaSetList.Add(ParaSet.ID254E_04);
            ParaSetList.Add(ParaSet.ID254E_05);
            ParaSetList.Add(ParaSet.ID254E_06);
            if (deviceName == "SiM23-255-AI-T18")
            {
                ParaSetList.Add(ParaSet.ID254E_07);
            }
            else
            {
                ParaSetList.Add(ParaSet.Blank);
            }
            // Changing the selection raises listBox1_SelectedIndexChanged, which rebuilds the grid
            // when the index actually changes.
            listBox1.SelectedIndex = 0;
        }
        /// <summary>
        /// Discards pending edits by copying every entry's device value into MBDTValue. It then
        /// rebuilds the grid so that no row is highlighted.
        /// </summary>
        public void updateDTValue()
        {
            foreach (MBTable M in MBList)
            {
                MBDTValue[M.valueindex] = MBValue[M.valueindex];
            }
            settingviewupdate();
        }
        /// <summary>
        /// Adds one grid row per sheet row and copies ColumnCount columns into it, so each sheet
        /// row must have at least that many columns. Column 0 must parse as a register address.
        /// </summary>
        public void DTConvert(DataGridView dataview, string[,]Arrays)
        {
            int rows = Arrays.GetLength(0);
            int columns = dataview.ColumnCount;
            for (int i = 0; i < rows; i++)
            {
                // Rows[i] assumes the grid started empty; settingviewupdate clears it before
                // calling this method.
                dataview.Rows.Add(1);
                for (int j = 0; j < columns;j++ )
                {
                    dataview.Rows[i].Cells[j].Value = Arrays[i, j];
                }
                UInt16 addr = System.Convert.ToUInt16(Arrays[i, 0]);
                MBTable M = FindMValueByAddr(addr);
                // Column 2 of the sheet is used as a unit suffix around the entry's range. For
                // example, Min 0, Max 3000 and unit "rpm" show "0rpm～3000rpm".
                dataview.Rows[i].Cells[2].Value = M.Min.ToString() + Arrays[i, 2] + "～" + M.Max.ToString() + Arrays[i, 2];
                dataview.Rows[i].Cells[3].Value = MBValue[M.valueindex].ToString();
                dataview.Rows[i].Cells[4].Value = MBDTValue[M.valueindex].ToString();
                if (MBValue[M.valueindex] != MBDTValue[M.valueindex])
                {
                    // Colors are set on dataGridSetting rather than on dataview; settingviewupdate
                    // passes dataGridSetting, so both refer to the same grid. Yellow marks a
                    // pending value that differs from the device value.
                    dataGridSetting[4, i].Style.BackColor = Color.Yellow;
                }
                else
                {
                    dataGridSetting[4, i].Style.BackColor = Color.White;
                }
            }
        }
        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            settingviewupdate();
            if(dataGridSetting.RowCount <= 0)
            {
                PrarNote.Text = "";
            }
        }

        /// <summary>
        /// Shows the note text held in the last column of the selected sheet for the entered row.
        /// </summary>
        private void dataGridSetting_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            int rowIndex = e.RowIndex;
            int columnIndex = dataGridSetting.ColumnCount - 1;
            if (listBox1.SelectedIndex >= 0)
            {
                string selitem = listBox1.SelectedItem.ToString();
                // Convert.ToInt32 of a char gives its UTF-16 code, so a second character '3' (51)
                // minus 48 yields sheet 3. Only single-digit sheet numbers can be produced.
                int PIndex = System.Convert.ToInt32(selitem[1]) - 48;
                if ((PIndex <= 7) && (PIndex > 0))
                {
                    PrarNote.Text = ParaSetList[PIndex - 1][rowIndex, columnIndex];
                }
            }
        }

        /// <summary>
        /// Validates an edited pending value in column 4 and keeps it in MBDTValue without sending
        /// it to the device. Out-of-range, non-numeric, or non-standard baud input reverts to the
        /// previous pending value.
        /// </summary>
        private void dataGridSetting_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            int rowIndex = e.RowIndex;
            int columnIndex = e.ColumnIndex;
            long value;
            MBTable M;

            if (columnIndex != 4)    //非设定值
            {
                return;
            }
            UInt16 addr = System.Convert.ToUInt16(dataGridSetting.Rows[rowIndex].Cells[0].Value);
            M = FindMValueByAddr(addr);
            string valuestr = dataGridSetting.Rows[rowIndex].Cells[columnIndex].Value.ToString();
            try
            {
                // Parsing goes through Int32, so an empty or non-numeric entry throws and falls
                // into the catch below.
                value = Convert.ToInt32(valuestr);
                if ((value > M.Max) || (value < M.Min))
                {
                    MessageBox.Show("参数范围：" + M.Min.ToString() + " ～ " + M.Max.ToString(), "请检查输入参数的范围！");
                    value = MBDTValue[M.valueindex];
                }
                else if (M.addr == 299)//通讯波特率
                {
                    switch (value)
                    {
                        case 4800:
                        case 9600:
                        case 14400:
                        case 19200:
                        case 38400:
                        case 57600:
                        case 115200:
                            break;
                        default:
                            MessageBox.Show("通信波特率必须设定为标准值！");
                            value = MBDTValue[M.valueindex];
                            break;
                    }
                }
            }
            catch
            {
                MessageBox.Show("请输入有效的数字！");
                value = MBDTValue[M.valueindex];
            }
            MBDTValue[M.valueindex] = value;
            // Writes back the normalized text and recolors the cell so the highlight reflects the
            // accepted value.
            dataGridSetting.Rows[rowIndex].Cells[columnIndex].Value = MBDTValue[M.valueindex].ToString();
            if (MBValue[M.valueindex] != MBDTValue[M.valueindex])
            {
                dataGridSetting[4, rowIndex].Style.BackColor = Color.Yellow;
            }
            else
            {
                dataGridSetting[4, rowIndex].Style.BackColor = Color.White;
            }
        }

        private void dataGridSetting_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (dataGridSetting.CurrentCell.ColumnIndex == 4)   //数值列
            {
                // The editing control can be reused between edits, so removing the handler first
                // keeps numinput attached only once.
                e.Control.KeyPress -= new KeyPressEventHandler(numinput);   //先移除已绑定的方法
                e.Control.KeyPress += new KeyPressEventHandler(numinput);   //再绑定方法
            }
        }

        /// <summary>
        /// Reads every register, waits 20 ms, and rebuilds the parameter grid. It does not redraw
        /// the other pages' controls.
        /// </summary>
        private void button17_Click(object sender, EventArgs e)
        {
            if (com_status_Control == false)
            {
                MessageBox.Show("设备未连接！");
                return;
            }
            ReadMData(0, true);
            System.Threading.Thread.Sleep(20);
            settingviewupdate();
        }

        /// <summary>
        /// Rebuilds the grid from the sheet chosen by the list item's second character. The grid is
        /// cleared first even when nothing is selected.
        /// </summary>
        private void settingviewupdate()
        {
            dataGridSetting.Rows.Clear();
            if (listBox1.SelectedIndex >= 0)
            {
                string selitem = listBox1.SelectedItem.ToString();
                int PIndex = System.Convert.ToInt32(selitem[1]) - 48;
                if ((PIndex <= 10) && (PIndex > 0))
                {
                    DTConvert(dataGridSetting, ParaSetList[PIndex - 1]);
                }
            }
        }
        /// <summary>
        /// Sets CurrentTabindex, which chooses what the polling thread reads and what timer_Tick
        /// draws, and redraws all controls from cached values. Entering the parameter page rebuilds
        /// the grid and resets pending values to device values, discarding unsaved edits.
        /// </summary>
        private void TabPage_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (TabPage.SelectedTab == Page_UserSet)
            {
                CurrentTabindex = 1;
                UpdateMData(0, true);
            }
            else if (TabPage.SelectedTab == Page_ParaSet)
            {
                settingviewupdate();
                CurrentTabindex = 3;
                UpdateMData(0, true);
                updateDTValue();

            }
            else if (TabPage.SelectedTab == Page_MultiCon)
            {
                CurrentTabindex = 4;
                LoadMCData(0);
                UpdateMData(0, true);
            }
            else
            {
                CurrentTabindex = 0;
            }
            flowLayoutPanel1.Visible = false;       //隐藏参数名称配置面板
        }

        /// <summary>
        /// Runs on the UI thread. It either tears down a connection that has hit an error or draws
        /// the current page from values the polling thread has read.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            if (com_status_Control == true)
            {
                if (ModbusErr == true)
                {
                    // The flag is cleared before stopping the thread, so the helpers stop issuing
                    // requests. The 400 ms pause comes before the port is closed.
                    com_status_Control = false;
                    Stop_TaskMR();
                    Thread.Sleep(400);
                    ModbusCom.CommDisconnect();
                    MessageBox.Show("通信错误,请重新连接设备");
                    // Selecting tab 0 raises TabPage_SelectedIndexChanged when the index changes,
                    // which sets CurrentTabindex to 0.
                    TabPage.SelectedIndex = 0;      //跳回首页
                }
                else
                {
                    UpdateMData(CurrentTabindex, false);
                }
            }
            // groupBox4 is re-enabled or disabled on every tick, depending on whether comboBox2's
            // index is 1.
            if (comboBox2.SelectedIndex == 1)
            {
                groupBox4.Enabled = true;
            }
            else
            {
                groupBox4.Enabled = false;
            }
        }

        #region 连接控制  自动搜索设备 复位信号

        #region 功能函数        1.刷新端口  2.自动搜寻设备
        /// <summary>
        /// 刷新端口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommRefresh_Click(object sender, EventArgs e)
        {
            CheckAvailablePorts(false);//检测可用端口
        }

        /// <summary>
        /// Loads the chosen model's name and device code, then rebuilds the register table, the
        /// sheet list and the grid for it. UserDefineName holds two entries per model, and the one
        /// at the even index is used.
        /// </summary>
        private void DeviceID_SelectedIndexChanged(object sender, EventArgs e)
        {
            int SelectedDeviceIndex = DeviceID.SelectedIndex;
            Deviceinfo.CurrentDeviceName = UserDefineName[SelectedDeviceIndex * 2];
            Deviceinfo.CurrentDeviceCode = DeviceCode[SelectedDeviceIndex];
            SetMTable(Deviceinfo.CurrentDeviceName);
            SetParaList(Deviceinfo.CurrentDeviceName);
            settingviewupdate();
            textBox30.Text = (string)DeviceID.SelectedItem;
        }

        private void SearchDevice_Click(object sender, EventArgs e)
        {
            SearchStart();
        }

        /// <summary>
        /// The scan stops on the next timerserch tick, after any probe already in progress
        /// completes.
        /// </summary>
        private void StopSearch_Click(object sender, EventArgs e)
        {
            addrsearchend = 1;
        }
        #endregion

        /// <summary>
        /// Verifies the device at the chosen address, then makes a full initial read and draw,
        /// writes 1 to register 289, and starts background polling. The local addrstart hides the
        /// scan field of the same name.
        /// </summary>
        private void ConnectButton_Click(object sender, EventArgs e)
        {
            byte addrstart;
            UInt16[] registers;
            
            Cursor.Current = Cursors.WaitCursor;
            progressBar1.Value = 5;
            // An empty address box defaults to station 1 and shows it.
            if (DeviceAddr.Text == "")
            {
                addrstart = 1;
                DeviceAddr.Text = "1";
            }
            if (checkBox2.Checked == true)
            {
                // With checkBox2 checked, address 255 is used and the register 298 echo check
                // below is skipped for it.
                addrstart = 255;
            }
            else
            {
                addrstart = Byte.Parse(DeviceAddr.Text);
            }
            if (CommConect() == true)
            {
                ModbusCom.SetComPara(500, 2);
                progressBar1.Value = 50;
                try
                {
                    registers = ModbusCom.ReadHoldingRegisters(addrstart, 298, 1);
                    // Requires register 298 to echo the station address, as in the scan, and
                    // register 150 to equal the selected model's code.
                    if ((registers[0] == addrstart) || (addrstart == 255))
                    {
                        registers = ModbusCom.ReadHoldingRegisters(addrstart, 150, 1);
                        if (registers[0] == Deviceinfo.CurrentDeviceCode)
                        {
                            Deviceinfo.CurrentDeviceAddr = addrstart;

                            progressBar1.Value = 150;
                            // The error latch is cleared and the connection flag set before
                            // ReadMData, because ReadData does nothing unless both are in that
                            // state.
                            ModbusErr = false;
                            com_status_Control = true;
                            ReadMData(0, true);
                            progressBar1.Value = 200;
                            UpdateMData(0, true);
                            LoadMCData(0);
                            settingviewupdate();//更新设置面板中数据
                            // Steps the bar from 200 to 205 with 100 ms sleeps, a pause of about
                            // half a second on the UI thread.
                            while (progressBar1.Value < 205)
                            {
                                progressBar1.Value = progressBar1.Value + 1;
                                System.Threading.Thread.Sleep(100);
                            }
                            // Goes through WriteData, so it is range-checked against register
                            // 289's entry and skipped if that entry is missing or an earlier read
                            // failed.
                            WriteData(289, 1);
                            Cursor.Current = Cursors.Default;
                            // ModbusErr here reflects any failure in the initial full read or in
                            // the write to register 289.
                            if (ModbusErr == false)
                            {
                                // Changing the tab raises TabPage_SelectedIndexChanged, which sets
                                // CurrentTabindex before the polling thread starts.
                                TabPage.SelectedIndex = 1;
                                progressBar1.Value = 0;
                                Start_TaskMR();
                            }
                            else
                            {
                                com_status_Control = false;
                                ModbusCom.CommDisconnect();
                                progressBar1.Value = 0;
                                MessageBox.Show("通信错误,请重新连接设备");
                            }
                        }
                        else
                        {

                            ModbusCom.CommDisconnect();
                            Cursor.Current = Cursors.Default;
                            progressBar1.Value = 0;
                            MessageBox.Show("未找到设备，请检查设备型号、站点号及波特率是否正确！");
                        }
                    }
                    else
                    {
                        ModbusCom.CommDisconnect();
                        Cursor.Current = Cursors.Default;
                        progressBar1.Value = 0;
                        MessageBox.Show("未找到设备，请检查设备型号、站点号及波特率是否正确！");
                    }
                }
                catch (Exception ex)
                {

                    // A failed verification read lands here. The port is closed, and ModbusErr and
                    // com_status_Control are left unchanged.
                    ModbusCom.CommDisconnect();
                    Cursor.Current = Cursors.Default;
                    progressBar1.Value = 0;
                    MessageBox.Show("无法连接到设备！");
                    System.Console.WriteLine("Error: " + ex.Message);
                    addrstart = 0;
                }
            }
            else
            {
                Cursor.Current = Cursors.Default;
                progressBar1.Value = 0;
            }

        }

        #endregion

        /// <summary>
        /// Uses the same shutdown order as timer_Tick: clear the flag, stop and join the thread,
        /// pause, then close the port.
        /// </summary>
        private void DisConnectButton_Click(object sender, EventArgs e)
        {
            com_status_Control = false;
            Stop_TaskMR();
            System.Threading.Thread.Sleep(400);
            ModbusCom.CommDisconnect();
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            DialogResult dr = MessageBox.Show("你确定要关闭吗！", "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
            if (dr == DialogResult.OK)
            {
                // A box that failed validation has already cancelled the close; OK closes anyway.
                e.Cancel = false;
                // The timer is stopped first so it cannot start its own teardown or redraw while
                // the form shuts the connection down.
                timer.Stop();
                com_status_Control = false;
                Stop_TaskMR();
                System.Threading.Thread.Sleep(500);
                ModbusCom.CommDisconnect();
            }
            else
            {
                // Cancelling keeps the form, connection and polling running.
                e.Cancel = true;
            }
        }

        #region 手动控制  使能 复位
        /// <summary>
        /// Momentary control: pressing writes 1 to the register in the button's Tag, and releasing
        /// writes 0. WriteSingleModbusData catches its own errors, setting ModbusErr instead of
        /// throwing.
        /// </summary>
        private void Port_button_MouseDown(object sender, MouseEventArgs e)
        {
            Button controlbutton = (Button)sender;
            UInt16 addr = System.Convert.ToUInt16(controlbutton.Tag);
            try
            {
                WriteSingleModbusData(addr, 1);
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(System.DateTime.Now.ToString() + " " + ex.Message);
            }
        }

        private void Port_button_MouseUp(object sender, MouseEventArgs e)
        {
            Button controlbutton = (Button)sender;
            UInt16 addr = System.Convert.ToUInt16(controlbutton.Tag);
            try
            {
                WriteSingleModbusData(addr, 0);
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(System.DateTime.Now.ToString() + " " + ex.Message);
            }
        }
        #endregion

        #region 参数设定
        #region 用户设定

        /// <summary>
        /// Writes only when the selected index differs from the cached value. For the default combo
        /// disptype, DispData sets the index equal to MBValue, so a redraw-triggered event does not
        /// send a write. UpdateData then redraws every control bound to this address.
        /// </summary>
        private void controlmode_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox controlbox = (ComboBox)sender;
            UInt16 addr = System.Convert.ToUInt16(controlbox.Tag);
            MBTable M = FindMValueByAddr(addr);

            int value = controlbox.SelectedIndex;
            if (MBValue[M.valueindex] != value)
            {
                MBValue[M.valueindex] = value;
                WriteData(addr, value);
                UpdateData(addr, 1);
            }
        }

        /// <summary>
        /// Writes the index, waits 50 ms, reads that register back, and redraws from the device's
        /// reply, so the controls show what the device accepted.
        /// </summary>
        private void input_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox controlbox = (ComboBox)sender;
            UInt16 addr = System.Convert.ToUInt16(controlbox.Tag);
            MBTable M = FindMValueByAddr(addr);
            MBValue[M.valueindex] = controlbox.SelectedIndex;
            WriteData(addr, controlbox.SelectedIndex);
            System.Threading.Thread.Sleep(50);
            ReadData(addr, 1);
            UpdateData(addr, 1);
        }

        /// <summary>
        /// WriteData stores the value it is given, so after a successful range check MBValue holds
        /// index + 100. That is the form DispData's combo disptype 2 maps back to an index.
        /// </summary>
        private void output_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox controlbox = (ComboBox)sender;
            UInt16 addr = System.Convert.ToUInt16(controlbox.Tag);
            MBTable M = FindMValueByAddr(addr);
            MBValue[M.valueindex] = controlbox.SelectedIndex;
            WriteData(addr, controlbox.SelectedIndex + 100);
        }

        /// <summary>
        /// Writes the selected index unchanged, and WriteData stores it in MBValue.
        /// </summary>
        private void HomeMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox controlbox = (ComboBox)sender;
            UInt16 addr = System.Convert.ToUInt16(controlbox.Tag);
            MBTable M = FindMValueByAddr(addr);
            MBValue[M.valueindex] = controlbox.SelectedIndex;
            WriteData(addr, controlbox.SelectedIndex);
        }

        /// <summary>
        /// One-based counterpart of DispData's combo disptype 5: index 0 is written as 1, index 1
        /// as 2, and so on.
        /// </summary>
        private void PluseMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox controlbox = (ComboBox)sender;
            UInt16 addr = System.Convert.ToUInt16(controlbox.Tag);
            MBTable M = FindMValueByAddr(addr);
            MBValue[M.valueindex] = controlbox.SelectedIndex + 1;
            WriteData(addr, MBValue[M.valueindex]);
        }

        #endregion
        #endregion
    }
}
