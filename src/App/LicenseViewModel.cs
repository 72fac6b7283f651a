using System;
using SoftActivate.Licensing;

namespace App
{
	/// <summary>
	/// The licence state shared by the licence check, the activation window and the about page.
	/// </summary>
	public sealed class LicenseViewModel : NotifyPropertyBase
	{
		private static LicenseViewModel mInstance;

		private General.Security.License mLicense;
		private string mRegisteredUser;
		private string mModulePath;
		private bool mIsTrial;
		private bool mIsValid;
		private string mGuidParams;
		private DateTime mDateValid;
		private int mDaysFree;
		private string mCompanyName;
		private bool mHasLicense;
		private string mErrorMessage;
		private LicensingClient mLicensing;
		private string mLicenseKey;
		private string mName;
		private string mActivationKey;
		private string mHardwareId;
		private DateTime mExpires;

		public General.Security.License License
		{
			get
			{
				return mLicense;
			}
			set
			{
				// Every setter raises PropertyChanged even when the value is unchanged, so
				// bindings refresh on each assignment.
				mLicense = value;
				RaisePropertyChanged(nameof(License));
			}
		}

		public string RegisteredUser
		{
			get
			{
				return mRegisteredUser;
			}
			set
			{
				mRegisteredUser = value;
				RaisePropertyChanged(nameof(RegisteredUser));
			}
		}

		public string ModulePath
		{
			get
			{
				return mModulePath;
			}
			set
			{
				mModulePath = value;
				RaisePropertyChanged(nameof(ModulePath));
			}
		}

		public bool IsTrial
		{
			get
			{
				return mIsTrial;
			}
			set
			{
				mIsTrial = value;
				RaisePropertyChanged(nameof(IsTrial));
			}
		}

		public bool IsValid
		{
			get
			{
				return mIsValid;
			}
			set
			{
				mIsValid = value;
				RaisePropertyChanged(nameof(IsValid));
			}
		}

		public string GuidParams
		{
			get
			{
				return mGuidParams;
			}
			set
			{
				mGuidParams = value;
				RaisePropertyChanged(nameof(GuidParams));
			}
		}

		public DateTime DateValid
		{
			get
			{
				return mDateValid;
			}
			set
			{
				mDateValid = value;
				RaisePropertyChanged(nameof(DateValid));
			}
		}

		public int DaysFree
		{
			get
			{
				return mDaysFree;
			}
			set
			{
				mDaysFree = value;
				RaisePropertyChanged(nameof(DaysFree));
			}
		}

		public string CompanyName
		{
			get
			{
				return mCompanyName;
			}
			set
			{
				mCompanyName = value;
				RaisePropertyChanged(nameof(CompanyName));
			}
		}

		public bool HasLicense
		{
			get
			{
				return mHasLicense;
			}
			set
			{
				mHasLicense = value;
				RaisePropertyChanged(nameof(HasLicense));
			}
		}

		public string ErrorMessage
		{
			get
			{
				return mErrorMessage;
			}
			set
			{
				mErrorMessage = value;
				RaisePropertyChanged(nameof(ErrorMessage));
			}
		}

		public LicensingClient Licensing
		{
			get
			{
				return mLicensing;
			}
			set
			{
				mLicensing = value;
				RaisePropertyChanged(nameof(Licensing));
			}
		}

		public string LicenseKey
		{
			get
			{
				return mLicenseKey;
			}
			set
			{
				mLicenseKey = value;
				RaisePropertyChanged(nameof(LicenseKey));
			}
		}

		public string Name
		{
			get
			{
				return mName;
			}
			set
			{
				mName = value;
				RaisePropertyChanged(nameof(Name));
			}
		}

		public string ActivationKey
		{
			get
			{
				return mActivationKey;
			}
			set
			{
				mActivationKey = value;
				RaisePropertyChanged(nameof(ActivationKey));
			}
		}

		public string HardwareId
		{
			get
			{
				return mHardwareId;
			}
			set
			{
				mHardwareId = value;
				RaisePropertyChanged(nameof(HardwareId));
			}
		}

		public DateTime Expires
		{
			get
			{
				return mExpires;
			}
			set
			{
				mExpires = value;
				RaisePropertyChanged(nameof(Expires));
			}
		}

		/// <summary>
		/// Call this from one thread only: two first calls at the same moment could each create an
		/// instance.
		/// </summary>
		internal static LicenseViewModel GetInstance()
		{
			if (mInstance == null)
			{
				mInstance = new LicenseViewModel();
			}

			return mInstance;
		}
	}
}
