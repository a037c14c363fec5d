/*
 * Delegate signatures for handlers that take one or two booleans, or a byte.
 */
namespace TELDEVIA.Fusion.Core.Interfaces
{
    public delegate void BoolHandler(bool y);

    public delegate void BoolBoolHandler(bool x, bool y);

    public delegate void ByteHandler(byte x);
}
