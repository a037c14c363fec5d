namespace TELDEVIA.Fusion.Core.Interfaces
{
    /// <summary>
    /// Shared delegate types used by the engine, lists and data set events.
    /// </summary>
    public delegate void VoidHandler();

    public delegate void ObjectHandler(object sender);
    public delegate void ObjectCollectionHandler(System.Collections.Generic.List<object> sender);

    public delegate void BoolHandler(bool y);

    public delegate void BoolBoolHandler(bool x, bool y);

    public delegate void ByteHandler(byte x);
}
