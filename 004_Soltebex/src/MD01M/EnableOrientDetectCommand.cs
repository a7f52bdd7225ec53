/*
 * Command preset with CommandType.EnableOrientDetect and 0 passed to its base.
 */
namespace Soltebex.MD01M
{
    internal class EnableOrientDetectCommand : Command
    {
        public EnableOrientDetectCommand()
            :base(CommandType.EnableOrientDetect,0)
        { 
        
        }
    }
}
