/*
 * Holds one labelled device information entry, made of a localized key and a string value, and
 * notifies listeners through ItemChangedEvent whenever either is assigned. Every assignment raises
 * the event, even when the new value equals the old one, and having no subscribers is allowed.
 */
using TELDEVIA.Fusion.Languages;
using TELDEVIA.Fusion.Admin.Interfaces;
using TELDEVIA.Fusion.Languages.Interfaces;

namespace TELDEVIA.Fusion.Admin.Misc
{
    public class DeviceInformationItem
    {
        #region Events

        public event DeviceInformationItemHandler ItemChangedEvent;

        private LocalString _key;
        public LocalString Key
        {
            get { return _key; }
            set
            {
                _key = value;
                OnItemChanged();
            }
        }

        private string _value;
        public string Value
        {
            get { return _value; }
            set 
            {
                _value = value;
                // Null, empty or whitespace values are replaced by a placeholder, so assigning "
                // " stores "- - -".
                if (string.IsNullOrWhiteSpace(_value))
                {
                    _value = "- - -";
                }
                OnItemChanged();
            }
        }

        #endregion

        #region Methods

        protected void OnItemChanged()
        {
            ItemChangedEvent?.Invoke(this);
        }

        #endregion
    }
}
