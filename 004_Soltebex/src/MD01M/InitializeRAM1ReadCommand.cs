namespace Soltebex.MD01M
{
	/// <summary>
	/// Начинает чтение length байт RAM1 с адреса offset блоками по frameLength байт.
	/// </summary>
	internal class InitializeRAM1ReadCommand : Command
	{
		public InitializeRAM1ReadCommand(byte frameLength, ushort offset, ushort length) : base(CommandType.InitializeRAM1Read, 5)
		{
			this.writer.Write(frameLength);
			this.writer.Write(offset);
			this.writer.Write(length);
			WriteCheckSum();
		}
	}
}
