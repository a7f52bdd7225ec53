/*
 * Command for the end-exchange type, carrying 0 as its second argument.
 */
namespace Soltebex.MD01M
{
	class EndExchangeCommand : Command
	{
		internal EndExchangeCommand()
			: base(CommandType.EndExchange, 0)
		{
		}
	}
}
