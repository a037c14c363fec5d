/*
 * Base for alerts stored by AlertsModule: each exposes an AlertId, and OnPropertyChanged, with the
 * caller's member name filled in, lets AlertsModule relay changes as AlertChangedEvent.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using TELDEVIA.Fusion.Notifiers.Properties;

namespace TELDEVIA.Fusion.Notifiers.Interfaces
{
    public abstract class Alert : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public abstract string AlertId { get; }
    }
}
