// Stand-in for the third-party IPAddressControlLib.IPAddressControl (an IPv4 address entry box;
// no package registry serves it): a text box holding "a.b.c.d" with the members ConnectDialog uses.
using System.Windows.Forms;

namespace IPAddressControlLib
{
    public class IPAddressControl : TextBox
    {
        /// <summary>The real control moves between its four fields with Tab; one box has none.</summary>
        public bool AllowInternalTab { get; set; }

        public bool AutoHeight
        {
            get { return AutoSize; }
            set { AutoSize = value; }
        }

        /// <summary>"...", the real control's text of an empty address, shows as an empty box.</summary>
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value == "..." ? string.Empty : value; }
        }

        /// <summary>True when any of the four fields is empty.</summary>
        public bool AnyBlank
        {
            get
            {
                string[] fields = Text.Split('.');
                return fields.Length < 4 || System.Array.Exists(fields, f => f.Trim().Length == 0);
            }
        }

        /// <summary>The four fields as bytes; an empty or unreadable field gives 0.</summary>
        public byte[] GetAddressBytes()
        {
            byte[] bytes = new byte[4];
            string[] fields = Text.Split('.');
            for (int i = 0; i < bytes.Length && i < fields.Length; i++)
            {
                byte.TryParse(fields[i].Trim(), out bytes[i]);
            }
            return bytes;
        }
    }
}
