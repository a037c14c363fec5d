/*
 * Kinds of JSON command: read, write or execute, with values 0 to 2.
 */
namespace TELDEVIA.CC.Core.Interfaces
{
    public enum CCJSONCommandType
    {
        READ,
        WRITE,
        EXECUTE,
    }
}
