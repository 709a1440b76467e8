/*
 * The protocol numbers an io's useProtocol holds, as the library classes compare them.
 */
namespace LANNOTRA
{
    public enum CProtocol : byte
    {
        Native = 0
    }
}
