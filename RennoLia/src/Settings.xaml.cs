using System.Windows.Controls;

namespace RennoLia
{
    /// <summary>
    /// The settings page: SettingsInterface sets and reads its options and sliders.
    /// </summary>
    public partial class Settings : UserControl
    {
        public Settings()
        {
            InitializeComponent();
        }
    }
}
