/*
 * Declares reusable void callback signatures, one per combination of argument types. Events
 * elsewhere can share a delegate type this way instead of each declaring their own. The interfaces
 * in this assembly raise their events through VoidHandler.
 */
using System;
using System.Collections.Generic;

namespace TELDEVIA.Fusion.Core.Interfaces
{
    public delegate void VoidHandler();
    public delegate void ObjectHandler(object  obj);
    public delegate void ObjectCollectionHandler(List<object> objects);
    public delegate void DateTimeHandler(DateTime dt);
    public delegate void DoubleHandler(double x);
    public delegate void ShortHandler(short x);
    public delegate void IntHandler(int x);
    public delegate void LongHandler(long x);
    public delegate void FloatHandler(float x);
    public delegate void DoubleBoolHandler(double x, bool y);
    public delegate void IntBoolHandler(int x, bool y);
    public delegate void DoubleDoubleHandler(double x, double y);
    /// <summary>
    /// Takes System.Enum, so a handler receives any enum value boxed and must cast it or compare it
    /// to learn its concrete type.
    /// </summary>
    public delegate void EnumHandler(Enum x);
    public delegate void EnumBoolHandler(Enum x, bool y);
    public delegate void EnumLongHandler(System.Enum x, long y);
    public delegate void EnumShortHandler(System.Enum x, short y);
    public delegate void EnumIntHandler(System.Enum x, int y);
    public delegate void StringHandler(string x);
    public delegate void StringEnumHandler(string x, System.Enum y);
    public delegate void StringBoolHandler(string x, bool y);
    public delegate void IntBoolBoolHandler(int z, bool x, bool y);
}
