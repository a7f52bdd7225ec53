/*
 * Drives a device on a serial port that must answer a device-info request with the name "MD01". A
 * constructor opens or receives the port and checks that name, and FindDevice runs the
 * constructors over candidate ports. All later exchanges go through the shared _port, so a
 * constructor must succeed before any other call, and Dispose ends the use of the port. Initialize
 * patches a RAM1 image, writes it to the device and reads it back to compare. ReadData rebuilds a
 * MonitoringSession from the RAM1 header and measurement records, then adds pulsation stages
 * parsed from RAM2. Long transfers report progress through OnProgressChanged.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Threading;

namespace Soltebex.MD01M
{
    public class MD01M : Device, IDisposable
    {
        /// <summary>
        /// When true, SetMaxConnectionSpeed returns at once, so every exchange stays at 9600 baud.
        /// </summary>
        public static bool UseOnly9600 = true;

        /// <summary>
        /// Set by a constructor and used by every command; Dispose sets it to null.
        /// </summary>
        private System.IO.Ports.SerialPort _port;

        /// <summary>
        /// Opens the named port as 9600 baud, 8 data bits, no parity, one stop bit, with 1 s
        /// timeouts. It then requires the device to identify itself as "MD01".
        /// </summary>
        public MD01M(string portName)
        {
            _port = new System.IO.Ports.SerialPort();
            _port.PortName = portName;
            _port.BaudRate = 9600;
            _port.Parity = System.IO.Ports.Parity.None;
            _port.DataBits = 8;
            _port.StopBits = System.IO.Ports.StopBits.One;

            _port.Handshake = System.IO.Ports.Handshake.None;
            // This threshold is never reached, so the DataReceived event is not raised in
            // practice.
            _port.ReceivedBytesThreshold = int.MaxValue;

            _port.WriteTimeout = 1000;
            _port.ReadTimeout = 1000;
            _port.DtrEnable = false;
            _port.RtsEnable = true;

            // Any failure, including a wrong device name, disposes the port before rethrowing, so
            // a failed constructor leaves no open port behind.
            try
            {
                _port.Open();

                RequestDeviceInfoCommand cmd = new RequestDeviceInfoCommand();
                cmd.Execute(_port);

                //проверка на то, совпало ли имя прибора
                if (cmd.DeviceName != "MD01")
                    throw new Exception("Unknown device");
            }
            catch
            {
                _port.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Uses a port that the caller has already opened. This constructor does not dispose the
        /// port on failure; FindDevice closes it in its catch block.
        /// </summary>
        public MD01M(System.IO.Ports.SerialPort port)
        {
            _port = port;
            RequestDeviceInfoCommand cmd = new RequestDeviceInfoCommand();
            cmd.Execute(port);

            //проверка на то, совпало ли имя прибора
            if (cmd.DeviceName != "MD01")
                throw new Exception("Unknown device");
        }


        /// <summary>
        /// Returns the first device that identifies itself, or null if none does. The Bluetooth
        /// branch opens all ports first and then probes them with 2 s timeouts. The USB branch
        /// tries the saved port first, then every port, and saves the name that worked.
        /// </summary>
        public static Device FindDevice()
        {
            if (Soltebex.Env.Settings.ConnectViaBluetooth) //работаем с bluetooth
            {
                List<System.IO.Ports.SerialPort> list = new List<System.IO.Ports.SerialPort>();

                string[] ports = GetPortNames();
                foreach (string name in ports) //подготавливаем список для поиска
                {
                    System.IO.Ports.SerialPort port = new System.IO.Ports.SerialPort();
                    port.PortName = name;
                    port.BaudRate = 9600;
                    port.Parity = System.IO.Ports.Parity.None;
                    port.DataBits = 8;
                    port.StopBits = System.IO.Ports.StopBits.One;

                    port.Handshake = System.IO.Ports.Handshake.None;
                    port.ReceivedBytesThreshold = int.MaxValue;

                    port.WriteTimeout = 2000;
                    port.ReadTimeout = 2000;
                    port.DtrEnable = false;
                    port.RtsEnable = true;

                    list.Add(port);
                }
                // Ports that fail to open are dropped here, so only open ports are probed.
                int i;

                for (i = 0; i < list.Count; i++) //открываем порты
                {
                    try
                    {
                        list[i].Open();
                    }
                    catch
                    {
                        // After RemoveAt the next port shifts into index i, so i is stepped back
                        // to avoid skipping it. For example, with three ports and a failure at
                        // i=1, the third port moves to index 1, i becomes 0 and then 1 again.
                        list.RemoveAt(i); //если возникла какая-то ошибка при открытии порта, закрываем и удаляем из списка
                        i--;
                    }
                }

                if (list.Count == 0) //если нет потенциально открытых портов, возвращаем null
                    return null;

                // The prompt appears only when at least one port has opened.
                MessageBox.Show("Нажмите кнопку Старт на приборе", Properties.Resources.ProgramName,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);

                foreach (System.IO.Ports.SerialPort port in list) //производим поиск
                {
                    try
                    {
                        // The constructor throws if there is no reply or the name is wrong, and
                        // the catch block then closes this port and moves on. On success the
                        // Remove is followed by a return, so the outer enumeration never advances
                        // after the list changes.
                        MD01M md01 = new MD01M(port);
                        list.Remove(port);

                        // The winning port is already out of the list, so only the other
                        // candidates are closed.
                        foreach (System.IO.Ports.SerialPort p in list) //закрываем все остальные порты, если вдруг они были открыты
                        {
                            if (p.IsOpen)
                                p.Close();
                        }

                        return md01;
                    }
                    catch
                    {
                        port.Close();
                    }
                }
            }
            else //работаем с USB
            {
                MessageBox.Show("Нажмите кнопку Старт на приборе", Properties.Resources.ProgramName,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);

                // Failures on the saved port are swallowed so that the full scan below still runs.
                if (!string.IsNullOrEmpty(Soltebex.Env.Settings.MD01Port))
                {
                    try
                    {
                        return new MD01M(Soltebex.Env.Settings.MD01Port);
                    }
                    catch
                    {
                    }
                }

                string[] ports = MD01M.GetPortNames();
                foreach (string portName in ports)
                {
                    try
                    {
                        MD01M md01 = new MD01M(portName);
                        // Remembers the port that answered so the next search tries it first.
                        Soltebex.Env.Settings.MD01Port = portName;
                        return md01;
                    }
                    catch (Exception ex)
                    {
                        // A failing port is only logged, and the scan continues with the next
                        // name.
                        Console.WriteLine("Ошибка при открытии монитора на порту " + portName + ":\r\n" + ex.Message);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Drops one trailing non-digit character from each port name. For example, "COM12a"
        /// becomes "COM12"; a name already ending in a digit is unchanged.
        /// </summary>
        public static string[] GetPortNames()
        {
            string[] names = System.IO.Ports.SerialPort.GetPortNames();
            for (int i = 0; i < names.Length; i++)
            {
                string s = names[i];
                if (!char.IsDigit(s[s.Length - 1]))
                    names[i] = s.Substring(0, s.Length - 1);
            }

            return names;
        }

        /// <summary>
        /// Address 8274 is 0x2052, the status byte that Initialize sets to 0. Only the value 0x5B
        /// counts as a running session, and ReadData uses the same test.
        /// </summary>
        public override bool IsInitialized()
        {
            byte val = ReadByte(8274);
            return val != 0x5B;
        }


        /// <summary>
        /// Address 8269 is 0x204D, the measurement count that Initialize sets to 0 and that
        /// ReadData uses as its record count.
        /// </summary>
        public override bool IsEmpty()
        {
            byte val = ReadByte(8269);
            return val == 0;
        }

        /// <summary>
        /// Each call costs two exchanges: a one-byte read set up with a block size of 1, then one
        /// block read whose first byte is returned.
        /// </summary>
        private byte ReadByte(ushort address)
        {
            InitializeRAM1ReadCommand cmd1 = new InitializeRAM1ReadCommand(1, address, 1);
            cmd1.Execute(_port);

            ReadNextRAM1BlockCommand cmd2 = new ReadNextRAM1BlockCommand();
            cmd2.Execute(_port);

            return cmd2.Data[0];
        }

        /// <summary>
        /// Tries 57600, then 19200, then 9600. For each rate, the change command is sent at the
        /// current rate, the local rate is switched, and the command is sent again at the new rate.
        /// On any failure the local rate goes back to 9600 and, after 200 ms, the next rate is
        /// tried. The chosen rate stays in effect for all later exchanges.
        /// </summary>
        private void SetMaxConnectionSpeed()
        {
            if (UseOnly9600)
            {
                return;
            }

            UInt32[] bauds = { 57600, 19200, 9600 };

            for (int i = 0; i < bauds.Length; i++)
            {
                try
                {
                    ChangeConnectionSpeedCommand cmd1 = new ChangeConnectionSpeedCommand(bauds[i]);
                    cmd1.Execute(_port);

                    _port.BaudRate = (int)bauds[i];
                    ChangeConnectionSpeedCommand cmd2 = new ChangeConnectionSpeedCommand(bauds[i]);
                    cmd2.Execute(_port);
                }
                catch
                {
                    _port.BaudRate = 9600;

                    Thread.Sleep(200);
                    continue;
                }

                break;
            }
        }

        /// <summary>
        /// Reads whole 32-byte blocks after one read setup, then fetches any remainder with a
        /// separate setup whose block size equals the remainder. For example, length 1606 gives 50
        /// blocks (1600 bytes) and a remainder of 6.
        /// </summary>
        private MemoryStream ReadRAM1(int address, int length)
        {
            int blockCount = length / 32;
            MemoryStream mem = new MemoryStream();

            SetMaxConnectionSpeed();

            InitializeRAM1ReadCommand cmd1 = new InitializeRAM1ReadCommand(32, (ushort)address, (ushort)length);
            cmd1.Execute(_port);

            int percent;

            for (int i = 0; i < blockCount; i++)
            {
                ReadNextRAM1BlockCommand cmd2 = new ReadNextRAM1BlockCommand();
                cmd2.Execute(_port);
                mem.Write(cmd2.Data, 0, cmd2.Data.Length);

                // Rounded before the block is counted, so with 50 blocks the last value reported
                // is 98, not 100.
                percent = (int)(((float)(100 * i) / blockCount) + 0.5f);
                OnProgressChanged(percent);
            }

            int blockRemainder = length - blockCount * 32;

            if (blockRemainder != 0)
            {
                InitializeRAM1ReadCommand cmd11 = new InitializeRAM1ReadCommand((byte)blockRemainder, (ushort)(blockCount * 32), (ushort)blockRemainder);
                cmd11.Execute(_port);

                ReadNextRAM1BlockCommand cmd22 = new ReadNextRAM1BlockCommand();
                cmd22.Execute(_port);
                // Only the first blockRemainder bytes of the reply are kept.
                mem.Write(cmd22.Data, 0, blockRemainder);
            }

            mem.Position = 0;

            return mem;
        }

        /// <summary>
        /// Reads in frames of 224 bytes, each fetched as seven 32-byte blocks after its own setup.
        /// The last frame is cut to the bytes that remain. For length 500 there are 3 frames at
        /// offsets 0, 224 and 448, carrying 224, 224 and 52 bytes. Because of the extra +1, a
        /// length of 448 also gives 3 frames, and the third is skipped by the address check. This
        /// method does not change the speed; it runs at whatever rate an earlier ReadRAM1 call
        /// left.
        /// </summary>
        private MemoryStream ReadRAM2(int address, int length)
        {
            MemoryStream stream = new MemoryStream();
            byte blockNum = 224; // == (256 - 32)
            int frameCount = length / blockNum + 1;
            int bytesRead = 0;

            for (int i = 0; i < frameCount; ++i)
            {
                if (address < length)
                {
                    uint endBlockAddr;
                    // Если остаток больше чем 0, то устанавливаем количество считываемых байт, равное blockNum
                    if (address + blockNum < length)
                    {
                        endBlockAddr = blockNum;
                    }
                    // иначе - размер остатка
                    else
                    {
                        endBlockAddr = (uint)(length - address);
                    }

                    InitializeRAM2ReadCommand cmd1 = new InitializeRAM2ReadCommand(32, (uint)address, endBlockAddr);
                    cmd1.Execute(_port);

                    for (int j = 0; j < blockNum / 32; ++j)
                    {
                        ReadNextRAM2BlockCommand cmd2 = new ReadNextRAM2BlockCommand();
                        cmd2.Execute(_port);
                        
                        // Если блок содержит данные
                        if (cmd2.Data != null)
                        {
                            // Увеличиваем счетчик кол-ва считанных байт
                            bytesRead += cmd2.Data.Length;
                            // Пишем в выходной буфер
                            stream.Write(cmd2.Data, 0, cmd2.Data.Length);

                            // Увеличиваем процент выполнения
                            int percent = (int)(((float)(100 * bytesRead) / length) + 0.5f);
                            
                            // The byte count can exceed length because all seven blocks are read
                            // even in a shortened frame, so the percentage is capped.
                            if (percent > 100)
                            {
                                percent = 100;
                            }

                            OnProgressChanged(percent);
                        }
                    }
                }

                address += blockNum;
            }

            // Trims any bytes read beyond length; if fewer arrived, SetLength pads the stream with
            // zeros.
            stream.SetLength(length);
            stream.Position = 0;

            return stream;
        }

        /// <summary>
        /// Writes a file's bytes to RAM1 from 8192 in the same way Initialize does, but without the
        /// read-back check. A trailing part shorter than 32 bytes is not sent.
        /// </summary>
        private void TestInit(string file)
        {
            SetMaxConnectionSpeed();

            byte[] bytes = System.IO.File.ReadAllBytes(file);

            int address = 8192;

            InitializeRAM1WriteCommand cmd1 = new InitializeRAM1WriteCommand(32, (short)address, 24576);
            cmd1.Execute(_port);

            int frames = bytes.Length / 32;

            for (int i = 0; i < frames; i++)
            {
                WriteRAM1BlockCommand cmd2 = new WriteRAM1BlockCommand(bytes, i * 32, 32);
                cmd2.Execute(_port);

                int percent = (int)(((float)(100 * i) / frames));
                OnProgressChanged(percent);
            }

            FinalizeRAM1WriteCommand cmd3 = new FinalizeRAM1WriteCommand();
            cmd3.Execute(_port);
        }

        /// <summary>
        /// Writes a file to RAM2 in 224-byte frames at offsets i*224. Each frame is a setup, seven
        /// 32-byte block writes and a finalize. Bytes after the last whole frame are not written,
        /// and progress goes to the console, not to the event.
        /// </summary>
        private void WriteRAM2(string file)
        {
            byte[] bytes = System.IO.File.ReadAllBytes(file);

            int frameCount = bytes.Length / 224;

            SetMaxConnectionSpeed();

            for (int i = 0; i < frameCount; i++)
            {
                InitializeRAM2WriteCommand cmd1 = new InitializeRAM2WriteCommand(32, (UInt32)(i * 224), (UInt32)224);
                cmd1.Execute(_port);

                for (int j = 0; j < 7; j++)
                {
                    WriteRAM2BlockCommand cmd2 = new WriteRAM2BlockCommand(bytes, i * 224 + j * 32, 32);
                    cmd2.Execute(_port);
                }

                FinalizeRAM2WriteCommand cmd3 = new FinalizeRAM2WriteCommand();
                cmd3.Execute(_port);

                Console.WriteLine("Frame " + i + " of " + frameCount);
            }
        }

        /// <summary>
        /// Fills fields of the RAM1 image at absolute addresses minus the 0x2000 base, writes the
        /// whole image at raised thread priority, reads back 24576 bytes and compares them, then
        /// switches orientation detection. Bytes that are not set here keep their values from the
        /// resource image.
        /// </summary>
        public override void Initialize(int id, DateTime inititializeTime, int dayInterval, int nightInterval, int dayStart,
            int dayEnd, int hand, int cuff, bool childMode, bool enableOrient)
        {
            int address = 0x2000;
            // подготавливаем RAM1
            byte[] bytes = Properties.Resources.RAM1;
            bytes[0x2027 - address] = (byte)inititializeTime.Minute;      // время включения
            bytes[0x2028 - address] = (byte)inititializeTime.Hour;        // время включения
            bytes[0x2029 - address] = (byte)dayInterval;              // интервал дневных измерений
            bytes[0x202A - address] = (byte)dayInterval;              // интервал дневных измерений
            bytes[0x202E - address] = (byte)dayInterval;              // интервал дневных измерений
            // Offset from 0x6B by the interval above 15. For example, dayInterval 15 stores 0x6B,
            // and 30 stores 0x7A.
            bytes[0x2049 - address] = (byte)((int)0x6B + (dayInterval - 15));    // задержка дневных измерений
            bytes[0x202D - address] = (byte)dayStart;                 // начальный час дневных измерений
            bytes[0x2030 - address] = (byte)dayEnd;                   // конечный час дневных измерений
            bytes[0x2031 - address] = (byte)nightInterval;            // интервал ночных измерений
            bytes[0x204D - address] = (byte)0;                    // количество измерений
            bytes[0x2052 - address] = (byte)0;                    // состояние обследования
            // For example, dayStart 7 and dayEnd 22 store 16.
            bytes[0x2088 - address] = (byte)(dayEnd - dayStart + 1);  // количество дневных измерений
            // Four bytes at 0x2091, which is the address 8337 where ReadData starts and reads the
            // id back with BitConverter.
            System.BitConverter.GetBytes(id).CopyTo(bytes, 0x2091 - address);        // ID обследования
            bytes[0x2099 - address] = (byte)inititializeTime.Minute;      // время инициализации
            bytes[0x209A - address] = (byte)inititializeTime.Hour;        //  --"--
            bytes[0x209B - address] = (byte)inititializeTime.Day;         //  --"--
            bytes[0x209C - address] = (byte)inititializeTime.Month;       //  --"--
            int year = inititializeTime.Year;
            // The year is stored low byte first; ReadData rebuilds it as low + high * 256.
            bytes[0x209D - address] = (byte)(year % 256);             //  --"--
            bytes[0x209E - address] = (byte)((year / 256) % 256);     //  --"--
            bytes[0x21CD - address] = (byte)hand;             // сторона
            bytes[0x21CE - address] = (byte)cuff;             // тип манжеты
            if (childMode)                                        // режим детский
                bytes[0x21CF - address] = (byte)0x1;
            else
                bytes[0x21CF - address] = (byte)0;
            if (enableOrient)                                     // автоориентирование
                bytes[0x21D0 - address] = 0x1;
            else
                bytes[0x21D0 - address] = 0;
            bytes[0x229F - address] = 0xff;

            // Created before any exchange and disposed in the finally block, so it is released
            // even when the write or the check throws.
            ThreadPrioritySetter setter = new ThreadPrioritySetter(ThreadPriority.Highest);

            try
            {
                SetMaxConnectionSpeed();

                // The setup always announces 24576 bytes, and the check below indexes bytes up to
                // 24575, so the image must hold at least that many bytes.
                InitializeRAM1WriteCommand cmd1 = new InitializeRAM1WriteCommand(32, (short)address, 24576);
                cmd1.Execute(_port);

                int frames = bytes.Length / 32;

                for (int i = 0; i < frames; i++)
                {
                    WriteRAM1BlockCommand cmd2 = new WriteRAM1BlockCommand(bytes, i * 32, 32);
                    cmd2.Execute(_port);

                    // Truncated and computed before the block is counted, so the last value
                    // reported is below 100.
                    int percent = (int)(((float)(100 * i) / frames));
                    OnProgressChanged(percent);
                }

                FinalizeRAM1WriteCommand cmd3 = new FinalizeRAM1WriteCommand();
                cmd3.Execute(_port);

                // ReadRAM1 calls SetMaxConnectionSpeed again. The first mismatching byte throws,
                // so the orientation command is only sent after a verified write.
                MemoryStream ms = ReadRAM1(address, 24576);
                for (int i = 0; i < 24576; i++)     // проверка на то, что прибор все прочитал и записал
                {
                    if (ms.ReadByte() != bytes[i])
                        throw new Exception();
                }

                if (enableOrient)
                {
                    new EnableOrientDetectCommand().Execute(_port);
                }
                else
                {
                    new DisableOrientDetectCommand().Execute(_port);
                }
            }
            finally
            {
                if (setter != null)
                    setter.Dispose();
            }
        }

        //метод, возвращающий данные с прибора. Если обследование не закончено, возвращается null
        public override MonitoringSession ReadData()
        {
            // Priority returns to Normal later, after the RAM2 data have been read.
            Thread.CurrentThread.Priority = ThreadPriority.Highest;

            // 0x5B in the status byte means the session is still running, so there is nothing to
            // read yet.
            if (ReadByte(8274) == 0x5B)
                return null;

            // One byte, so at most 255 records are read.
            byte numOfMeasurements = ReadByte(8269);

            // Starts at the id field written by Initialize at 0x2091. Offsets in ms are counted
            // from this address.
            int fromAddress = 8337;
            int length = 1606;

            MemoryStream ms = ReadRAM1(fromAddress, length);
          
            byte[] buff = new byte[4];
            ms.Read(buff, 0, 4);
            int id = BitConverter.ToInt32(buff, 0);

            // The four bytes after the id are skipped.
            ms.Position += 4; //вторая часть ID

            //копируем время
            byte min = (byte)ms.ReadByte();
            byte hour = (byte)ms.ReadByte();
            byte day = (byte)ms.ReadByte();
            byte month = (byte)ms.ReadByte();
            int year = ms.ReadByte() + ms.ReadByte() * 256;
            // Bytes 0x2099 to 0x209E; the DateTime constructor throws if they do not form a valid
            // date.
            DateTime dateTime = new DateTime(year, month, day, hour, min, 0);

            // After 14 bytes this lands on offset 316, which is address 0x21CD, where Initialize
            // stores hand and then cuff.
            ms.Position += 302;

            Hand hand = (Hand)ms.ReadByte();
            Cuff cuff = (Cuff)ms.ReadByte();

            // chMode comes from 0x21CF, which Initialize fills from childMode. The next byte,
            // 0x21D0, is filled from enableOrient, and that byte sets the local childMode passed
            // to the session constructor; session.ChildMode is then set again from chMode.
            int chMode = ms.ReadByte();
            bool childMode = false;
            if (ms.ReadByte() == 1)
                childMode = true;

            // These addresses, 0x202D, 0x2030, 0x202E and 0x2031, lie before 8337, so they are
            // read one byte at a time instead of from ms.
            byte dayStart = ReadByte(8237);       //начальный час дневных измерений
            byte dayEnd = ReadByte(8240);         //конечный час дневных измерений
           
            int dayInterval = ReadByte(8238);     //дневной интервал
            int nightInterval = ReadByte(8241);   //ночной интервал

            // Measurement records start at offset 527, which is address 8864, and each takes 7
            // bytes.
            ms.Position = 527;

            int hourComplement = 0;
            int hourOld = 0;

            List<Measurement> measurements = new List<Measurement>();
            for (int i = 0; i < numOfMeasurements; i++)
            {
                Measurement measure = new Measurement();

                ms.ReadByte();                          //хрень какая-то
                measure.Number = i + 1;

                int hour100 = (byte)ms.ReadByte();

                // The time byte counts minutes from the session start and wraps at 256, so a drop
                // adds 256. For example, 240, 250, 4 become 240, 250 and 260 minutes.
                if (hour100 < hourOld)
                {
                    hourComplement += 256;
                }

                hourOld = hour100;

                measure.DateTime = dateTime.AddMinutes(hour100 + hourComplement);

                measure.Pulse = (byte)ms.ReadByte();
                measure.DAD = (byte)ms.ReadByte();
                measure.SAD = (byte)ms.ReadByte();
                measure.Error = (MeasureError)ms.ReadByte();
                measure.SrAD = (byte)ms.ReadByte();

                measurements.Add(measure);
            }

            // RAM2
            int pageCount = ReadByte(32763) / 0x10;
            int endAddr = pageCount * 0x8000;
            endAddr += ReadByte(32765) * 256 + ReadByte(32764) - 0x8000;

            MemoryStream baseStream = ReadRAM2(0, endAddr);

            ms = baseStream;

            // GetBuffer returns the underlying array, which may be longer than the stream, so the
            // scan below also tests j < endAddr.
            byte[] data = ms.GetBuffer();
            ms = new MemoryStream();

            int p1 = 0, p2 = 0;

            // For each 32 KB page, the scan searches backwards for the last byte that is not 0xFF
            // and copies the page up to it. This strips trailing 0xFF padding and joins the pages.
            // If a page has no such byte, p1 keeps its previous value.
            for (int i = 0; i < pageCount + 1; i++)
            {
                // Ищем в странице последний ненулевой и записываем его
                // содержимое в выходной поток
                for (int j = p2 + 32767; j >= p2; --j)
                {
                    if (j < endAddr && data[j] != 0xFF)
                    {
                        p1 = j;
                        break;
                    }
                }

                ms.Write(data, p2, p1 - p2 + 1);
                p2 += 0x8000;
            }

            Thread.CurrentThread.Priority = ThreadPriority.Normal;

            ms.Position = 0;

            foreach (Measurement measure in measurements)
            {
                // Parsing stops once the RAM2 data run out, and later measurements keep no stages.
                if (ms.Position == ms.Length) //если конец потока, выходим
                    break;

                // Canceled measurements have no RAM2 record and consume no bytes.
                if (measure.Error != MeasureError.Canceled)
                {
                    byte errorCode = (byte)measure.Error;
                    // These error codes have a fixed 3-byte record with no stages.
                    if (errorCode == 0x51 || errorCode == 0x52 || errorCode == 0x54)
                    {
                        //если в стадиях нет данных
                        ms.ReadByte(); //читаем 3 нулевых байта
                        ms.ReadByte();
                        ms.ReadByte();
                    }
                    else
                    {
                        ms.ReadByte(); //читаем номер измерения

                        // Each stage is a gain code, a threshold, oscillation intervals up to the
                        // 01 FE marker, a two-byte pressure stored low byte first, then A1 and A2.
                        // The FE FE marker, tested before each stage, closes the measurement.
                        while (!IsMeasurementEnd(ms)) // пока не конец измерения
                        {
                            PulsationsStage stage = new PulsationsStage();

                            stage.Gain = (byte)ms.ReadByte(); // берем коэффициент усиления
                            // Codes 0 to 3 map to 25, 50, 100 and 200; any other value is kept as
                            // read.
                            if (stage.Gain == 0)
                                stage.Gain = 25;
                            else if (stage.Gain == 1)
                                stage.Gain = 50;
                            else if (stage.Gain == 2)
                                stage.Gain = 100;
                            else if (stage.Gain == 3)
                                stage.Gain = 200;

                            stage.Thr = (byte)ms.ReadByte(); // берем порог

                            List<byte> intervals = new List<byte>();

                            while (!IsOSCEnd(ms)) //пока не конец выборки осцилляций
                                intervals.Add((byte)ms.ReadByte());  // добавляем новый интервал в список

                            stage.OSC = intervals.ToArray();


                            stage.Pressure = (byte)ms.ReadByte() + ms.ReadByte() * 256;

                            stage.A1 = (byte)ms.ReadByte();
                            stage.A2 = (byte)ms.ReadByte();

                            measure.PulsationsStages.Add(stage);
                        }
                    }

                }
            }

            //формируем обследование
            MonitoringSession session = new MonitoringSession(measurements, childMode,
                dayStart,
                dayEnd);

            session.ID = id;
            session.Name = string.Empty;
            session.DateTime = dateTime;
            session.Hand = hand;
            session.Cuff = cuff;
            session.DayInterval = dayInterval;
            session.NightInterval = nightInterval;

            if (chMode == 1)
                session.ChildMode = true;
            else
                session.ChildMode = false;

            return session;
        }

        /// <summary>
        /// Throws if the byte at the current position is not msrNum. FE FE right after it marks an
        /// error measurement, and then all three bytes are consumed. Otherwise the position is left
        /// unchanged.
        /// </summary>
        private bool IsErrorMeasurement(MemoryStream mem, int msrNum)
        {
            // Reaching the end throws a plain Exception, which aborts ReadData instead of yielding
            // a partial record.
            if (mem.Position >= mem.Length) //если конец потока, то выбрасываем исключение
                throw new Exception();

            byte[] bytes = mem.GetBuffer();
            long pos = mem.Position;

            if (bytes[pos] != msrNum) //если номер измерения непраивльный, то выбрасываем исключение
                throw new Exception();

            if (bytes[pos + 1] == 0xFE && bytes[pos + 2] == 0xFE) //в случае c FE FE это ошибочное измерение
            {
                mem.Position += 3;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Peeks at two bytes through the raw buffer and consumes them only when they are 01 FE. An
        /// interval byte of 1 followed by FE is therefore taken as the end marker.
        /// </summary>
        private bool IsOSCEnd(MemoryStream mem)
        {
            if (mem.Position >= mem.Length) //если конец потока, выбрасываем исключение
                throw new Exception();

            byte[] bytes = mem.GetBuffer();
            long pos = mem.Position;

            if (bytes[pos] == 0x01 && bytes[pos + 1] == 0xFE) //в случае 1 FE это конец выборки осцилляций
            {
                mem.Position += 2;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same peek-and-consume pattern as IsOSCEnd, using the FE FE marker. A stream that ends
        /// early throws.
        /// </summary>
        private bool IsMeasurementEnd(MemoryStream mem)
        {
            if (mem.Position >= mem.Length) //если конец потока, выбрасываем исключение
                throw new Exception();

            byte[] bytes = mem.GetBuffer();
            long pos = mem.Position;

            if (bytes[pos] == 0xFE && bytes[pos + 1] == 0xFE) //в случае FE FE это конец измерения
            {
                mem.Position += 2;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Closes the port and clears the field, so a second call does nothing.
        /// </summary>
        public override void Dispose()
        {
            if (_port != null)
            {
                _port.Close();
                _port = null;
            }
        }
    }

    /// <summary>
    /// Passes CommandType.StopExchange and 0 to the Command base. The class is abstract with an
    /// internal constructor, so only subclasses in this assembly can create it.
    /// </summary>
    abstract class StopExchangeCommand : Command
    {
        internal StopExchangeCommand() : base(CommandType.StopExchange, 0)
        {
        }
    }
}
