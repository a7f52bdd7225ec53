namespace Soltebex.MD01M
{
	/// <summary>
	/// Завершает запись в RAM2, начатую InitializeRAM2WriteCommand.
	/// </summary>
	internal class FinalizeRAM2WriteCommand : Command
	{
		public FinalizeRAM2WriteCommand() : base(CommandType.FinalizeRAM2Write, 0) { }
	}
}
