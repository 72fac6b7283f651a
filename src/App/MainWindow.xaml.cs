using System.Windows;
using FirstFloor.ModernUI.Windows.Controls;

namespace App
{
    /// <summary>
    /// The download queue with its clipboard import, and the program's pages.
    /// </summary>
    public sealed partial class MainWindow : ModernWindow
    {
        public MainWindow()
        {
            InitializeComponent();
            DataContext = VideoEntrySource.Instance;
        }

        private void OnImportClicked(object sender, RoutedEventArgs e)
        {
            ClipboardImporter.ImportFromClipboard();
        }
    }
}
