/*
 * An empty class whose instances are passed to progress listeners.
 */
namespace MHLab.Patch.Core.Client.Progresses
{
    public class UpdateProgress
    {
    }
}
