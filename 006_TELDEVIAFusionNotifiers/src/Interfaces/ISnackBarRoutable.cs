/*
 * What a snack bar shows: text, an optional action label and callback, and display time.
 */
using TELDEVIA.Fusion.Core.Interfaces;
using System;
using TELDEVIA.Fusion.Languages.Interfaces;

namespace TELDEVIA.Fusion.Notifiers.Interfaces
{
    public interface ISnackBarRoutable
    {
        LocalString ActionText { get; set; }
        LocalString DisplayText { get; set; }
        VoidHandler ActionHandler { get; set; }
        TimeSpan    DisplayTime { get; set; }
    }
}
