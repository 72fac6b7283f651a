/*
 * Cleans text into usable file names, picks file, numbered-file and directory paths that are not
 * yet taken, and holds small startup and collection helpers. NormalizeText removes slashes, runs a
 * chain of resource-string replacements, then hands off to ApplyPatterns for the regex pass.
 * ResolveFileName and TrimToValidLength work as a pair: the first builds a numbering template and
 * the second fills in the lowest free number it finds. TimeoutWebClient is a WebClient whose
 * requests each get a configurable timeout.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;

namespace App
{
    internal static class StorageHelper
    {
        /// <summary>
        /// One shared instance, so repeated calls draw from a single sequence.
        /// </summary>
        internal static Random RandomSource = new Random();
        internal static string Suffix = " ({0})";
        internal static int NextRandomInt()
        {
            // The upper bound is exclusive, so results run from 0 to 11.
            return RandomSource.Next(0, 12);
        }
        internal static string NormalizeText(string pName)
        {
            // Replacements run in order, so each one sees the output of those before it.
            var res = pName
                .Replace(@"\", "")
                .Replace(@"/", "")
                .Replace(StringResources.ReadString(8888), StringResources.ReadString(8891))
                .Replace(StringResources.ReadString(8894), StringResources.ReadString(8905))
                .Replace(StringResources.ReadString(8908), StringResources.ReadString(8905))
                .Replace(StringResources.ReadString(8921), StringResources.ReadString(8905))
                .Replace(StringResources.ReadString(8924), StringResources.ReadString(8933))
                .Replace(StringResources.ReadString(8936), StringResources.ReadString(673))
                .Replace(StringResources.ReadString(8945), StringResources.ReadString(8891))
                .Replace(StringResources.ReadString(8948), StringResources.ReadString(4826))
                .Replace(StringResources.ReadString(8951), StringResources.ReadString(8891))
                .Replace(StringResources.ReadString(8962), StringResources.ReadString(4826));
            // Runs after the replacements, so their output is also checked against the
            // invalid-character and reserved-name patterns.
            return ApplyPatterns(res);
        }

        internal static string ApplyPatterns(string pText)
        {
            // Escaping keeps the platform's invalid file-name characters literal inside the
            // pattern built on the next line.
            var invalidChars = Regex.Escape(new string(Path.GetInvalidFileNameChars()));
            var invalidPattern = string.Format(StringResources.ReadString(8973), invalidChars);

            var reservedNames = new[]
            {
                StringResources.ReadString(8986),
                StringResources.ReadString(8993),
                StringResources.ReadString(9000),
                StringResources.ReadString(9007),
                StringResources.ReadString(9020),
                StringResources.ReadString(9027),
                StringResources.ReadString(9036),
                StringResources.ReadString(9045),
                StringResources.ReadString(9054),
                StringResources.ReadString(9063),
                StringResources.ReadString(9072),
                StringResources.ReadString(9081),
                StringResources.ReadString(9090),
                StringResources.ReadString(9099),
                StringResources.ReadString(9108),
                StringResources.ReadString(9117),
                StringResources.ReadString(9126),
                StringResources.ReadString(9135),
                StringResources.ReadString(9144),
                StringResources.ReadString(9153),
                StringResources.ReadString(9162),
                StringResources.ReadString(9171),
                StringResources.ReadString(9180),
                StringResources.ReadString(9189),
                StringResources.ReadString(9198)
            };

            var ret = Regex.Replace(pText, invalidPattern, StringResources.ReadString(9207));
            // Each entry is formatted into its own pattern and replaced ignoring case, in array
            // order.
            foreach (var reservedName in reservedNames)
            {
                var pattern = string.Format(StringResources.ReadString(9210), reservedName);
                ret = Regex.Replace(ret, pattern, StringResources.ReadString(9223), RegexOptions.IgnoreCase);
            }
            return ret;
        }

        internal static string ResolveFileName(string pName)
        {
            if (!File.Exists(pName))
                return pName;

            // The suffix goes before the extension so the extension stays last, e.g. "a.mp4"
            // becomes the template "a ({0}).mp4", which TrimToValidLength numbers.
            if (Path.HasExtension(pName))
                return TrimToValidLength(pName.Insert(pName.LastIndexOf(Path.GetExtension(pName)), Suffix));
            // Without an extension the suffix goes at the end, e.g. "a" becomes "a ({0})".
            return TrimToValidLength(pName + Suffix);
        }

        internal static string TrimToValidLength(string pName)
        {
            var first = string.Format(pName, 1);
            // A name with no placeholder is unchanged by formatting; it gets a fixed resource
            // string appended instead of a number.
            if (first.Equals(pName))
                return first + StringResources.ReadString(4826);
            if (!File.Exists(first))
                return first;

            var lastTaken = 1;
            var firstFree = 2;

            // Doubles the candidate until a free slot appears, e.g. with 1, 2 and 3 taken it
            // checks 2 (taken) and then 4 (free).
            while (File.Exists(string.Format(pName, firstFree)))
            {
                lastTaken = firstFree;
                firstFree *= 2;
            }

            // Binary search between the last taken and the first free number: with lastTaken 2 and
            // firstFree 4, middle 3 is taken, so 4 is returned. If the numbering has gaps, a free
            // number inside a gap can be returned.
            while (firstFree != lastTaken + 1)
            {
                var middle = (firstFree + lastTaken) / 2;
                if (File.Exists(string.Format(pName, middle)))
                    lastTaken = middle;
                else
                    firstFree = middle;
            }
            return string.Format(pName, firstFree);
        }

        internal static string GenerateUniqueName(string pName)
        {
            if (!File.Exists(pName))
                return pName;

            string result;
            // Counts up one at a time from 1, checking each numbered name until one is free.
            var number = 0;
            do
            {
                number += 1;
                result = BuildNumberedName(pName, number);
            } while (File.Exists(result));
            return result;
        }

        private static string BuildNumberedName(string pName, int pNumber)
        {
            var name = Path.GetFileNameWithoutExtension(pName);
            var extension = Path.GetExtension(pName);
            // The numbered name stays in the original file's directory and keeps its extension.
            return Path.Combine(Path.GetDirectoryName(pName), string.Format(StringResources.ReadString(9254), name, pNumber, extension));
        }

        internal static string GetUniqueDirectoryPath(string pFullFile, string pStringToStart)
        {
            var start = pStringToStart;
            var number = 1;
            // A file or a directory of the same name counts as taken, so a new directory is
            // always created.
            while (File.Exists(Path.Combine(pFullFile, start)) || Directory.Exists(Path.Combine(pFullFile, start)))
            {
                number += 1;
                // The first retry is "name 2", since the unnumbered name counts as the first.
                start = $"{pStringToStart} {number}";
            }

            var path = Path.Combine(pFullFile, start);
            // Creates the directory before returning, so the caller gets a path that already
            // exists.
            Directory.CreateDirectory(path);
            return path;
        }

        internal static string TruncateTo(this string str, int length)
        {
            // Shorter strings come back whole; a negative length makes Substring throw.
            return str.Substring(0, Math.Min(str.Length, length));
        }

        internal static void RunWithCleanup(string pFile, string pText)
        {
            // The using block disposes the worker even if Run throws.
            using (var worker = new FileWorker(pFile, pText))
            {
                worker.Run();
            }
        }
        internal static bool IsNullOrEmpty(this IEnumerable<ClipboardItem> pEnumerable)
        {
            // Any stops at the first element, so a long sequence is not walked in full.
            return pEnumerable == null || pEnumerable.Any() == false;
        }

        internal static string GetDefaultFolder()
        {
            // A saved setting takes priority; the Documents folder and then the Pictures folder
            // are fallbacks, and an empty string is returned if all three are blank.
            var output = YouTube.ApplicationSettings.Default.SelectedSaveTo;
            if (!string.IsNullOrWhiteSpace(output))
                return output;

            output = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            if (string.IsNullOrWhiteSpace(output))
                output = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);

            return string.IsNullOrWhiteSpace(output) ? "" : output;
        }

        internal static void InitializeAndRun()
        {
            // Same two setup calls as Initialize; this variant then runs Converter.Run(0) instead
            // of the patch check.
            AppSetup.ApplySecureProtocolType();
            AppSetup.ApplyDefaultConnectionLimit();
            Converter.Run(0);
        }
        internal static void Initialize()
        {
            // Runs the same two setup calls as InitializeAndRun before checking for the patch.
            AppSetup.ApplySecureProtocolType();
            AppSetup.ApplyDefaultConnectionLimit();
            PatchManager.ExistsPatch(PatchManager.GetWindows7Patch());
        }

    }
    #region [ Utility classes ]
    /// <summary>Extends Webclient to support a timeout on connections.</summary>
    internal sealed class TimeoutWebClient : WebClient
    {
        // Timeout in milliseconds, default = 600,000 msec
        private int timeout;

        public TimeoutWebClient() { Timeout = 600000; }
        public TimeoutWebClient(int timeout) { Timeout = timeout; }

        public int Timeout { get { return timeout; } set { timeout = value; } }

        /// <summary>
        /// Called for each request WebClient makes, so a changed Timeout applies to every request
        /// created after the change.
        /// </summary>
        protected override WebRequest GetWebRequest(Uri address)
        {
            var objWebRequest = base.GetWebRequest(address);
            // The value is in milliseconds, so the default 600000 is ten minutes.
            objWebRequest.Timeout = Timeout;
            return objWebRequest;
        }
    }
    #endregion
}
