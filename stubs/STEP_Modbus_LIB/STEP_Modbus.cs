// Stands in for the drive maker's Modbus library (STEP_Modbus_LIB.STEP_Modbus): Modbus RTU master on a serial port.
using System;
using System.IO;
using System.IO.Ports;

namespace STEP_Modbus_LIB
{
    public class STEP_Modbus
    {
        private readonly object sync = new object();
        private SerialPort port;
        private int timeout = 500;
        private int retries = 0;

        public void CommConect(string mode, string ip, string portName, int baudRate)
        {
            lock (sync)
            {
                Close();
                SerialPort p = new SerialPort(portName, baudRate, Parity.None, 8, StopBits.One);
                p.Open();
                port = p;
            }
        }

        public void CommDisconnect()
        {
            lock (sync)
            {
                Close();
            }
        }

        public bool GetComStatus()
        {
            SerialPort p = port;
            return p != null && p.IsOpen;
        }

        public void SetComPara(int timeout, int retries)
        {
            lock (sync)
            {
                this.timeout = timeout;
                this.retries = retries;
            }
        }

        public UInt16[] ReadHoldingRegisters(byte station, UInt16 start, UInt16 count)
        {
            byte[] request = { station, 3, (byte)(start >> 8), (byte)start, (byte)(count >> 8), (byte)count };
            byte[] reply = Transact(request, 5 + 2 * count);
            if (reply[2] != 2 * count)
            {
                throw new IOException("Modbus reply has a wrong byte count");
            }
            UInt16[] values = new UInt16[count];
            for (int i = 0; i < count; i++)
            {
                values[i] = (UInt16)((reply[3 + 2 * i] << 8) | reply[4 + 2 * i]);
            }
            return values;
        }

        public void WriteSingleRegister(byte station, UInt16 addr, UInt16 value)
        {
            byte[] request = { station, 6, (byte)(addr >> 8), (byte)addr, (byte)(value >> 8), (byte)value };
            Transact(request, 8);
        }

        public void WriteMultipleRegisters(byte station, UInt16 start, UInt16[] data)
        {
            byte[] request = new byte[7 + 2 * data.Length];
            request[0] = station;
            request[1] = 16;
            request[2] = (byte)(start >> 8);
            request[3] = (byte)start;
            request[4] = (byte)(data.Length >> 8);
            request[5] = (byte)data.Length;
            request[6] = (byte)(2 * data.Length);
            for (int i = 0; i < data.Length; i++)
            {
                request[7 + 2 * i] = (byte)(data[i] >> 8);
                request[8 + 2 * i] = (byte)data[i];
            }
            Transact(request, 8);
        }

        public static UInt16 CRC16(byte[] data, int length)
        {
            int crc = 0xFFFF;
            for (int i = 0; i < length; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                {
                    if ((crc & 1) != 0)
                    {
                        crc = (crc >> 1) ^ 0xA001;
                    }
                    else
                    {
                        crc >>= 1;
                    }
                }
            }
            return (UInt16)crc;
        }

        private void Close()
        {
            if (port != null && port.IsOpen)
            {
                port.Close();
            }
            port = null;
        }

        // Sends a request (without CRC) and returns the whole reply, which must be replyLength bytes long.
        private byte[] Transact(byte[] request, int replyLength)
        {
            byte[] frame = new byte[request.Length + 2];
            Array.Copy(request, frame, request.Length);
            UInt16 crc = CRC16(request, request.Length);
            frame[request.Length] = (byte)crc;
            frame[request.Length + 1] = (byte)(crc >> 8);

            lock (sync)
            {
                if (port == null || !port.IsOpen)
                {
                    throw new InvalidOperationException("The serial port is not open");
                }
                for (int attempt = 0; ; attempt++)
                {
                    port.DiscardInBuffer();
                    port.Write(frame, 0, frame.Length);
                    byte[] reply = new byte[replyLength];
                    DateTime deadline = DateTime.Now.AddMilliseconds(timeout);
                    try
                    {
                        // An exception reply is 5 bytes, so read those first and then the rest.
                        ReadFully(reply, 0, 5, deadline);
                        if (reply[1] == (request[1] | 0x80))
                        {
                            replyLength = 5;
                        }
                        else
                        {
                            ReadFully(reply, 5, replyLength - 5, deadline);
                        }
                    }
                    catch (TimeoutException)
                    {
                        if (attempt >= retries)
                        {
                            throw new TimeoutException("No reply from station " + request[0]);
                        }
                        continue;
                    }
                    UInt16 got = (UInt16)(reply[replyLength - 2] | (reply[replyLength - 1] << 8));
                    if (got != CRC16(reply, replyLength - 2))
                    {
                        throw new IOException("Modbus reply has a bad CRC");
                    }
                    if (reply[0] != request[0])
                    {
                        throw new IOException("Modbus reply from the wrong station");
                    }
                    if (reply[1] == (request[1] | 0x80))
                    {
                        throw new IOException("Modbus exception code " + reply[2]);
                    }
                    if (reply[1] != request[1])
                    {
                        throw new IOException("Modbus reply has a wrong function code");
                    }
                    return reply;
                }
            }
        }

        private void ReadFully(byte[] buffer, int offset, int count, DateTime deadline)
        {
            while (count > 0)
            {
                int left = (int)(deadline - DateTime.Now).TotalMilliseconds;
                if (left <= 0)
                {
                    throw new TimeoutException();
                }
                port.ReadTimeout = left;
                int n = port.Read(buffer, offset, count);
                offset += n;
                count -= n;
            }
        }
    }
}
