using System;
using System.IO.Ports;
using System.Text;

namespace Soltebex.MD01M
{
	/// <summary>
	/// Запрашивает у монитора его название.
	/// </summary>
	internal class RequestDeviceInfoCommand : Command
	{
		private string deviceName;

		public RequestDeviceInfoCommand() : base(CommandType.RequestDeviceInfo, 0) { }

		/// <summary>
		/// Читает название прибора из данных ответа и проверяет их контрольную сумму.
		/// </summary>
		public override void Execute(SerialPort port)
		{
			base.Execute(port);

			byte[] data = new byte[this.dataSize];
			for (int i = 0; i < this.dataSize; i++)
				data[i] = (byte)port.ReadByte();
			if (this.dataSize > 0 && CalculateCheckSum(data) != (byte)port.ReadByte())
				throw new Exception("Invalid check summ");

			this.deviceName = Encoding.ASCII.GetString(data);
		}

		/// <summary>
		/// Название прибора ("MD01"); null до выполнения команды.
		/// </summary>
		public string DeviceName
		{
			get { return this.deviceName; }
		}
	}
}
