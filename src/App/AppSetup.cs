using System;
using System.IO;
using System.Linq;
using System.Net;
using Microsoft.Win32;

namespace App
{
    /// <summary>
    /// Network set-up that StorageHelper.Initialize runs once the licence check is done.
    /// </summary>
    internal static class AppSetup
    {
        internal static void ApplySecureProtocolType()
        {
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
        }

        internal static void ApplyDefaultConnectionLimit()
        {
            // ServicePointManager takes only a positive limit; a hidden value that reads zero
            // keeps the framework's default.
            if (AppSettings.DefaultConnectionLimit > 0)
            {
                ServicePointManager.DefaultConnectionLimit = AppSettings.DefaultConnectionLimit;
            }
        }
    }

    /// <summary>
    /// The Windows update that TLS 1.2 needs on Windows 7.
    /// </summary>
    internal static class PatchManager
    {
        /// <summary>
        /// The update that lets Windows 7 use TLS 1.2 by default, or null on any other version.
        /// </summary>
        internal static string GetWindows7Patch()
        {
            Version version = Environment.OSVersion.Version;
            return version.Major == 6 && version.Minor == 1 ? "KB3140245" : null;
        }

        /// <summary>
        /// Whether the servicing store lists the update; false when there is none or no store.
        /// </summary>
        internal static bool ExistsPatch(string patch)
        {
            if (patch == null)
            {
                return false;
            }
            using (RegistryKey packages = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Component Based Servicing\Packages"))
            {
                return packages != null && packages.GetSubKeyNames().Any(name => name.Contains(patch));
            }
        }
    }

    /// <summary>
    /// Conversion of the queued videos. Its only caller, StorageHelper.InitializeAndRun, is never
    /// called, and these sources set out no conversion, so there is nothing for it to run.
    /// </summary>
    internal static class Converter
    {
        internal static void Run(int start)
        {
        }
    }

    /// <summary>
    /// Writes a text to a file; disposing it closes the file.
    /// </summary>
    internal sealed class FileWorker : IDisposable
    {
        private readonly StreamWriter writer;

        private readonly string text;

        internal FileWorker(string file, string text)
        {
            writer = new StreamWriter(file);
            this.text = text;
        }

        internal void Run()
        {
            writer.Write(text);
        }

        public void Dispose()
        {
            writer.Dispose();
        }
    }
}
