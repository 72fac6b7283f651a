/*
 * Decides at start-up whether the application runs licensed, on a trial or under an activation
 * prompt. CheckLicense is the entry point: it first calls RestoreLicense, which reads a
 * binary-serialized license record into the shared LicenseViewModel singleton. It then branches on
 * that model, on whether a license file exists, and otherwise on a trial day count built from
 * directory creation times and a server-supplied date. Several branches open an ActivationWindow,
 * act on the RegisteredUser value found in the model afterwards, and then call
 * StorageHelper.Initialize. SaveLicense and RestoreLicense share one lock object and one key file
 * path.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using General.Security;
using General.Security.LicenseAuthorization;
using System.Windows;
using System.Windows.Forms;
using SoftActivate.Licensing;

namespace App
{
    static class LicenseGate
    {
        /// <summary>
        /// Lock shared by RestoreLicense and SaveLicense, so that threads of this process do not
        /// deserialize and serialize the key file at the same moment; it is held only around those
        /// calls, not while the file is opened.
        /// </summary>
        static readonly object obj = new object();
        /// <summary>
        /// Singleton state that is read and written throughout: RestoreLicense and ActivateFromFile
        /// fill it, and CheckLicense and the activation helpers branch on it.
        /// </summary>
        static LicenseViewModel licenseModel = LicenseViewModel.GetInstance();
        /// <summary>
        /// Built once, when the type is first used, from fixed settings values; within this class
        /// it is reached only through SoftTemplate.
        /// </summary>
        static SoftActivate.Licensing.LicenseTemplate lics = new LicenseTemplate(IntValues.Of(380), IntValues.Of(384), AppSettings.eccpk, null, IntValues.Of(388), IntValues.Of(392), AppSettings.productID.ToString());

        /// <summary>
        /// Assigning a new template replaces the one later readers of this property get.
        /// </summary>
        internal static SoftActivate.Licensing.LicenseTemplate SoftTemplate { get => lics; set => lics = value; }

        /// <summary>
        /// Returns the chosen path only when the dialog result is OK; any other result gives null,
        /// which callers must handle.
        /// </summary>
        internal static string BrowseLicenseFile()
        {
            OpenFileDialog open = new OpenFileDialog();
            open.Title = StringResources.ReadString(1647);
            open.Filter = StringResources.ReadString(1595);
            if (open.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                return open.FileName;
            }
            return null;
        }

        /// <summary>
        /// Copies the chosen file over the fixed license path, loads the license from that copy,
        /// runs Tools.IsLicensed on it, shows an information box and returns the loaded license.
        /// Errors from the copy or the load are not caught here and reach the caller; an existing
        /// license file is overwritten.
        /// </summary>
        internal static General.Security.License LoadLicense(string file)
        {
            General.Security.License licenseInfo = null;
            // File.Copy does not create missing folders, so the target folder is created first;
            // Create does nothing if the folder already exists.
            new DirectoryInfo(Path.GetDirectoryName(AppSettings.licenseFilePath)).Create();
            File.Copy(file, AppSettings.licenseFilePath, true);
            if (File.Exists(AppSettings.licenseFilePath))
            {
                licenseInfo = LicenseKeyedStream.LoadLicense(AppSettings.licenseFilePath);
            }

            //check license
            Tools.IsLicensed(licenseInfo, AppSettings.pk, AppSettings.productName);

            MessageBoxResult messageBoxResult = System.Windows.MessageBox.Show(StringResources.ReadString(1712),
                  StringResources.ReadString(1854), MessageBoxButton.OK, MessageBoxImage.Information);

            return licenseInfo;
        }
        /// <summary>
        /// Returns its argument unchanged, so it can be used inline. CreateDirectory also creates
        /// any missing parent folders.
        /// </summary>
        internal static String EnsureDirectory(String path)
        {
            if (!Directory.Exists(path))
            {
                DirectoryInfo directoryInfo = Directory.CreateDirectory(path);
            }
            return path;
        }
        /// <summary>
        /// Each folder gets its own try block, so a failure on one (for example denied access) does
        /// not stop the rest; all errors are discarded, and callers cannot tell which folders
        /// exist.
        /// </summary>
        internal static void EnsureDataDirectories()
        {
            try
            {
                {
                    String path = EnsureDirectory(AppSettings.UserPath);
                }

            }
            catch (Exception ex) { }
            try
            {
                {
                    String path = EnsureDirectory(AppSettings.LocalUserPath);
                }
            }
            catch (Exception ex) { }
            try
            {
                {
                    String path = EnsureDirectory(AppSettings.CommonPath);
                }
            }
            catch (Exception ex) { }
            try
            {
                {
                    String path = EnsureDirectory(AppSettings.FfmpegPath);
                }
            }
            catch (Exception ex) { }
            try
            {
                {
                    // The legacy folder is optional; a null or empty setting skips it, which also
                    // avoids passing an empty path to Directory.CreateDirectory.
                    if (!string.IsNullOrEmpty(AppSettings.LegacyLicenseDir))
                    {
                        String path = EnsureDirectory(AppSettings.LegacyLicenseDir);
                    }
                }
            }
            catch (Exception ex) { }
        }
        /// <summary>
        /// RestoreLicense runs first so the model holds any saved record before the branches below
        /// read it. Order of checks: a non-empty ModulePath ends the method; otherwise an existing
        /// license file is activated; otherwise the trial period is computed.
        /// </summary>
        internal static void CheckLicense()
        {


            RestoreLicense();


            // With a ModulePath set, neither the license file nor the trial dates are looked at;
            // only a model that is not a trial shows the warning.
            if (!string.IsNullOrEmpty(licenseModel.ModulePath))
            {
                if (!licenseModel.IsTrial)
                {
                    MessageBoxResult licenseInvalid = System.Windows.MessageBox.Show(StringResources.ReadString(1911),
                                                                                  StringResources.ReadString(2293),
                                                                                  MessageBoxButton.OK,
                                                                                  MessageBoxImage.Warning);
                    if (licenseInvalid == MessageBoxResult.OK)
                    {
                        StorageHelper.Initialize(); return;
                    }
                    uploadTrialusercheck();
                }

                return;
            }

            // Any exception from loading, checking or reading the license file lands in the catch
            // below, which shows an error box instead of marking the model valid.
            if (File.Exists(AppSettings.licenseFilePath))
            {

                try
                {
                    ActivateFromFile();
                }
                catch (Exception ex)
                {
                    MessageBoxResult trialexpired = System.Windows.MessageBox.Show(StringResources.ReadString(2346),
                                                                                 StringResources.ReadString(2622),
                                                                                 MessageBoxButton.OK,
                                                                                 MessageBoxImage.Error);
                    if (trialexpired == MessageBoxResult.OK)
                    {
                        StorageHelper.Initialize();
                    }
                    else uploadTrialusercheck();
                }
            }
            else
            {
                try
                {
                    // The install date is the earliest creation time among the common, local user
                    // and user folders and the folder of the assembly location. If CommonPath is
                    // missing, the comparison starts from whatever installDate already held; any
                    // failure here sets it to now, which gives zero days since install.
                    DateTime d1, d2, d3;
                    try
                    {
                        if (Directory.Exists(AppSettings.CommonPath))
                            AppSettings.installDate = Directory.GetCreationTime(AppSettings.CommonPath);
                        if (Directory.Exists(AppSettings.LocalUserPath))
                        {
                            d1 = Directory.GetCreationTime(AppSettings.LocalUserPath);
                            if (d1 < AppSettings.installDate) AppSettings.installDate = d1;
                        }
                        if (Directory.Exists(AppSettings.UserPath))
                        {
                            d2 = Directory.GetCreationTime(AppSettings.UserPath);
                            if (d2 < AppSettings.installDate) AppSettings.installDate = d2;
                        }
                        d3 = Directory.GetCreationTime(FILE.GetAssemblyLocation());
                        if (d3 < AppSettings.installDate) AppSettings.installDate = d3;
                    }
                    catch { AppSettings.installDate = DateTime.Now; }

                    // The local clock is the fallback; it is replaced only if the server reply
                    // downloads and parses. The reply is split on single quotes and fields 0, 1
                    // and 2 are read as day, month and year, so a reply a'b'c gives year c, month
                    // b, day a.
                    AppSettings.internetDate = DateTime.Now;
                    try
                    {
                        TimeoutWebClient s = new TimeoutWebClient();
                        s.Timeout = AppSettings.ServerDateTimeOut;
                        string response = s.DownloadString(AppSettings.ServerDateURL);
                        string[] strArr = response.Split("\'".ToCharArray());
                        AppSettings.internetDate = new DateTime(int.Parse(strArr[2]), int.Parse(strArr[1]), int.Parse(strArr[0]));
                    }
                    catch (Exception ex) { /* the web request failed, internetDate stays the system date */ }

                    // TotalDays is truncated toward zero, so 30.9 days counts as 30. With daysFree
                    // at 30, a count of 31 takes the expired branch and a count of 30 still counts
                    // as trial with 0 days left. A negative count, where the date used is before
                    // the install date, also takes the expired branch.
                    TimeSpan ts = AppSettings.internetDate - AppSettings.installDate;
                    AppSettings.DaysSinceInstall = (int)ts.TotalDays;
                    if (AppSettings.DaysSinceInstall > AppSettings.daysFree || AppSettings.DaysSinceInstall <0)
                    {
                        MessageBoxResult trialexpired = System.Windows.MessageBox.Show(StringResources.ReadString(2653),
                                                                                 StringResources.ReadString(2915),
                                                                                 MessageBoxButton.OK,
                                                                                 MessageBoxImage.Warning);
                        if (trialexpired == MessageBoxResult.OK)
                        {
                            StorageHelper.Initialize();
                        }
                        else uploadTrialusercheck();

                    }
                    else
                    {
                        // Remaining days go between two resource strings, for example daysFree 30
                        // and DaysSinceInstall 12 show 18.
                        MessageBoxResult trial = System.Windows.MessageBox.Show(StringResources.ReadString(2942) + (AppSettings.daysFree - AppSettings.DaysSinceInstall) + StringResources.ReadString(3011),
                                                                                 StringResources.ReadString(3269),
                                                                                 MessageBoxButton.OK,
                                                                                 MessageBoxImage.Information);
                        if (trial == MessageBoxResult.OK)
                        {
                            uploadTrialusercheck5();
                        };
                    }


                }
                catch
                {
                    // Reached by any exception in the trial path, including ones from the message
                    // boxes or the activation helpers; it still initializes storage so start-up
                    // continues.
                    MessageBoxResult error00 = System.Windows.MessageBox.Show(String.Format(StringResources.ReadString(3304), AppSettings.Version),
                                                                          StringResources.ReadString(3474),
                                                                          MessageBoxButton.OK,
                                                                          MessageBoxImage.Warning);
                    StorageHelper.Initialize();
                }
            }
        }
        /// <summary>
        /// Shows the activation window modally and ignores its return value; the outcome is read
        /// from RegisteredUser in the model, compared by exact, case-sensitive string equality
        /// against two resource strings. The first match activates from the license file, the
        /// second returns early, and any other value initializes storage.
        /// </summary>
        private static void uploadTrialusercheck()
        {
            try
            {
                ActivationWindow window = new ActivationWindow();
                Nullable<bool> _result = window.ShowDialog();
                if (licenseModel.RegisteredUser.Equals(StringResources.ReadString(3501)))
                {
                    ActivateFromFile();
                }
                else if (licenseModel.RegisteredUser.Equals(StringResources.ReadString(24)))
                {
                    // Storage is initialized here only when the model has no ModulePath or is not
                    // a trial; otherwise the method returns without initializing.
                    if (licenseModel == null || string.IsNullOrEmpty(licenseModel.ModulePath) || !licenseModel.IsTrial)
                    {
                        MessageBoxResult trial92 = System.Windows.MessageBox.Show(String.Format(StringResources.ReadString(3508), AppSettings.Version),
                                                   StringResources.ReadString(3658),
                                                   MessageBoxButton.OK,
                                                   MessageBoxImage.Warning);
                        StorageHelper.Initialize();
                        return;
                    }
                    return;
                }
                else
                {
                    StorageHelper.Initialize();
                    return;
                }
            }
            catch (Exception e)
            {
                // Loading or activation errors show this box and then fall through to the final
                // Initialize call.
                MessageBoxResult loaderror = System.Windows.MessageBox.Show(String.Format(StringResources.ReadString(3689), AppSettings.Version),
                                                                      StringResources.ReadString(3843),
                                                                      MessageBoxButton.OK,
                                                                      MessageBoxImage.Error);
            }
            // Reached only after the first branch's ActivateFromFile or after an exception; the
            // other branches return earlier.
            StorageHelper.Initialize();
        }
        /// <summary>
        /// Same activation window and RegisteredUser checks as uploadTrialusercheck, but no branch
        /// here calls StorageHelper.Initialize, and the messages include the remaining trial days.
        /// </summary>
        private static void uploadTrialusercheck5()
        {
            try
            {
                ActivationWindow window = new ActivationWindow();

                Nullable<bool> _result = window.ShowDialog();

                if (licenseModel.RegisteredUser.Equals(StringResources.ReadString(3501)))
                {
                    ActivateFromFile();

                }
                else if (licenseModel.RegisteredUser.Equals(StringResources.ReadString(24)))
                {
                    if (licenseModel == null || string.IsNullOrEmpty(licenseModel.ModulePath) || !licenseModel.IsTrial)
                    {
                        MessageBoxResult trialexpired =
                            System.Windows.MessageBox.Show(StringResources.ReadString(3884) + (AppSettings.daysFree - AppSettings.DaysSinceInstall) + StringResources.ReadString(4022),
                                                            StringResources.ReadString(4043),
                                                            MessageBoxButton.OK,
                                                            MessageBoxImage.Warning);

                    }

                }
            }
            catch (Exception e)
            {
                // The remaining days shown come from the DaysSinceInstall value computed earlier
                // in CheckLicense.
                MessageBoxResult loaddata = System.Windows.MessageBox.Show(StringResources.ReadString(4080) + (AppSettings.daysFree - AppSettings.DaysSinceInstall) + StringResources.ReadString(4022),
                                                                           StringResources.ReadString(3843),
                                                                           MessageBoxButton.OK,
                                                                           MessageBoxImage.Warning);
            }
        }
        /// <summary>
        /// Loads the license from the fixed license path, runs Tools.IsLicensed, then reads the
        /// terms with the same pk key. Only after those steps succeed are UserName set to the
        /// terms' email and the model marked valid; exceptions are left for the caller, which is
        /// how CheckLicense detects a bad file.
        /// </summary>
        internal static void ActivateFromFile()
        {
            General.Security.License info = null;
            info = LicenseKeyedStream.LoadLicense(AppSettings.licenseFilePath);

            //check license
            Tools.IsLicensed(info, AppSettings.pk, AppSettings.productName);


            General.Security.LicenseAuthorization.LicenseTerms terms = info.LicenseTermsGet(AppSettings.pk);
            AppSettings.UserName = terms.UserEmail;
            licenseModel.IsValid = true;
        }
        /// <summary>
        /// Builds a LicensingClient from a resource string and the record's hardware id, expiration
        /// date and free days, sets LOCAL_TIME validation before asking IsLicenseValid, and reports
        /// false if any step throws.
        /// </summary>
        internal static bool ValidateOnline(YouViewer.LicenseInfo li)
        {
            bool valid = false;
            
            try
            {
                SoftActivate.Licensing.LicensingClient client = new SoftActivate.Licensing.LicensingClient(StringResources.ReadString(204), li.HardwareId,null, li.LicenseExpirationDate, li.DaysFree);
                client.TimeValidationMethod = TIME_VALIDATION_METHOD.LOCAL_TIME;
                valid = client.IsLicenseValid();
            }
            catch (Exception ex)
            {

            }
            return valid;
        }
        /// <summary>
        /// With no key file the model is left as it is. Otherwise the record's fields are copied
        /// into the license model and the account model, and IsValid is set to true only when
        /// ValidateOnline passes; this method never sets it to false. All exceptions, such as a
        /// failed cast or unreadable data, are discarded, so the model can be left partly filled.
        /// </summary>
        internal static void RestoreLicense()
        {
            if (!File.Exists(AppSettings.CommonKeyFilePath)) return;
            BinaryFormatter bf;
            YouViewer.LicenseInfo li;
            object lockThis = obj;
            try
            {
                bf = new BinaryFormatter();
                using (Stream fStream = new FileStream(AppSettings.CommonKeyFilePath,FileMode.Open, FileAccess.Read))
                {
                bool lockTaken = false;
                try
                {
                    // The lockTaken flag lets the finally block release the lock only if it was
                    // actually acquired.
                    System.Threading.Monitor.Enter(lockThis, ref lockTaken);
                    li = (YouViewer.LicenseInfo)bf.Deserialize(fStream);
                    if (li != null)
                    {
                        licenseModel.RegisteredUser = li.UserName;
                        AccountViewModel.GetInstance().UserName = li.UserName;
                        licenseModel.GuidParams = li.HardwareId;
                        licenseModel.DateValid = li.LicenseExpirationDate;
                        licenseModel.DaysFree = li.DaysFree;
                        licenseModel.CompanyName = li.CompanyName;
                        if (ValidateOnline(li))
                        {
                            licenseModel.IsValid = true;
                        }

                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        System.Threading.Monitor.Exit(lockThis);
                    }
                }
                }
            }
            catch (Exception e)
            {
            }

        }
        /// <summary>
        /// Writes the record in the same binary format and to the same path that RestoreLicense
        /// reads. A null record writes nothing and shows an information box instead.
        /// FileMode.Create truncates any existing key file, and exceptions are discarded, so
        /// callers cannot tell whether the save succeeded.
        /// </summary>
        internal static void SaveLicense(YouViewer.LicenseInfo li)
        {
            object lockThis = obj;
            try
            {
                if (li != null)
                {
                    EnsureDirectory(AppSettings.CommonPath);
                    BinaryFormatter bf = new BinaryFormatter();
                    using (Stream fStream = File.Open(AppSettings.CommonKeyFilePath, FileMode.Create))
                    {
                    bool lockTaken = false;
                    try
                    {
                        System.Threading.Monitor.Enter(lockThis, ref lockTaken);
                        bf.Serialize(fStream, li);
                    }
                    finally
                    {
                        if (lockTaken)
                        {
                            System.Threading.Monitor.Exit(lockThis);
                        }
                    }
                    fStream.Close();
                    }
                    return;
                }
                MessageBoxResult saveResult = System.Windows.MessageBox.Show(String.Format(StringResources.ReadString(4207), AppSettings.Version),
                                                                         StringResources.ReadString(3843),
                                                                         MessageBoxButton.OK,
                                                                         MessageBoxImage.Information);
            }
            catch (Exception e)
            {
            }
        }
        /// <summary>
        /// Returns true whenever File.Delete does not throw, which includes a path where no file
        /// exists; false means the delete failed, for example because the file is in use or access
        /// is denied.
        /// </summary>
        internal static bool TryDeleteFile(string sFile)
        {
            try
            {
                File.Delete(sFile);
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
    }
}
