namespace Soltebex.MD01M
{
	/// <summary>
	/// Представляет команду Initialize (RAM1 write).
	/// </summary>
	class InitializeRAM1WriteCommand : Command
	{
		/// <summary>
		/// Конструктор.
		/// </summary>
		internal InitializeRAM1WriteCommand(byte frameLength, short offset, short length) : base(CommandType.InitializeRAM1Write, 5)
		{
			// The argument order and types make the 5-byte payload: one byte frame length, then
			// two shorts, written in the writer's byte order.
			this.writer.Write(frameLength);
			this.writer.Write(offset);
			this.writer.Write(length);
			// The checksum covers the fields written above, so any new field must be written
			// before this call.
			WriteCheckSum();
		}
	}
}
