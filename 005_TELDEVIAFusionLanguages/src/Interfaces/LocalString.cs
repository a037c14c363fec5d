namespace TELDEVIA.Fusion.Languages.Interfaces
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using TELDEVIA.Fusion.Languages.Modules;

    /// <summary>
    /// <para>
    /// This object is used to hold a localized string.
    /// This object can also display the text key asssociated
    /// with localized strings.  If the localization key is
    /// <see cref="TextKey"/> and <see cref="UseAllCaps"/> is false,
    /// and no additional strings or arguments are provided, an
    /// implicit conversion to type <see cref="string"/> will
    /// convert to the localized (translated) string.
    /// </para>
    /// </summary>
    [Serializable]
    public class LocalString : INotifyPropertyChanged
    {
        #region Fields

        private object[] _args;
        private string _textKey;

        private bool _displayKeyInsteadOfText;

        #endregion

        #region Public Properties

        /// <summary>
        /// <para>
        /// Determines whether text is all fully capitalized.  
        /// Default value: false.
        /// </para>
        /// </summary>
        public bool UseAllCaps { get; set; }

        /// <summary>
        /// <para>
        /// This string identifier points to a localized
        /// string resource residing within the Core language
        /// file system.  If this string is empty, or does not
        /// exist within the language file or <see cref="string.Empty"/>
        /// </para>
        /// </summary>
        public string TextKey
        {
            get => _textKey;
            set
            {
                _textKey = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Tests for equality against the raw contents of each member of this class.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            if (obj is LocalString other)
            {
                // Compares the fields used to render the string, not the rendered text itself.
                if (other.TextKey != TextKey) return false;
                if (other.UseAllCaps != UseAllCaps) return false;
                if (other.DisplayKeyInsteadOfText != DisplayKeyInsteadOfText) return false;
                if (other.FinalString != FinalString) return false;

                // When only one side has args, the objects are not equal.
                if ((null == other._args) != (null == _args)) return false;
                if (null != other._args && null != _args)
                {
                    if (other._args.Length != _args.Length) return false;
                    for (var i = 0; i < other._args.Length; ++i)
                    {
                        // Elements are compared by value, so boxed values with equal content are
                        // equal.
                        if (!Equals(other._args[i], _args[i])) return false;
                    }
                }

                return true;
            }
            return false;
        }


        public void SetArgs(object[] args)
        {
            _args = args;
            OnPropertyChanged();
        }

        public bool DisplayKeyInsteadOfText
        {
            get => _displayKeyInsteadOfText;
            set
            {
                _displayKeyInsteadOfText = value;
                OnPropertyChanged();

            }
        }

        /// <summary>
        /// A suffix appended once after formatting. Changing it raises no PropertyChanged, unlike
        /// the other properties.
        /// </summary>
        public string FinalString { get; set; } = "";

        #endregion

        #region Constructors

        /// <summary>
        /// Protected constructor to (possibly) be called by child objects.
        /// </summary>
        protected LocalString() { }

        /// <summary>
        /// Construct an object with a text key.
        /// </summary>
        /// <param name="textKey"></param>
        public LocalString(string textKey)
        {
            TextKey = textKey;
        }

        /// <summary>
        /// Construct an object with a text key.
        /// </summary>
        /// <param name="textKey"></param>
        public LocalString(string textKey, params object[] args)
        {
            TextKey = textKey;
            // Set through the field, so unlike SetArgs this raises no PropertyChanged; nothing can
            // be subscribed yet anyway.
            _args = args;
        }

        /// <summary>
        /// Construct an object with a text key.
        /// </summary>
        /// <param name="textKey"></param>
        public LocalString(string textKey, bool displayKeyInsteadOfText)
        {
            DisplayKeyInsteadOfText = displayKeyInsteadOfText;
            TextKey = textKey;
        }

        /// <summary>
        /// Construct an object with a text key.
        /// </summary>
        /// <param name="textKey">The text key.</param>
        /// <param name="displayKeyInsteadOfText">Will always show the <paramref name="textKey"/> if true.</param>
        /// <param name="useAllCaps">Will show the entire <paramref name="textKey"/> in capital letters</param>
        /// <param name="addColon">Will add a colon ':' to the end of the text.</param>
        public LocalString(string textKey, bool displayKeyInsteadOfText, bool useAllCaps, bool addColon)
        {
            UseAllCaps = useAllCaps;
            // FinalString starts as "", so the suffix becomes ":".
            if (addColon) FinalString += ":";
            DisplayKeyInsteadOfText = displayKeyInsteadOfText;
            TextKey = textKey;
        }

        /// <summary>
        /// Construct an object with a text key.
        /// </summary>
        /// <param name="textKey">The text key.</param>
        /// <param name="displayKeyInsteadOfText">Will always show the <paramref name="textKey"/> if true.</param>
        /// <param name="useAllCaps">Will show the entire <paramref name="textKey"/> in capital letters</param>
        /// <param name="addColon">Will add a colon ':' to the end of the text.</param>
        /// <param name="addPeriod">Will add a period '.' to the end of the text.</param>
        public LocalString(string textKey, bool displayKeyInsteadOfText, bool useAllCaps, bool addColon, bool addPeriod)
        {
            UseAllCaps = useAllCaps;
            if (addColon) FinalString += ":";
            // With both flags set the suffix is ":." and is appended as one unit.
            if (addPeriod) FinalString += ".";
            DisplayKeyInsteadOfText = displayKeyInsteadOfText;
            TextKey = textKey;
        }

        /// <summary>
        /// Construct an object with a text key.
        /// </summary>
        /// <param name="textKey">The text key.</param>
        /// <param name="displayKeyInsteadOfText">Will always show the <paramref name="textKey"/> if true.</param>
        /// <param name="useAllCaps">Will show the entire <paramref name="textKey"/> in capital letters.</param>
        /// <param name="finalString">A string to the end of the translated text.</param>
        public LocalString(string textKey, bool displayKeyInsteadOfText, bool useAllCaps, string finalString)
        {
            UseAllCaps = useAllCaps;
            FinalString = finalString;
            DisplayKeyInsteadOfText = displayKeyInsteadOfText;
            TextKey = textKey;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Converts object to a concrete string.
        /// </summary>
        public override string ToString()
        {
            if (TextKey == null)
                return "";

            // DisplayKeyInsteadOfText skips translation but still applies args, the suffix and
            // upper-casing.
            string returnString = DisplayKeyInsteadOfText ? TextKey : TranslationManager.GetTranslation(TextKey);

            if (returnString == null)
            {
                returnString = "";
            }
            else
            {
                if (null != _args)
                    returnString = string.Format(returnString, _args);

                if (!string.IsNullOrEmpty(FinalString))
                {
                    // don't add ending string if it is already there
                    if (returnString.Length > FinalString.Length)
                    {
                        if (!returnString.Substring(returnString.Length - FinalString.Length, FinalString.Length).Equals(FinalString))
                        {
                            returnString += FinalString;
                        }
                    }
                    else
                    {
                        returnString += FinalString;
                    }
                }


                if (UseAllCaps)
                    returnString = returnString.ToUpper();
            }


            return returnString;
        }
        #endregion

        /// <summary>
        /// Handlers are excluded from serialization so subscribers are not serialized along with
        /// the string.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

    }
}
