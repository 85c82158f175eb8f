using System.Windows;
using System.Windows.Controls;

namespace GlobalHookDemo.Views
{
    /// <summary>
    /// Interaction logic for SettingsWindow.xaml
    /// </summary>
    public partial class SettingsWindow : Window
    {
        public SettingsWindow()
        {
            // Loads the XAML; its label text comes from TranslateExtension.
            InitializeComponent();
        }
    }
}
