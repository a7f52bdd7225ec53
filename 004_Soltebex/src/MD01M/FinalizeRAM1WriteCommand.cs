namespace Soltebex.MD01M
{
	/// <summary>
	/// Финализирует запись блока данных, начатую командой initialize.
	/// </summary>
	class FinalizeRAM1WriteCommand : Command
	{
		/// <summary>
		/// Has no payload; it closes a write begun by InitializeRAM1WriteCommand.
		/// </summary>
		internal FinalizeRAM1WriteCommand() : base(CommandType.FinalizeRAM1Write, 0) { }
	}
}
