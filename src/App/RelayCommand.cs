using System;
using System.Diagnostics;
using System.Windows.Input;

namespace App
{
    /// <summary>
    /// A command that runs an action, and can run as long as the flag it was given is set.
    /// </summary>
    public sealed class RelayCommand : ICommand
    {
        private readonly Action<object> mExecute;

        private readonly bool mCanExecute;

        public RelayCommand(Action<object> execute, bool canExecute)
        {
            mExecute = execute;
            mCanExecute = canExecute;
        }

        // The flag never changes, so there is nothing to announce.
        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter)
        {
            return mCanExecute;
        }

        public void Execute(object parameter)
        {
            mExecute(parameter);
        }
    }

    internal static class NavigationHandler
    {
        /// <summary>
        /// Hands the link to the shell, so it opens in the default browser.
        /// </summary>
        internal static void PerformNavigation(string url)
        {
            Process.Start(new ProcessStartInfo(url));
        }
    }
}
