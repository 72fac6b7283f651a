/*
 * Holds the account details shown to the user as one shared instance, which GetInstance creates on
 * its first call. User name and version are read from AppSettings when that instance is built.
 * Each setter raises a change notice for bindings, even when the new value equals the old one.
 */
using System;

namespace App
{
	public sealed class AccountViewModel : NotifyPropertyBase
	{
		private string mUserEmail;

		RelayCommand mNavigateCommand = null;

		private static AccountViewModel mInstance;

		private string mUserName = AppSettings.UserName;

		private string mVersion = AppSettings.Version;

		private General.Security.License mLicense;

		public string UserName
		{
			get
			{
				return mUserName;
			}
			set
			{
				mUserName = value;
				RaisePropertyChanged(nameof(UserName));
			}
		}

		public string UserEmail
		{
			get
			{
				return mUserEmail;
			}
			set
			{
				mUserEmail = value;
				RaisePropertyChanged(nameof(UserEmail));
			}
		}

		public string Version
		{
			get
			{
				return mVersion;
			}
			set
			{
				mVersion = value;
				RaisePropertyChanged(nameof(Version));
			}
		}

		public General.Security.License License
		{
			get
			{
				return mLicense;
			}
			set
			{
				mLicense = value;
				RaisePropertyChanged(nameof(License));
			}
		}

		public RelayCommand NavigateCommand
		{
			get
			{
				if (mNavigateCommand == null)
				{
					// Built on first read and reused after that, so every binding gets the same
					// command object.
					mNavigateCommand = new RelayCommand(OnNavigate, true);
				}

				return mNavigateCommand;
			}
		}

		private void OnNavigate(object parameter)
		{
            // A parameter that is not a string reaches PerformNavigation as null.
            NavigationHandler.PerformNavigation(parameter as string);
		}

		internal static AccountViewModel GetInstance()
		{
			if (mInstance == null)
			{
				mInstance = new AccountViewModel();
			}

			return mInstance;
		}
	}
}
