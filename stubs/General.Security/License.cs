// Stand-in for the General.Security licence-file library, which no package registry here serves.
// It reads a licence file but verifies nothing, so it accepts no licence: every check refuses.
using System.IO;
using System.Security;
using General.Security.LicenseAuthorization;

namespace General.Security
{
    /// <summary>
    /// A licence as read from its file.
    /// </summary>
    public sealed class License
    {
        private readonly byte[] data;

        internal License(byte[] data)
        {
            this.data = data;
        }

        public LicenseTerms LicenseTermsGet(string publicKey)
        {
            throw Tools.Refusal();
        }
    }

    public static class LicenseKeyedStream
    {
        public static License LoadLicense(string path)
        {
            return new License(File.ReadAllBytes(path));
        }
    }

    public static class Tools
    {
        /// <summary>
        /// Throws: a licence's signature cannot be verified here, so none is accepted.
        /// </summary>
        public static bool IsLicensed(License license, string publicKey, string productName)
        {
            throw Refusal();
        }

        internal static SecurityException Refusal()
        {
            return new SecurityException("The licence could not be verified.");
        }
    }
}

namespace General.Security.LicenseAuthorization
{
    public sealed class LicenseTerms
    {
        public string UserEmail { get; set; }
    }
}
