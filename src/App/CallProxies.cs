using System;
using System.Reflection;
using System.Windows;
using System.Windows.Media;
using YouTube;

namespace App
{
    // Each class below stands for one ordinary call that its caller makes through it.

    #region TimeSpanExtensions

    internal static class HoursPart
    {
        /// <summary>
        /// This is the hours part, 0 to 23, not the total: one day and two hours gives 2.
        /// </summary>
        internal static int Invoke(ref TimeSpan span) => span.Hours;
    }

    internal static class MinutesPart
    {
        /// <summary>
        /// This is the minutes part, 0 to 59: 90 minutes gives 30.
        /// </summary>
        internal static int Invoke(ref TimeSpan span) => span.Minutes;
    }

    internal static class SecondsPart
    {
        /// <summary>
        /// This is the whole seconds part, 0 to 59, with fractions dropped.
        /// </summary>
        internal static int Invoke(ref TimeSpan span) => span.Seconds;
    }

    internal static class NumberText
    {
        /// <summary>
        /// The number is formatted with the current culture.
        /// </summary>
        internal static string Invoke(ref int value) => value.ToString();
    }

    internal static class NumberWithUnit
    {
        /// <summary>
        /// The format is a .NET numeric format string, such as "D2", which turns 5 into "05".
        /// </summary>
        internal static string Invoke(ref int value, string format) => value.ToString(format);
    }

    internal static class TextFormatter
    {
        /// <summary>
        /// The format must hold {0}. An unescaped brace throws FormatException.
        /// </summary>
        internal static string Invoke(string format, string text) => string.Format(format, text);
    }

    internal static class TextJoiner
    {
        /// <summary>
        /// Concat treats null as empty, so null and "a" give "a".
        /// </summary>
        internal static string Invoke(string first, string second) => string.Concat(first, second);
    }

    #endregion

    #region SortableEntry

    internal static class PartsJoiner
    {
        /// <summary>
        /// Null parts add nothing, and every other part goes through its ToString.
        /// </summary>
        internal static string Invoke(object[] parts) => string.Concat(parts);
    }

    internal static class KeyComparer
    {
        internal static int Invoke(ref int value, int other) => value.CompareTo(other);
    }

    #endregion

    #region AppSettings

    internal static class InstanceHolder098
    {
        /// <summary>
        /// This is local time, not UTC.
        /// </summary>
        internal static DateTime Invoke() => DateTime.Now;
    }

    internal static class CoreCount
    {
        /// <summary>
        /// This counts logical processors.
        /// </summary>
        internal static int Invoke() => Environment.ProcessorCount;
    }

    internal static class ExecutingAssembly
    {
        /// <summary>
        /// This is always the assembly this code is in, even when another assembly calls it.
        /// </summary>
        internal static Assembly Invoke() => Assembly.GetExecutingAssembly();
    }

    internal static class AssemblyNameReader
    {
        internal static AssemblyName Apply(Assembly assembly) => assembly.GetName();
    }

    internal static class AssemblyVersionReader
    {
        /// <summary>
        /// This is the assembly version, not the file version.
        /// </summary>
        internal static Version Invoke(AssemblyName name) => name.Version;
    }

    internal static class VersionText
    {
        /// <summary>
        /// Only the parts that are set are written: a version of 1.2 gives "1.2".
        /// </summary>
        internal static string Apply(Version version) => version.ToString();
    }

    internal static class InstanceHolder0482
    {
        /// <summary>
        /// This is the user name alone, without the domain.
        /// </summary>
        internal static string Invoke() => Environment.UserName;
    }

    internal static class GeometryParser
    {
        /// <summary>
        /// The path markup is, for example, "M0,0 L10,10". Markup that does not parse throws.
        /// </summary>
        internal static Geometry Invoke(string path) => Geometry.Parse(path);
    }

    internal static class IconPathSetter
    {
        internal static void Invoke(Geometry icon) => AppSettings.IconPath = icon;
    }

    internal static class CompanySetter
    {
        internal static void Invoke(string text) => AppSettings.Company = text;
    }

    internal static class CompanyUrlSetter
    {
        internal static void Invoke(string text) => AppSettings.CompanyUrl = text;
    }

    internal static class CompanyFaqUrlSetter
    {
        internal static void Invoke(string text) => AppSettings.CompanyFaqUrl = text;
    }

    internal static class TitleSetter
    {
        internal static void Invoke(string text) => AppSettings.Title = text;
    }

    internal static class ShortTitleSetter
    {
        internal static void Invoke(string text) => AppSettings.ShortTitle = text;
    }

    #endregion

    #region AppSettings.AddFeature

    internal static class ItemNameSetter
    {
        internal static void Apply(FeatureItem item, string text) => item.Name = text;
    }

    internal static class ItemDescriptionSetter
    {
        internal static void Apply(FeatureItem item, string text) => item.Description = text;
    }

    internal static class ItemNumberSetter
    {
        internal static void Apply(FeatureItem item, int number) => item.Number = number;
    }

    internal static class ItemGroupSetter
    {
        internal static void Apply(FeatureItem item, string text) => item.Group = text;
    }

    internal static class ItemDetailSetter
    {
        internal static void Apply(FeatureItem item, string text) => item.Detail = text;
    }

    internal static class ItemEnabledSetter
    {
        internal static void Apply(FeatureItem item, string text) => item.Enabled = text;
    }

    #endregion

    #region SettingsView

    internal static class ComponentInitializer
    {
        internal static void Invoke(SettingsView view) => view.InitializeComponent();
    }

    internal static class DataContextBinder
    {
        internal static void Invoke(SettingsView view, ViewModelProvider model) => view.DataContext = model;
    }

    internal static class DefaultSettings
    {
        internal static ApplicationSettings Invoke() => ApplicationSettings.Default;
    }

    internal static class SettingsLoader
    {
        internal static bool Call(ApplicationSettings settings) => settings.AddLeadingIndex;
    }

    internal static class SettingsSubscriber
    {
        internal static void Call(ViewModelProvider model, bool value) => model.AddLeadingIndex = value;
    }

    internal static class ViewModelReader
    {
        internal static bool Call(ViewModelProvider model) => model.AddLeadingIndex;
    }

    internal static class SettingsWriter
    {
        internal static void Call(ApplicationSettings settings, bool value) => settings.AddLeadingIndex = value;
    }

    internal static class SettingsCommitter
    {
        internal static void Call(ApplicationSettings settings) => settings.Save();
    }

    internal static class RoutedEventFlagSetter
    {
        /// <summary>
        /// Setting Handled to true stops the routed event from bubbling further up the tree.
        /// </summary>
        internal static void Call(RoutedEventArgs args, bool handled) => args.Handled = handled;
    }

    #endregion
}
