using System;
using System.IO.Ports;

namespace Soltebex.MD01M
{
	/// <summary>
	/// Представляет команду Read (RAM 2 block).
	/// </summary>
	class ReadNextRAM2BlockCommand : Command
	{

		//Данные.
		private byte[] data;

		/// <summary>
		/// Конструктор.
		/// </summary>
		internal ReadNextRAM2BlockCommand() : base(CommandType.ReadNextRAM2Block, 0) { }

		/// <summary>
		/// Выполняет команду.
		/// </summary>
		public override void Execute(System.IO.Ports.SerialPort port)
		{
			// The base call sends the command and sets dataSize from the reply; it must run before
			// the payload is read.
			base.Execute(port);

			// Если возвращаемых данных нет, то возврат.
			if (this.dataSize == 0) return;
			
			// Чтение блока данных.
			this.data = new byte[this.dataSize];
			// ReadByte blocks until a byte arrives or the port timeout fires, so a short reply
			// ends in an exception, not in a partial array.
			for (int i = 0; i < this.dataSize; i++)
				data[i] = (byte)port.ReadByte();

			// Контрольная сумма.
			byte checkSum = (byte)port.ReadByte();

			// Проверка контрольной суммы.
			if (CalculateCheckSum(data) != checkSum) throw new Exception("Invalid check summ");
		}

		/// <summary>
		/// Данные.
		/// </summary>
		public byte[] Data
		{
			get { return this.data; }
		}
	}
}
