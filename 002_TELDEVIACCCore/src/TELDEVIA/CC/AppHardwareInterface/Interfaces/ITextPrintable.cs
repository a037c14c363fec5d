/*
 * Text printing contract: one method returns the next line and the other reports whether printing
 * is complete.
 */
namespace TELDEVIA.CC.AppHardwareInterface.Interfaces
{
    public interface ITextPrintable
    {
        string GetNextLinePrint();
        bool PrintComplete();    
    }
}
