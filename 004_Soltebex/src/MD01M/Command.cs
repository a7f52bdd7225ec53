// Frame format of the exchange with the MD01M monitor (the project's own; the monitor stand-in in
// stubs/ follows it through the constants and CheckSum below).
//
//   request (computer -> monitor): 55 TT NN [payload, NN bytes  CS]
//   reply   (monitor -> computer): AA TT NN [data, NN bytes     CS]
//
//   TT  command code (CommandType). A reply with TT | 80 (and NN = 0) means the monitor refused
//       the command: wrong arguments, wrong order, address out of range or a bad checksum.
//   NN  length of the payload or data, 0..255. CS follows only when NN > 0.
//   CS  checksum of the payload or data bytes alone: the bitwise NOT of their sum modulo 256.
//   Numbers are little-endian.
//
//   code   command                    request payload                            reply data
//   01     RequestDeviceInfo          -                                          device name, ASCII ("MD01")
//   02     ChangeConnectionSpeed      baud: uint32                               -
//   10     InitializeRAM1Read         block: byte, address, length: uint16       -
//   11     ReadNextRAM1Block          -                                          next block of the range;
//                                                                                refused once it is exhausted
//   12     InitializeRAM1Write        block: byte, address, length: int16        -
//   13     WriteRAM1Block             the bytes, one block at most               -
//   14     FinalizeRAM1Write          - (refused unless the whole length came)   -
//   20     InitializeRAM2Read         block: byte, address, length: uint32       -
//   21     ReadNextRAM2Block          -                                          next block; NN = 0 once exhausted
//   22     InitializeRAM2Write        block: byte, address, length: uint32       -
//   23     WriteRAM2Block             the bytes, one block at most               -
//   24     FinalizeRAM2Write          - (refused unless the whole length came)   -
//   30/31  Enable/DisableOrientDetect - (sets the flag at RAM1 21D0 to 1/0)      -
//   40/41  EndExchange/StopExchange   - (drops an unfinished read or write)      -
// RAM1 addresses run 0000-7FFF, RAM2 addresses from 0. A finalized write is kept by the monitor.
using System;
using System.IO;
using System.IO.Ports;

namespace Soltebex.MD01M
{
	/// <summary>
	/// Команда монитору: собирает кадр запроса, отправляет его и разбирает заголовок ответа.
	/// </summary>
	internal abstract class Command
	{
		internal const byte RequestStart = 0x55;
		internal const byte ReplyStart = 0xAA;
		internal const byte RefusedFlag = 0x80;
		internal const int HeaderLength = 3;

		private readonly CommandType type;
		private readonly int payloadLength;
		private readonly MemoryStream frame = new MemoryStream();

		/// <summary>
		/// Запись полезной нагрузки кадра запроса (за заголовком).
		/// </summary>
		protected BinaryWriter writer;

		/// <summary>
		/// Длина данных ответа, заданная его заголовком.
		/// </summary>
		protected int dataSize;

		/// <summary>
		/// Начинает кадр запроса; наследник дописывает payloadLength байт и контрольную сумму.
		/// </summary>
		protected Command(CommandType type, int payloadLength)
		{
			if (payloadLength < 0 || payloadLength > 255)
				throw new ArgumentOutOfRangeException("payloadLength");

			this.type = type;
			this.payloadLength = payloadLength;
			this.writer = new BinaryWriter(this.frame);
			this.writer.Write(RequestStart);
			this.writer.Write((byte)type);
			this.writer.Write((byte)payloadLength);
		}

		/// <summary>
		/// Отправляет кадр и читает заголовок ответа: он должен отвечать этой команде.
		/// Данные ответа (dataSize байт и контрольную сумму) читает наследник.
		/// </summary>
		public virtual void Execute(SerialPort port)
		{
			this.writer.Flush();
			int expected = HeaderLength + this.payloadLength + (this.payloadLength > 0 ? 1 : 0);
			if (this.frame.Length != expected)
				throw new InvalidOperationException("Кадр команды " + this.type + " собран не полностью");

			port.DiscardInBuffer();
			port.Write(this.frame.GetBuffer(), 0, (int)this.frame.Length);

			if (port.ReadByte() != ReplyStart)
				throw new Exception("Нет начала кадра ответа на команду " + this.type);
			int replyType = port.ReadByte();
			int size = port.ReadByte();
			if (replyType == ((byte)this.type | RefusedFlag))
				throw new Exception("Монитор отклонил команду " + this.type);
			if (replyType != (byte)this.type)
				throw new Exception("Ответ не на команду " + this.type);

			this.dataSize = size;
		}

		/// <summary>
		/// Дописывает контрольную сумму полезной нагрузки, записанной после заголовка.
		/// </summary>
		protected void WriteCheckSum()
		{
			this.writer.Flush();
			this.writer.Write(CheckSum(this.frame.GetBuffer(), HeaderLength, (int)this.frame.Length - HeaderLength));
		}

		/// <summary>
		/// Контрольная сумма данных ответа.
		/// </summary>
		protected byte CalculateCheckSum(byte[] data)
		{
			return CheckSum(data, 0, data.Length);
		}

		/// <summary>
		/// Контрольная сумма кадра: инверсия суммы байтов по модулю 256.
		/// </summary>
		internal static byte CheckSum(byte[] data, int offset, int count)
		{
			int sum = 0;
			for (int i = offset; i < offset + count; i++)
				sum += data[i];
			return (byte)~sum;
		}
	}
}
