/*
 * Checks the connection side of Form1 against the drive on the shared line. The tests cover
 * connecting, which reads the drive and starts the polling thread, and refreshing the port list.
 * They also cover station search with and without model auto-identify, refusal of a wrong model or
 * of a port that cannot open, disconnecting, and losing the drive. Each test builds its own Bench,
 * so the drive's station and code are chosen per test, and the texts of the boxes the form shows
 * are checked through Bench.Messages.
 */
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace STEP.Tests
{
    [Collection("line")]
    public class ConnectTests
    {
        [Fact]
        public void ConnectReadsTheTableAndStartsPolling()
        {
            using (Bench b = new Bench())
            {
                // Register 162 is set to 4000 before connecting, and the form is expected to show
                // that value in textBox12 once connected.
                b.Drive.Registers[162] = 4000;
                b.Connect();
                Assert.Equal("1", b.Get<TextBox>("DeviceAddr").Text);
                Assert.Equal("用户设定", b.Get<TabControl>("TabPage").SelectedTab.Text);
                Assert.Equal("设备已连接", b.Get<Label>("label73").Text);
                // GetPixel(8, 8) samples the indicator image: green (0, 200, 0) here, while the
                // disconnect test expects red (220, 0, 0).
                Assert.Equal(Color.FromArgb(0, 200, 0), ((Bitmap)b.Get<PictureBox>("pictureBox16").Image).GetPixel(8, 8));
                Assert.False(b.Get<Panel>("Connect_panel").Enabled);
                Assert.Equal("4000", b.Get<TextBox>("textBox12").Text);
                // Writes is the drive's log of the writes it received; connecting must write 1 to
                // register 289.
                Assert.Contains("write 289 = 1", b.Writes);
                Assert.True(((Thread)b.Field("ModbusReadThread")).IsAlive);
                Assert.Empty(b.Messages);
            }
        }

        [Fact]
        public void RefreshListsThePortsAgain()
        {
            using (Bench b = new Bench())
            {
                ComboBox ports = b.Get<ComboBox>("SerialportNO");
                // The list is emptied first, so the items compared can only come from the
                // CommRefresh handler.
                ports.Items.Clear();
                b.Click("CommRefresh");
                Assert.Equal(SerialPort.GetPortNames(), ports.Items.Cast<string>());
            }
        }

        [Fact]
        public void SearchStopsAtTheDrivesStation()
        {
            // The drive is set up at station 3; the search is expected to stop there, show one
            // message, leave 3 in DeviceAddr and enable SearchDevice again.
            using (Bench b = new Bench(3))
            {
                b.Get<ComboBox>("SerialportNO").Text = Line.FormPort;
                b.Click("SearchDevice");
                Assert.True(b.WaitFor(() => b.Messages.Count > 0));
                Assert.Equal(new[] { "找到设备！" }, b.Messages);
                Assert.Equal("3", b.Get<TextBox>("DeviceAddr").Text);
                Assert.True(b.Get<Button>("SearchDevice").Enabled);
            }
        }

        [Fact]
        public void SearchWithAutoIdentifySelectsTheDrivesModel()
        {
            // The drive is built with code 1116, and with checkBox1 checked the search is expected
            // to select DS-OL57-IPD in DeviceID as well as set the station.
            using (Bench b = new Bench(2, 1116))
            {
                b.Get<ComboBox>("SerialportNO").Text = Line.FormPort;
                b.Get<CheckBox>("checkBox1").Checked = true;
                b.Click("SearchDevice");
                Assert.True(b.WaitFor(() => b.Messages.Count > 0));
                Assert.Equal(new[] { "找到设备！" }, b.Messages);
                Assert.Equal("DS-OL57-IPD", b.Get<ComboBox>("DeviceID").Text);
                Assert.Equal("2", b.Get<TextBox>("DeviceAddr").Text);
            }
        }

        [Fact]
        public void SearchEndsWithoutADeviceAfterStation250OrOnStop()
        {
            using (Bench b = new Bench(247, 1116))
            {
                b.Get<ComboBox>("SerialportNO").Text = Line.FormPort;
                // The scan starts at 245. Although the drive sits at 247 with code 1116, this
                // search, with checkBox1 unchecked, reports no device and ends with 250 in
                // DeviceAddr.
                b.Get<TextBox>("DeviceAddr").Text = "245";
                b.Click("SearchDevice");
                Assert.True(b.WaitFor(() => b.Messages.Count > 0));
                Assert.Equal(new[] { "没有找到设备！" }, b.Messages);
                Assert.Equal("250", b.Get<TextBox>("DeviceAddr").Text);

                // The second search starts from an empty address and is stopped at once; stopping
                // gives the same no-device message within a second and enables ConnectButton
                // again.
                b.Get<TextBox>("DeviceAddr").Text = "";
                b.Click("SearchDevice");
                b.Click("StopSearch");
                Assert.True(b.WaitFor(() => b.Messages.Count > 1, 1000));
                Assert.Equal("没有找到设备！", b.Messages[1]);
                Assert.True(b.Get<Button>("ConnectButton").Enabled);
            }
        }

        [Fact]
        public void ConnectUsesStation255At115200()
        {
            using (Bench b = new Bench(7))
            {
                b.Get<ComboBox>("ComBaudRate").SelectedItem = "115200";
                // With checkBox2 checked the form connects at 115200 baud as station 255 rather
                // than the drive's 7, and the drive still answers.
                b.Get<CheckBox>("checkBox2").Checked = true;
                b.Connect();
                Assert.Empty(b.Messages);
                Assert.Equal("设备已连接", b.Get<Label>("label73").Text);
                Assert.Equal((byte)255, Deviceinfo.CurrentDeviceAddr);
            }
        }

        [Fact]
        public void ConnectRefusesAnotherModelOrStationAndAPortThatCannotOpen()
        {
            using (Bench b = new Bench(1, 1116))
            {
                b.Connect();
                // The drive's code 1116 is refused for the form's default model, and the form
                // writes nothing to the drive.
                Assert.Equal(new[] { "未找到设备，请检查设备型号、站点号及波特率是否正确！" }, b.Messages);
                Assert.Equal("设备未连接", b.Get<Label>("label73").Text);
                Assert.DoesNotContain("write", b.Writes);

                // Even with registers 150 and 298 set to these values, the connect is refused
                // again; the port is left closed and the progress bar is back at 0.
                b.Drive.Registers[150] = 70;
                b.Drive.Registers[298] = 5;
                b.Connect();
                Assert.Equal(2, b.Messages.Count(m => m == "未找到设备，请检查设备型号、站点号及波特率是否正确！"));
                Assert.False(((STEP_Modbus_LIB.STEP_Modbus)b.Field("ModbusCom")).GetComStatus());
                Assert.Equal(0, b.Get<ProgressBar>("progressBar1").Value);

                // A path with no device behind it makes the port fail to open.
                b.Get<ComboBox>("SerialportNO").Text = "/tmp/stepTestNoSuchPort";
                b.Click("ConnectButton");
                Assert.Equal("无法打开端口！", b.Messages.Last());
                Assert.Equal("设备未连接", b.Get<Label>("label73").Text);
            }
        }

        [Fact]
        public void DisconnectStopsPollingAndClosesThePort()
        {
            using (Bench b = new Bench())
            {
                b.Connect();
                b.Click("DisConnectButton");
                // Click pumps only 50 ms, so the polling thread has ended by then.
                Assert.False(((Thread)b.Field("ModbusReadThread")).IsAlive);
                Assert.False(((STEP_Modbus_LIB.STEP_Modbus)b.Field("ModbusCom")).GetComStatus());
                Assert.Equal("设备未连接", b.Get<Label>("label73").Text);
                Assert.Equal(Color.FromArgb(220, 0, 0), ((Bitmap)b.Get<PictureBox>("pictureBox16").Image).GetPixel(8, 8));
                Assert.True(b.Get<Panel>("Connect_panel").Enabled);
            }
        }

        [Fact]
        public void ADriveThatStopsAnsweringEndsTheConnection()
        {
            using (Bench b = new Bench())
            {
                b.Connect();
                // Stopping the drive leaves the form's requests unanswered; within 5 s polling
                // must give up, show one communication error and return to the connection page.
                b.Drive.Stop();
                Assert.True(b.WaitFor(() => b.Messages.Count > 0, 5000));
                Assert.Equal(new[] { "通信错误,请重新连接设备" }, b.Messages);
                Assert.Equal("连接设置", b.Get<TabControl>("TabPage").SelectedTab.Text);
                Assert.Equal("设备未连接", b.Get<Label>("label73").Text);
            }
        }
    }
}
