/*
 * Dialog settings for a WarningOrErrorMessage: a title key plus show and dismiss flags, both true
 * by default.
 */
namespace TELDEVIA.Fusion.Notifiers.Interfaces
{
    public class WarningDialogArgs
    {
        public bool ShowInDialog { get; set; } = true;
        public bool DialogDismissable { get; set; } = true;
        public WarningDialogArgs(string titleTextKey)
        {
            TitleKey = titleTextKey;
        }

        public string TitleKey { get; set; }
    }
}
