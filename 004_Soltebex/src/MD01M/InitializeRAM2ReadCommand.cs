namespace Soltebex.MD01M
{
	/// <summary>
	/// Начинает чтение length байт RAM2 с адреса offset блоками по frameLength байт.
	/// </summary>
	internal class InitializeRAM2ReadCommand : Command
	{
		public InitializeRAM2ReadCommand(byte frameLength, uint offset, uint length) : base(CommandType.InitializeRAM2Read, 9)
		{
			this.writer.Write(frameLength);
			this.writer.Write(offset);
			this.writer.Write(length);
			WriteCheckSum();
		}
	}
}
