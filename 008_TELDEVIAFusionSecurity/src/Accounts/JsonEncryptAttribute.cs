/*
 * A marker attribute for properties that holds no data or logic.
 */
using System;

namespace TELDEVIA.Fusion.Security.Accounts
{
    [AttributeUsage(AttributeTargets.Property)]
    public class JsonEncryptAttribute : Attribute
    {
        public JsonEncryptAttribute()
        {
        }
    }
}
