// Stands in for the stepper drive: a Modbus RTU slave on a serial port.
using System;
using System.IO.Ports;
using System.Threading;
using STEP_Modbus_LIB;

namespace Drive
{
    public class DriveServer
    {
        public byte Station;
        public readonly ushort[] Registers = new ushort[65536];

        private readonly ManualResetEvent done = new ManualResetEvent(true);
        private volatile bool stopping;
        private SerialPort port;

        public DriveServer(byte station, ushort code)
        {
            Station = station;
            Registers[298] = station;
            Registers[150] = code;
            Registers[100] = 2;
            Registers[299] = 19200;
            Registers[300] = 0;
        }

        public static void Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("usage: Drive.exe PORT [STATION=1] [CODE=70]");
                return;
            }
            byte station = args.Length > 1 ? byte.Parse(args[1]) : (byte)1;
            ushort code = args.Length > 2 ? ushort.Parse(args[2]) : (ushort)70;
            DriveServer drive = new DriveServer(station, code);

            Thread input = new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    string[] parts = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                    ushort addr, value;
                    if (parts.Length == 2 && ushort.TryParse(parts[0], out addr) && ushort.TryParse(parts[1], out value))
                    {
                        drive.Registers[addr] = value;
                    }
                    else if (parts.Length > 0)
                    {
                        Console.WriteLine("expected: ADDR VALUE");
                    }
                }
            });
            input.IsBackground = true;
            input.Start();

            Console.WriteLine("drive: station " + station + ", code " + code + " on " + args[0]);
            drive.Serve(args[0]);
        }

        public void Serve(string portName)
        {
            stopping = false;
            done.Reset();
            try
            {
                port = new SerialPort(portName, 19200, Parity.None, 8, StopBits.One);
                port.Open();
                byte[] frame = new byte[300];
                while (!stopping)
                {
                    // Wait for a request in short steps so that Stop is noticed.
                    port.ReadTimeout = 100;
                    try
                    {
                        frame[0] = (byte)port.ReadByte();
                    }
                    catch (TimeoutException)
                    {
                        continue;
                    }
                    port.ReadTimeout = 500;
                    try
                    {
                        Handle(frame);
                    }
                    catch (TimeoutException)
                    {
                        // An incomplete frame: drop it.
                    }
                }
            }
            catch (Exception)
            {
                if (!stopping)
                {
                    throw;
                }
            }
            finally
            {
                if (port != null && port.IsOpen)
                {
                    port.Close();
                }
                done.Set();
            }
        }

        // Stops Serve: it sees the flag within 100 ms and closes the port itself, so no other
        // thread closes the descriptor while Serve is still reading from it.
        public void Stop()
        {
            stopping = true;
            done.WaitOne(2000);
        }

        private void Handle(byte[] frame)
        {
            Read(frame, 1, 1);
            int length;
            int function = frame[1];
            if (function == 3 || function == 6)
            {
                Read(frame, 2, 6);
                length = 8;
            }
            else if (function == 16)
            {
                Read(frame, 2, 5);
                Read(frame, 7, frame[6] + 2);
                length = 9 + frame[6];
            }
            else
            {
                Thread.Sleep(20);
                port.DiscardInBuffer();
                if (frame[0] == Station || frame[0] == 255)
                {
                    Reply(new byte[] { frame[0], (byte)(function | 0x80), 1 });
                }
                return;
            }

            ushort crc = (ushort)(frame[length - 2] | (frame[length - 1] << 8));
            if (crc != STEP_Modbus.CRC16(frame, length - 2))
            {
                port.DiscardInBuffer();
                return;
            }
            if (frame[0] != Station && frame[0] != 255)
            {
                return;
            }

            int start = (frame[2] << 8) | frame[3];
            int word = (frame[4] << 8) | frame[5];
            if (function == 3)
            {
                byte[] reply = new byte[3 + 2 * word];
                reply[0] = frame[0];
                reply[1] = 3;
                reply[2] = (byte)(2 * word);
                for (int i = 0; i < word; i++)
                {
                    ushort value = Registers[start + i];
                    reply[3 + 2 * i] = (byte)(value >> 8);
                    reply[4 + 2 * i] = (byte)value;
                }
                Reply(reply);
            }
            else if (function == 6)
            {
                Write(start, (ushort)word);
                Reply(new byte[] { frame[0], 6, frame[2], frame[3], frame[4], frame[5] });
            }
            else
            {
                for (int i = 0; i < word; i++)
                {
                    Write(start + i, (ushort)((frame[7 + 2 * i] << 8) | frame[8 + 2 * i]));
                }
                Reply(new byte[] { frame[0], 16, frame[2], frame[3], frame[4], frame[5] });
            }
        }

        private void Write(int addr, ushort value)
        {
            Registers[addr] = value;
            Console.WriteLine("write " + addr + " = " + value);
        }

        private void Read(byte[] buffer, int offset, int count)
        {
            while (count > 0)
            {
                int n = port.Read(buffer, offset, count);
                offset += n;
                count -= n;
            }
        }

        private void Reply(byte[] body)
        {
            byte[] frame = new byte[body.Length + 2];
            Array.Copy(body, frame, body.Length);
            ushort crc = STEP_Modbus.CRC16(body, body.Length);
            frame[body.Length] = (byte)crc;
            frame[body.Length + 1] = (byte)(crc >> 8);
            port.Write(frame, 0, frame.Length);
        }
    }
}
