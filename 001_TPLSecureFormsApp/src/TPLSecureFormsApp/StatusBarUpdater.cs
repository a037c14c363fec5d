namespace TPLSecureFormsApp
{
    /// <summary>
    /// Handler of a configuration page's UpdateStatusBar event: the text for the main window's
    /// status bar.
    /// </summary>
    public delegate void StatusBarUpdater(string text);
}
