/*
 * Defines the single entry point that dynamically loaded plugin and I/O module types implement.
 */
namespace LANNOTRA
{
    public interface IPlugin
    {
        void Execute(CIO io, bool ifOffline);
    }
}
