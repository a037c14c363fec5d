/*
 * Lists the Wi-Fi connection states, including waiting for a password.
 */
namespace TELDEVIA.Fusion.Admin.Interfaces
{
    public enum WifiStates
    {
        Disconnected = 0,
        Connected = 1,
        Connecting = 2,
        WaitingForPassword = 3
    }
}
