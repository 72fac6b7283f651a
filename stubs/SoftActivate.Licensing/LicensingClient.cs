// Stand-in for the SoftActivate licensing library, which no package registry here serves.
// It holds only the members the program calls. There is no licence server behind it: every
// request is refused, as a server that does not know the key would, and no licence is valid.
using System;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace SoftActivate.Licensing
{
    public delegate void LicensingCompleteEventHandler();

    public delegate void LicensingExceptionEventHandler(Exception ex);

    public enum LICENSE_STATUS
    {
        InvalidActivationKey,
        InvalidHardwareId,
        Expired,
        Refused
    }

    public enum TIME_VALIDATION_METHOD
    {
        LOCAL_TIME,
        PREFER_INTERNET_TIME
    }

    /// <summary>
    /// Describes the form of the product's licence keys; this stand-in only takes the values.
    /// </summary>
    public sealed class LicenseTemplate
    {
        public LicenseTemplate(int groupCount, int groupLength, string publicKey, string privateKey, int signatureBits, int dataBits, string productId)
        {
        }
    }

    public static class KeyHelper
    {
        /// <summary>
        /// An id of this machine: a hash of its name, processor count and operating system.
        /// </summary>
        public static string GetCurrentHardwareId()
        {
            string machine = Environment.MachineName + "|" + Environment.ProcessorCount + "|" + Environment.OSVersion;
            using (SHA1 sha = SHA1.Create())
            {
                return BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(machine)));
            }
        }
    }

    public sealed class LicensingClient
    {
        /// <summary>
        /// A client that asks the licensing service for an activation of a licence key.
        /// </summary>
        public LicensingClient(string serviceUrl, string hardwareId, string licenseKey, string validationData, int productId)
        {
            HardwareId = hardwareId;
        }

        /// <summary>
        /// A client that checks a saved activation.
        /// </summary>
        public LicensingClient(string serviceUrl, string hardwareId, string licenseKey, DateTime expirationDate, int daysFree)
        {
            HardwareId = hardwareId;
            LicenseExpirationDate = expirationDate;
        }

        public event LicensingCompleteEventHandler LicensingComplete;

        public event LicensingExceptionEventHandler LicensingException;

        public TIME_VALIDATION_METHOD TimeValidationMethod { get; set; }

        public string ActivationKey { get; private set; }

        public string HardwareId { get; private set; }

        public DateTime LicenseExpirationDate { get; private set; }

        public LICENSE_STATUS LicenseStatus { get; private set; }

        /// <summary>
        /// Completes on a worker thread, as a request to the server would; the request is refused.
        /// </summary>
        public void BeginAcquireLicense()
        {
            ThreadPool.QueueUserWorkItem(state =>
            {
                try
                {
                    LicenseStatus = LICENSE_STATUS.Refused;
                    LicensingComplete?.Invoke();
                }
                catch (Exception ex)
                {
                    LicensingException?.Invoke(ex);
                }
            });
        }

        public bool IsLicenseValid()
        {
            return false;
        }
    }
}
