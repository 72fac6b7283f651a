/*
 * Binds the panel to a new ThemeViewModel, so each instance gets its own view model that no other
 * instance shares.
 */
namespace App{
    using System.Windows.Controls;

    public sealed partial class ThemePanelView : UserControl {
        public ThemePanelView()
        {
            this.InitializeComponent();
            this.DataContext = new ThemeViewModel();
        }
    }
}
