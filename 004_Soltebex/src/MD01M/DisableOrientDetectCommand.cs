using System.IO.Ports;

namespace Soltebex.MD01M
{
	/// <summary>
	/// Предоставляет команду Disable orient detect.
	/// </summary>
	class DisableOrientDetectCommand : Command
	{
		/// <summary>
		/// Конструктор.
		/// </summary>
		public DisableOrientDetectCommand() : base(CommandType.DisableOrientDetect, 0) { }
	}
}
