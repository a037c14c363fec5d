using System.Windows.Forms;
using TELDEVIA.CC.Core.Interfaces;
using TrakProLiteClassLibrary;
using TrakProLiteSecureDialogues;

namespace TPLSecureFormsApp
{
    public partial class ZoneConfigurationPage : UserControl
    {
        /// <summary>
        /// Static array shared by all page instances; element changes affect every page.
        /// </summary>
        private static string[] unitsAll = { "Counts", "Counts/ft³", "Counts/m³" };
    }
}
