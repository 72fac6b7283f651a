/*
 * Shows the about panel, bound to the one AccountViewModel that all instances share, and opens its
 * hyperlinks outside the app.
 */
namespace App{
    using System;
    using System.Diagnostics;
    using System.Windows.Controls;
    using System.Windows.Navigation;

    public sealed partial class AboutView : UserControl {
        public AboutView()
        {
            this.InitializeComponent();
            this.DataContext = vm;
            // Each construction copies the current license from LicenseViewModel into that shared
            // view model.
            vm.License = LicenseViewModel.GetInstance().License;
        }

        private static AccountViewModel vm = AccountViewModel.GetInstance();

        private void WebLink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            // Marking the event handled stops the hyperlink from also navigating inside the
            // control.
            e.Handled = true;
        }
    }
}
