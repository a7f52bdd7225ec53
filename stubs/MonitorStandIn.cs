// Stand-in for the MD01M blood-pressure monitor at the other end of the serial line (SerialPort.cs).
// The port NAME is the file NAME.md01 in the folder named by the environment variable MD01M_PORTS
// (matched without regard to case). The file is the monitor's memory image:
//   file bytes 0x0000-0x7FFF: RAM1, addresses 0x0000-0x7FFF (all 32768 must be there);
//   file bytes 0x8000-...:    RAM2 from address 0, as long as the rest of the file.
// It answers every command of the frame format that Soltebex.MD01M.Command defines, from the image
// alone; finalized writes and the orientation flag go back to the file. Its device name is "MD01".
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Text;
using Soltebex.MD01M;

namespace Soltebex.Stubs
{
    /// <summary>
    /// Заглушка монитора MD01M: отвечает на команды по образу памяти из файла.
    /// </summary>
    internal class MonitorStandIn
    {
        internal const string DeviceName = "MD01";
        internal const string Extension = ".md01";
        internal const int RAM1Size = 0x8000;
        internal const int OrientFlagAddress = 0x21D0;

        private readonly string path;
        private readonly byte[] ram1 = new byte[RAM1Size];
        private byte[] ram2;
        private readonly List<byte> request = new List<byte>();

        // Чтение или запись, начатые командой Initialize...: размер блока, адрес и остаток.
        private CommandType? transfer;
        private int block;
        private long address;
        private long rest;

        internal MonitorStandIn(string path)
        {
            this.path = path;
            byte[] image = File.ReadAllBytes(path);
            if (image.Length < RAM1Size)
                throw new IOException("The file " + path + " holds no RAM1 image of the monitor.");
            Array.Copy(image, this.ram1, RAM1Size);
            this.ram2 = new byte[image.Length - RAM1Size];
            Array.Copy(image, RAM1Size, this.ram2, 0, this.ram2.Length);
        }

        internal static string[] GetPortNames()
        {
            List<string> names = new List<string>();
            foreach (string file in ImageFiles())
            {
                string name = Path.GetFileName(file);
                if (name.Length > Extension.Length && name.EndsWith(Extension, StringComparison.OrdinalIgnoreCase))
                    names.Add(name.Substring(0, name.Length - Extension.Length));
            }
            return names.ToArray();
        }

        internal static MonitorStandIn Open(string portName)
        {
            foreach (string file in ImageFiles())
            {
                if (string.Equals(Path.GetFileName(file), portName + Extension, StringComparison.OrdinalIgnoreCase))
                    return new MonitorStandIn(file);
            }
            throw new IOException("The port '" + portName + "' does not exist.");
        }

        private static string[] ImageFiles()
        {
            string folder = Environment.GetEnvironmentVariable("MD01M_PORTS");
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
                return new string[0];
            return Directory.GetFiles(folder);
        }

        /// <summary>
        /// Открытый порт, подключенный к этому монитору.
        /// </summary>
        internal SerialPort Connect()
        {
            SerialPort port = new SerialPort();
            port.Attach(this);
            return port;
        }

        /// <summary>
        /// Принимает байты запроса; возвращает ответы на все полностью принятые кадры.
        /// </summary>
        internal byte[] Receive(byte[] buffer, int offset, int count)
        {
            for (int i = offset; i < offset + count; i++)
                this.request.Add(buffer[i]);

            MemoryStream replies = new MemoryStream();
            while (true)
            {
                while (this.request.Count > 0 && this.request[0] != Command.RequestStart)
                    this.request.RemoveAt(0);
                if (this.request.Count < Command.HeaderLength)
                    break;
                int n = this.request[2];
                int total = Command.HeaderLength + n + (n > 0 ? 1 : 0);
                if (this.request.Count < total)
                    break;

                byte[] reply = Answer(this.request.GetRange(0, total).ToArray());
                this.request.RemoveRange(0, total);
                replies.Write(reply, 0, reply.Length);
            }
            return replies.ToArray();
        }

        /// <summary>
        /// Кадр ответа на один кадр запроса.
        /// </summary>
        protected virtual byte[] Answer(byte[] frame)
        {
            byte type = frame[1];
            byte[] payload = new byte[frame[2]];
            Array.Copy(frame, Command.HeaderLength, payload, 0, payload.Length);

            byte[] data = null;
            if (payload.Length == 0 || Command.CheckSum(payload, 0, payload.Length) == frame[frame.Length - 1])
                data = Execute((CommandType)type, payload);
            if (data == null)
                return new byte[] { Command.ReplyStart, (byte)(type | Command.RefusedFlag), 0 };

            MemoryStream reply = new MemoryStream();
            reply.WriteByte(Command.ReplyStart);
            reply.WriteByte(type);
            reply.WriteByte((byte)data.Length);
            if (data.Length > 0)
            {
                reply.Write(data, 0, data.Length);
                reply.WriteByte(Command.CheckSum(data, 0, data.Length));
            }
            return reply.ToArray();
        }

        /// <summary>
        /// Выполняет команду; данные ответа или null, если монитор ее отклоняет.
        /// </summary>
        private byte[] Execute(CommandType type, byte[] p)
        {
            byte[] none = new byte[0];
            switch (type)
            {
                case CommandType.RequestDeviceInfo:
                    return Encoding.ASCII.GetBytes(DeviceName);
                case CommandType.ChangeConnectionSpeed:
                    return p.Length == 4 ? none : null;
                case CommandType.InitializeRAM1Read:
                case CommandType.InitializeRAM1Write:
                    if (p.Length != 5)
                        return null;
                    return Begin(type, p[0], BitConverter.ToUInt16(p, 1), BitConverter.ToUInt16(p, 3), RAM1Size) ? none : null;
                case CommandType.InitializeRAM2Read:
                case CommandType.InitializeRAM2Write:
                    if (p.Length != 9)
                        return null;
                    long limit = type == CommandType.InitializeRAM2Read ? this.ram2.Length : uint.MaxValue;
                    return Begin(type, p[0], BitConverter.ToUInt32(p, 1), BitConverter.ToUInt32(p, 5), limit) ? none : null;
                case CommandType.ReadNextRAM1Block:
                    if (this.transfer != CommandType.InitializeRAM1Read || this.rest == 0)
                        return null;
                    return Take(this.ram1);
                case CommandType.ReadNextRAM2Block:
                    return this.transfer == CommandType.InitializeRAM2Read ? Take(this.ram2) : null;
                case CommandType.WriteRAM1Block:
                    return Put(CommandType.InitializeRAM1Write, p) ? none : null;
                case CommandType.WriteRAM2Block:
                    return Put(CommandType.InitializeRAM2Write, p) ? none : null;
                case CommandType.FinalizeRAM1Write:
                case CommandType.FinalizeRAM2Write:
                    CommandType begun = type == CommandType.FinalizeRAM1Write ? CommandType.InitializeRAM1Write : CommandType.InitializeRAM2Write;
                    if (this.transfer != begun || this.rest != 0)
                        return null;
                    this.transfer = null;
                    Save();
                    return none;
                case CommandType.EnableOrientDetect:
                case CommandType.DisableOrientDetect:
                    this.ram1[OrientFlagAddress] = (byte)(type == CommandType.EnableOrientDetect ? 1 : 0);
                    Save();
                    return none;
                case CommandType.EndExchange:
                case CommandType.StopExchange:
                    this.transfer = null;
                    return none;
                default:
                    return null;
            }
        }

        private bool Begin(CommandType type, int block, long address, long length, long limit)
        {
            if (block == 0 || address + length > limit)
                return false;
            this.transfer = type;
            this.block = block;
            this.address = address;
            this.rest = length;
            return true;
        }

        private byte[] Take(byte[] memory)
        {
            byte[] data = new byte[Math.Min(this.block, this.rest)];
            Array.Copy(memory, this.address, data, 0, data.Length);
            this.address += data.Length;
            this.rest -= data.Length;
            return data;
        }

        private bool Put(CommandType begun, byte[] p)
        {
            if (this.transfer != begun || p.Length == 0 || p.Length > this.block || p.Length > this.rest)
                return false;
            byte[] memory = begun == CommandType.InitializeRAM1Write ? this.ram1 : this.ram2;
            if (this.address + p.Length > memory.Length)
            {
                // RAM2 grows with the file; new cells hold FF, as erased memory does.
                int old = this.ram2.Length;
                Array.Resize(ref this.ram2, (int)this.address + p.Length);
                for (int i = old; i < this.ram2.Length; i++)
                    this.ram2[i] = 0xFF;
                memory = this.ram2;
            }
            Array.Copy(p, 0, memory, this.address, p.Length);
            this.address += p.Length;
            this.rest -= p.Length;
            return true;
        }

        private void Save()
        {
            using (FileStream file = File.Create(this.path))
            {
                file.Write(this.ram1, 0, this.ram1.Length);
                file.Write(this.ram2, 0, this.ram2.Length);
            }
        }
    }
}
