namespace Soltebex.MD01M
{
	/// <summary>
	/// Передает очередной блок записи в RAM2: count байт массива data с позиции offset.
	/// </summary>
	internal class WriteRAM2BlockCommand : Command
	{
		public WriteRAM2BlockCommand(byte[] data, int offset, int count) : base(CommandType.WriteRAM2Block, count)
		{
			this.writer.Write(data, offset, count);
			WriteCheckSum();
		}
	}
}
