/*
 * A WPF license activation dialog that works on one shared license view model and reports every
 * outcome in message boxes. The static constructor fetches that model once and builds the four
 * routed commands; each window binds to it and locks its inputs when a license is already held.
 * Activation checks the typed email and key, then starts a licensing client request whose
 * completion and exception events come back into this window. Success saves a license record,
 * locks the inputs and closes the window. Failures, and errors from loading a chosen license file,
 * are shown in a message box and the progress bar is hidden.
 */
using System;
using System.ComponentModel;
using System.Net.Mail;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;
using FirstFloor.ModernUI.Windows.Controls;
using SoftActivate.Licensing;
using YouViewer;

namespace App
{
    public sealed partial class ActivationWindow : ModernWindow, INotifyPropertyChanged
    {
        /// <summary>
        /// Static, so every ActivationWindow shares one model, fetched once in the static
        /// constructor.
        /// </summary>
        private static LicenseViewModel vm;
        private string _licensePath;

        #region DisplayField

        /// <summary>
        /// Setting the path raises PropertyChanged, with a resource string as the property name, so
        /// bindings refresh.
        /// </summary>
        public string LicensePath
        {
            get { return this._licensePath; }
            set
            {
                this._licensePath = value;
                OnPropertyChanged(StringResources.ReadString(1));
            }
        }

        #endregion

        #region Routed Commands

        public static RoutedUICommand ActivateLicenseCommand;
        public static RoutedUICommand RegisterLicenseCommand;
        public static RoutedUICommand CancelCommand;
        public static RoutedUICommand SelectLicenseCommand;

        #endregion

        #region Constructors

        static ActivationWindow()
        {
            vm = LicenseViewModel.GetInstance();
            // Each command takes its text and name from resource strings and is owned by
            // ActivationWindow.
            ActivateLicenseCommand = new RoutedUICommand(StringResources.ReadString(1469), StringResources.ReadString(1502), typeof(ActivationWindow));
            RegisterLicenseCommand = new RoutedUICommand(StringResources.ReadString(1519), StringResources.ReadString(1552), typeof(ActivationWindow));
            CancelCommand = new RoutedUICommand(StringResources.ReadString(1569), StringResources.ReadString(1582), typeof(ActivationWindow));
            SelectLicenseCommand = new RoutedUICommand(StringResources.ReadString(1595), StringResources.ReadString(1634), typeof(ActivationWindow));
        }

        public ActivationWindow()
        {
            InitializeComponent();
            // Binding to the shared model means fields typed here are read back through vm when
            // the license is saved.
            DataContext = vm;

            // An existing license locks the key, email and activate controls, so a second
            // activation can't start from this window.
            if (vm.HasLicense)
            {
                licenseKeyTextBox.IsEnabled = false;
                emailTextBox.IsEnabled = false;
                activateButton.IsEnabled = false;
            }
        }

        #endregion

        #region PropertyChange

        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(string name)
        {
            // The handler is copied to a local first so an unsubscribe between the null check and
            // the call can't leave it null.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(name));
        }

        #endregion

        #region ActivateLicenseCommand

        // Can Execute
        private void ActivateLicenseCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // All four commands report themselves as always executable; the first three only close
            // the window, and the select command does nothing.
            e.CanExecute = true;
        }

        // Execute
        private void ActivateLicenseCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            Close();
        }

        #endregion

        #region RegisterLicenseCommand

        // Can Execute
        private void RegisterLicenseCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        // Execute
        private void RegisterLicenseCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            Close();
        }

        #endregion

        #region CancelCommand

        // Can Execute
        private void CancelCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        // Execute
        private void CancelCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            Close();
        }

        #endregion

        #region SelectLicenseCommand

        // Can Execute
        private void SelectLicenseCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        // Execute
        private void SelectLicenseCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {

        }

        #endregion

        private void OnSelect(object sender, RoutedEventArgs e)
        {
            // A null path from the browser ends the method, so nothing is loaded.
            LicensePath = LicenseGate.BrowseLicenseFile();
            if (LicensePath == null)
            {
                return;
            }
            // The chosen file is copied to the licence file's place and checked; a refusal is
            // shown like a failed activation.
            try
            {
                LicenseGate.LoadLicense(LicensePath);
            }
            catch (Exception ex)
            {
                ProcessException2_Safe(ex);
            }
        }

        private void OnCancel(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult requires the window to have been opened with ShowDialog; WPF
            // throws otherwise.
            DialogResult = false;
            this.Close();
        }

        #region Activate a License

        private void OnActivate(object sender, RoutedEventArgs e)
        {
            // The error message is reset to a resource string before each attempt.
            vm.ErrorMessage = StringResources.ReadString(24);
            string email = emailTextBox.Text.Trim();
            // The trimmed email must match a pattern read from resources.
            Match regMatch = Regex.Match(email, StringResources.ReadString(31));
            // Any failed check shows a warning, marks the event handled and sends no request.
            if (!regMatch.Success || string.IsNullOrEmpty(licenseKeyTextBox.Text.Trim()) || !IsValidEmail(licenseKeyTextBox.Text.Trim()))
            {
                MessageBoxResult result = MessageBox.Show(StringResources.ReadString(70), StringResources.ReadString(149), MessageBoxButton.OK, MessageBoxImage.Warning);
                e.Handled = true;
                return;
            }
            // The progress bar stays visible until RequestComplete_Safeguard_1, HideProgress or
            // ProcessException2_Safe hides it.
            progressBar.Visibility = Visibility.Visible;
            ActivateOnlineWithStream();
        }

        /// <summary>
        /// The MailAddress constructor throws on text it can't parse, and the catch-all turns any
        /// such throw into false.
        /// </summary>
        private static bool IsValidEmail(string address)
        {
            try
            {
                MailAddress check = new MailAddress(address);
                return true;
            }
            catch
            {
                return false;
            }
        }

        private void ActivateOnlineWithStream()
        {
            // HasLicense is cleared before the request and set true again only in the valid branch
            // of RequestComplete.
            vm.HasLicense = false;

            // The client gets a resource string, the current hardware id, the trimmed email, null
            // and the product id.
            vm.Licensing = new LicensingClient(
                StringResources.ReadString(204),
                KeyHelper.GetCurrentHardwareId(),
                emailTextBox.Text.Trim(),
                null,
                AppSettings.productID);

            vm.Licensing.TimeValidationMethod = TIME_VALIDATION_METHOD.PREFER_INTERNET_TIME;
            // Handlers attach to the new client created for this attempt, so results come back to
            // this window.
            vm.Licensing.LicensingException += ProcessException_Safe;
            vm.Licensing.LicensingComplete += RequestComplete;
            // The outcome arrives through the two events above, not through a return value.
            vm.Licensing.BeginAcquireLicense();
        }


        private void RequestComplete()
        {
            if (vm.Licensing.IsLicenseValid())
            {
                // product activated
                LicenseInfo license = new LicenseInfo();

                // Key and name come from the bound model; the activation key, hardware id and
                // expiry come from the client and are written to both the saved record and the
                // model.
                license.LicenseKey = vm.LicenseKey.Trim();
                license.UserName = vm.Name.Trim();
                license.ActivationKey = vm.Licensing.ActivationKey;
                vm.ActivationKey = vm.Licensing.ActivationKey;
                license.HardwareId = vm.Licensing.HardwareId;
                vm.HardwareId = vm.Licensing.HardwareId;
                license.LicenseExpirationDate = vm.Licensing.LicenseExpirationDate;
                vm.Expires = vm.Licensing.LicenseExpirationDate;
                LicenseGate.SaveLicense(license);
                vm.HasLicense = true;

                // Dispatcher.Invoke runs the control changes on the window's UI thread; the return
                // skips the failure messages.
                this.Dispatcher.Invoke(new LicensingCompleteEventHandler(RequestComplete_Safeguard_1), new object[0]);
                return;
            }

            string msg;
            DateTime expires;
            // The license status picks the failure text; statuses without their own case fall to
            // the default message.
            switch (vm.Licensing.LicenseStatus)
            {
                case LICENSE_STATUS.InvalidActivationKey:
                    msg = StringResources.ReadString(295);
                    break;
                case LICENSE_STATUS.InvalidHardwareId:
                    msg = StringResources.ReadString(445);
                    break;
                case LICENSE_STATUS.Expired:
                    expires = vm.Licensing.LicenseExpirationDate;
                    // The expiry is spelled out as month, day and year between resource strings,
                    // so month 3 and day 7 appear as 3, then 7, then the year.
                    msg = string.Concat(new object[]
                    {
                        StringResources.ReadString(589),
                        expires.Month,
                        StringResources.ReadString(670),
                        expires.Day,
                        StringResources.ReadString(670),
                        expires.Year,
                        StringResources.ReadString(673)
                    });
                    msg = msg + StringResources.ReadString(676);
                    break;

                default:
                    msg = StringResources.ReadString(747);
                    msg = msg + StringResources.ReadString(776);
                    msg = msg + StringResources.ReadString(849);
                    break;
            }
            // Every failure message ends with a resource string and the application version.
            MessageBox.Show(msg + StringResources.ReadString(948) + AppSettings.Version, StringResources.ReadString(979), MessageBoxButton.OK, MessageBoxImage.Information);

            // Hiding the progress bar also goes through the dispatcher so the control is touched
            // on its own thread.
            this.Dispatcher.Invoke(new LicensingCompleteEventHandler(HideProgress), new object[0]);
        }

        private void RequestComplete_Safeguard_1()
        {
            // hide progress circle now
            progressBar.Visibility = Visibility.Hidden;
            // The inputs are locked the same way the constructor locks them for an existing
            // license.
            licenseKeyTextBox.IsEnabled = false;
            emailTextBox.IsEnabled = false;
            activateButton.IsEnabled = false;
            MessageBoxResult result = MessageBox.Show(StringResources.ReadString(1028), StringResources.ReadString(1097), MessageBoxButton.OK, MessageBoxImage.Information);
            Close();
        }

        private void HideProgress()
        {
            progressBar.Visibility = Visibility.Hidden;
        }

        void ProcessException_Safe(Exception ex)
        {
            // An exception during activation leaves the model marked unlicensed before the message
            // is marshalled to the UI thread.
            vm.HasLicense = false;
            this.Dispatcher.Invoke(new LicensingExceptionEventHandler(ProcessException2_Safe), new object[] { ex });
        }

        void ProcessException2_Safe(Exception ex)
        {
            // A message containing a resource substring gets a fixed resource text plus version;
            // any other shows the exception's own message.
            if (ex != null && !string.IsNullOrEmpty(ex.Message) && ex.Message.Contains(StringResources.ReadString(1134)))
            {
                MessageBoxResult result = MessageBox.Show(StringResources.ReadString(1159) + AppSettings.Version, StringResources.ReadString(979), MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else
            {
                MessageBox.Show(ex.Message + StringResources.ReadString(948) + AppSettings.Version, StringResources.ReadString(979), MessageBoxButton.OK, MessageBoxImage.Information);
            }
            // The progress bar is hidden after either message; OnSelect also reports through this
            // method directly.
            progressBar.Visibility = Visibility.Hidden;
        }
        #endregion
    }
}
