namespace Soltebex.MD01M
{
	/// <summary>
	/// Переводит монитор на другую скорость обмена.
	/// </summary>
	internal class ChangeConnectionSpeedCommand : Command
	{
		public ChangeConnectionSpeedCommand(uint baud) : base(CommandType.ChangeConnectionSpeed, 4)
		{
			this.writer.Write(baud);
			WriteCheckSum();
		}
	}
}
