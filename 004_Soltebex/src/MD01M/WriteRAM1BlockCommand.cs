namespace Soltebex.MD01M
{
	/// <summary>
	/// Передает очередной блок записи в RAM1: count байт массива data с позиции offset.
	/// </summary>
	internal class WriteRAM1BlockCommand : Command
	{
		public WriteRAM1BlockCommand(byte[] data, int offset, int count) : base(CommandType.WriteRAM1Block, count)
		{
			this.writer.Write(data, offset, count);
			WriteCheckSum();
		}
	}
}
