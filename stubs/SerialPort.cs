// Stand-in for the framework's System.IO.Ports.SerialPort (and the enums Parity, StopBits,
// Handshake), compiled into Soltebex.exe in its place off Windows (Soltebex.csproj). Mono's class
// cannot reach the monitor stand-in. Only the members the code calls are here. The other end of
// every port is the MD01M monitor stand-in (MonitorStandIn.cs): the port NAME is the file NAME.md01
// in the folder named by the environment variable MD01M_PORTS, matched without regard to case.
using System.Collections.Generic;
using Soltebex.Stubs;

namespace System.IO.Ports
{
    public enum Parity { None }

    public enum StopBits { One = 1 }

    public enum Handshake { None }

    /// <summary>
    /// Последовательный порт, на другом конце которого заглушка монитора MD01M.
    /// </summary>
    public class SerialPort : IDisposable
    {
        private MonitorStandIn monitor;
        private readonly Queue<byte> input = new Queue<byte>();

        public string PortName { get; set; }
        public int BaudRate { get; set; }
        public Parity Parity { get; set; }
        public int DataBits { get; set; }
        public StopBits StopBits { get; set; }
        public Handshake Handshake { get; set; }
        public int ReceivedBytesThreshold { get; set; }
        public int ReadTimeout { get; set; }
        public int WriteTimeout { get; set; }
        public bool DtrEnable { get; set; }
        public bool RtsEnable { get; set; }

        public bool IsOpen
        {
            get { return this.monitor != null; }
        }

        /// <summary>
        /// Имена портов: файлы *.md01 папки MD01M_PORTS без расширения.
        /// </summary>
        public static string[] GetPortNames()
        {
            return MonitorStandIn.GetPortNames();
        }

        /// <summary>
        /// Подключает монитор из файла PortName.md01; IOException, если его нет.
        /// </summary>
        public void Open()
        {
            if (IsOpen)
                throw new InvalidOperationException("The port is already open.");
            Attach(MonitorStandIn.Open(this.PortName));
        }

        internal void Attach(MonitorStandIn monitor)
        {
            this.monitor = monitor;
            this.input.Clear();
        }

        public void Close()
        {
            this.monitor = null;
            this.input.Clear();
        }

        public void Dispose()
        {
            Close();
        }

        public void DiscardInBuffer()
        {
            CheckOpen();
            this.input.Clear();
        }

        /// <summary>
        /// Передает байты монитору; его ответ ждет чтения в приемном буфере.
        /// </summary>
        public void Write(byte[] buffer, int offset, int count)
        {
            CheckOpen();
            foreach (byte b in this.monitor.Receive(buffer, offset, count))
                this.input.Enqueue(b);
        }

        /// <summary>
        /// Очередной принятый байт; TimeoutException, если монитор больше ничего не прислал.
        /// </summary>
        public int ReadByte()
        {
            CheckOpen();
            if (this.input.Count == 0)
                throw new TimeoutException("The operation has timed out.");
            return this.input.Dequeue();
        }

        private void CheckOpen()
        {
            if (!IsOpen)
                throw new InvalidOperationException("The port is closed.");
        }
    }
}
