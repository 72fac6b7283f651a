/*
 * Holds process-wide settings as static fields, each filled once when the type is first used,
 * mostly from numbered keys read through StringResources.ReadString and IntValues.Of. Static field
 * initializers run in the order they are written, and the path fields are built from fields
 * declared above them. The static constructor runs after every initializer. It replaces
 * DownloaderCount with a value based on CoreCount and hands further keyed strings to the setter
 * delegates. BuildFeatureList turns fixed groups of keys into FeatureItem objects through
 * AddFeature.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Media;

namespace App
{
    public static class AppSettings
    {
        internal static string Unique;
        /// <summary>
        /// This starting value lasts only until the static constructor runs
        /// ApplyDownloaderCountRule, which overwrites it.
        /// </summary>
        internal static int DownloaderCount = IntValues.Of(932);
        internal static string listUrl = StringResources.ReadString(5967);
        internal static string listNextUrl = StringResources.ReadString(6034);
        internal static string videoIdKey = StringResources.ReadString(6071);
        internal static string youtubeUrl = StringResources.ReadString(6088);
        internal static int DefaultConnectionLimit = IntValues.Of(936);
        internal static int GLOBAL_RETRY_LIMIT = IntValues.Of(940);
		internal static int TIME_INTERVAL_QUEQUE_MANAGER_SCAN = IntValues.Of(944);
        /// <summary>
        /// installDate and internetDate each get the result of a separate Invoke call.
        /// </summary>
        internal static DateTime installDate = InstanceHolder098.Invoke();
        internal static DateTime internetDate = InstanceHolder098.Invoke();
        internal static int DaysSinceInstall = IntValues.Of(948);
        internal static int daysFree = IntValues.Of(952);
        internal static string ServerDateURL = StringResources.ReadString(6143);
        internal static int ServerDateTimeOut = IntValues.Of(956);
        internal static bool lookJs = IntValues.Of(960) != 0;
        internal static string UserName = StringResources.ReadString(6220);
        /// <summary>
        /// Version is built in a chain: executing assembly, then its name, then that name's
        /// version, then text.
        /// </summary>
        internal static string Version = VersionText.Apply(AssemblyVersionReader.Invoke(AssemblyNameReader.Apply(ExecutingAssembly.Invoke())));
        internal static string strLicenseFile = StringResources.ReadString(6255);
        internal static string pk = StringResources.ReadString(6316);
        internal static string eccpk = StringResources.ReadString(7962);
        internal static int productID = IntValues.Of(964);
        internal static string CompanyName = StringResources.ReadString(8067);
        internal static string xmlFileUrl = StringResources.ReadString(8090);
        internal static string setupFileName = StringResources.ReadString(8167);
        internal static string PRODUCT_DIR = StringResources.ReadString(8238);
        internal static string LEGACY_LICENSE_DIR = StringResources.ReadString(8289);

        internal static string productName = StringResources.ReadString(8289);
        /// <summary>
        /// CompanyName and PRODUCT_DIR must be declared above this line. If they were moved below,
        /// they would still be null here, and Path.Combine throws ArgumentNullException on a null
        /// segment. LocalUserPath, UserPath and CommonPath share the same segment layout and differ
        /// only in the base folder: per-user local, per-user roaming, or all users.
        /// </summary>
        internal static string LocalUserPath = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), StringResources.ReadString(8344), CompanyName,
                StringResources.ReadString(8344),
                PRODUCT_DIR);
        internal static string UserPath = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), StringResources.ReadString(8344), CompanyName,
                StringResources.ReadString(8344),
                PRODUCT_DIR);
        internal static string CommonPath = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), StringResources.ReadString(8344), CompanyName,
                StringResources.ReadString(8344),
                PRODUCT_DIR);
        /// <summary>
        /// Unlike the three paths above, this sits directly under the common application data
        /// folder, without the company or product segments.
        /// </summary>
        internal static string FfmpegPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), StringResources.ReadString(8347));
        internal static string LegacyLicenseDir = Path.Combine(LocalUserPath, StringResources.ReadString(8378), LEGACY_LICENSE_DIR);
        /// <summary>
        /// This depends on LocalUserPath, LEGACY_LICENSE_DIR and strLicenseFile being initialized
        /// first. The InstanceHolder0482 segment is evaluated once, at type initialization, so
        /// later changes to its source are not reflected here.
        /// </summary>
        internal static string licenseFilePath = Path.Combine(
            LocalUserPath, StringResources.ReadString(8378),
            LEGACY_LICENSE_DIR, StringResources.ReadString(8344),
            InstanceHolder0482.Invoke(),
            strLicenseFile);

        /// <summary>
        /// UserPath must already be set when this runs, which holds because it is declared above.
        /// </summary>
        internal static string UserVideoFilePath = Path.Combine(UserPath, StringResources.ReadString(8387));
        internal static string CommonKeyFilePath = Path.Combine(CommonPath, StringResources.ReadString(8402));

        /// <summary>
        /// The body runs only after all field initializers have finished, so every field is already
        /// set by the time these calls read resources.
        /// </summary>
        static AppSettings()
        {
            ApplyDownloaderCountRule();
            IconPathSetter.Invoke(GeometryParser.Invoke(StringResources.ReadString(8427)));
            CompanySetter.Invoke(StringResources.ReadString(8673));
            CompanyUrlSetter.Invoke(StringResources.ReadString(8728));
            CompanyFaqUrlSetter.Invoke(StringResources.ReadString(8767));
            TitleSetter.Invoke(StringResources.ReadString(8790));
            ShortTitleSetter.Invoke(StringResources.ReadString(8835));
        }

        /// <summary>
        /// The result of CoreCount falls into one of three bands, and each band sets its own
        /// downloader count. A value equal to the first bound takes the low band. A value equal to
        /// the second bound takes the middle band, because that test is strictly greater-than. This
        /// method can be called again later to recompute the count.
        /// </summary>
        internal static void ApplyDownloaderCountRule()
        {
            int count = CoreCount.Invoke();
            if (count <= IntValues.Of(860))
            {
                DownloaderCount = IntValues.Of(864);
                return;
            }
            if (count > IntValues.Of(868))
            {
                DownloaderCount = IntValues.Of(872);
                return;
            }
            // Reached only when count is above the first bound and not above the second.
            DownloaderCount = IntValues.Of(876);
        }

        public static string Company { get; set; }

        public static string CompanyUrl { get; set; }

        public static string CompanyFaqUrl { get; set; }

        public static string Title { get; set; }

        public static string ShortTitle { get; set; }

        public static Geometry IconPath { get; set; }

        /// <summary>
        /// Each call creates a new list, so a caller may change it without affecting other callers.
        /// Items appear in call order, 13 in total. Rows that share a description, group or enabled
        /// key reuse the same resource string.
        /// </summary>
        internal static List<FeatureItem> BuildFeatureList()
        {
            List<FeatureItem> features = new List<FeatureItem>();
            AddFeature(features, 5282, 5323, 880, 5360, 5367, 5376);
            AddFeature(features, 5385, 5323, 884, 5360, 5408, 5376);
            AddFeature(features, 5419, 5323, 888, 5360, 5440, 5376);
            AddFeature(features, 5449, 5323, 892, 5360, 5470, 5376);
            AddFeature(features, 5479, 5550, 896, 5621, 5628, 5635);
            AddFeature(features, 5646, 5689, 900, 5710, 5367, 5376);
            AddFeature(features, 5719, 5689, 904, 5710, 5408, 5376);
            AddFeature(features, 5744, 5689, 908, 5710, 5440, 5376);
            AddFeature(features, 5767, 5689, 912, 5710, 5790, 5376);
            AddFeature(features, 5799, 5689, 916, 5710, 5470, 5376);
            AddFeature(features, 5822, 5863, 920, 5900, 5367, 5376);
            AddFeature(features, 5907, 5863, 924, 5900, 5928, 5376);
            AddFeature(features, 5937, 5863, 928, 5900, 5958, 5376);
            return features;
        }

        /// <summary>
        /// Every argument except numberId is a key passed to StringResources.ReadString. numberId
        /// goes to IntValues.Of instead. The item is appended only after all six setters have run,
        /// so a failing read leaves the list unchanged.
        /// </summary>
        private static void AddFeature(List<FeatureItem> features, int nameId, int descriptionId, int numberId, int groupId, int detailId, int enabledId)
        {
            FeatureItem item = new FeatureItem();
            ItemNameSetter.Apply(item, StringResources.ReadString(nameId));
            ItemDescriptionSetter.Apply(item, StringResources.ReadString(descriptionId));
            ItemNumberSetter.Apply(item, IntValues.Of(numberId));
            ItemGroupSetter.Apply(item, StringResources.ReadString(groupId));
            ItemDetailSetter.Apply(item, StringResources.ReadString(detailId));
            ItemEnabledSetter.Apply(item, StringResources.ReadString(enabledId));
            features.Add(item);
        }
    }
}
