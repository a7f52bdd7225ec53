namespace Soltebex.MD01M
{
	/// <summary>
	/// Начинает запись length байт RAM2 с адреса offset блоками по frameLength байт.
	/// </summary>
	internal class InitializeRAM2WriteCommand : Command
	{
		public InitializeRAM2WriteCommand(byte frameLength, uint offset, uint length) : base(CommandType.InitializeRAM2Write, 9)
		{
			this.writer.Write(frameLength);
			this.writer.Write(offset);
			this.writer.Write(length);
			WriteCheckSum();
		}
	}
}
