/*
 * Declares sound control: play a beep and report whether sound is on.
 */
namespace TELDEVIA.Fusion.Admin.Interfaces.Managers
{
    public interface ISoundManager
    {
        void Beep();
        bool IsSoundOn();
    }
}
