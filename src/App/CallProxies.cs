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
        internal static int Invoke(ref TimeSpan span) => span.Hours;
    }

    internal static class MinutesPart
    {
        internal static int Invoke(ref TimeSpan span) => span.Minutes;
    }

    internal static class InstanceHolder67
    {
        internal static int Invoke(ref TimeSpan span) => span.Seconds;
    }

    internal static class InstanceHolder116
    {
        internal static string Invoke(ref int value) => value.ToString();
    }

    internal static class NumberWithUnit
    {
        internal static string Invoke(ref int value, string format) => value.ToString(format);
    }

    internal static class InstanceHolder01
    {
        internal static string Invoke(string format, string text) => string.Format(format, text);
    }

    internal static class InstanceHolder0142
    {
        internal static string Invoke(string first, string second) => string.Concat(first, second);
    }

    #endregion

    #region SortableEntry

    internal static class InstanceHolder0412
    {
        internal static string Invoke(object[] parts) => string.Concat(parts);
    }

    internal static class InstanceHolder45
    {
        internal static int Invoke(ref int value, int other) => value.CompareTo(other);
    }

    #endregion

    #region AppSettings

    internal static class InstanceHolder098
    {
        internal static DateTime Invoke() => DateTime.Now;
    }

    internal static class InstanceHolder05
    {
        internal static int Invoke() => Environment.ProcessorCount;
    }

    internal static class InstanceHolder045
    {
        internal static Assembly Invoke() => Assembly.GetExecutingAssembly();
    }

    internal static class InstanceHolder109
    {
        internal static AssemblyName Apply(Assembly assembly) => assembly.GetName();
    }

    internal static class InstanceHolder51
    {
        internal static Version Invoke(AssemblyName name) => name.Version;
    }

    internal static class DefaultHolder11
    {
        internal static string Apply(Version version) => version.ToString();
    }

    internal static class InstanceHolder0482
    {
        internal static string Invoke() => Environment.UserName;
    }

    internal static class InstanceHolder1052
    {
        internal static Geometry Invoke(string path) => Geometry.Parse(path);
    }

    internal static class InstanceHolder038
    {
        internal static void Invoke(Geometry icon) => AppSettings.IconPath = icon;
    }

    internal static class InstanceHolder093
    {
        internal static void Invoke(string text) => AppSettings.Company = text;
    }

    internal static class InstanceHolder1392
    {
        internal static void Invoke(string text) => AppSettings.CompanyUrl = text;
    }

    internal static class InstanceHolder117
    {
        internal static void Invoke(string text) => AppSettings.CompanyFaqUrl = text;
    }

    internal static class InstanceHolder1182
    {
        internal static void Invoke(string text) => AppSettings.Title = text;
    }

    internal static class InstanceHolder058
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

    internal static class DefaultHolder51
    {
        internal static void Apply(FeatureItem item, int number) => item.Number = number;
    }

    internal static class DefaultHolder26
    {
        internal static void Apply(FeatureItem item, string text) => item.Group = text;
    }

    internal static class InstanceHolder034
    {
        internal static void Apply(FeatureItem item, string text) => item.Detail = text;
    }

    internal static class ItemEnabledSetter
    {
        internal static void Apply(FeatureItem item, string text) => item.Enabled = text;
    }

    #endregion

    #region SettingsView

    internal static class InstanceHolder72
    {
        internal static void Invoke(SettingsView view) => view.InitializeComponent();
    }

    internal static class DataContextBinder
    {
        internal static void Invoke(SettingsView view, ViewModelProvider model) => view.DataContext = model;
    }

    internal static class InstanceHolder077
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

    internal static class InstanceHolder0112
    {
        internal static bool Call(ViewModelProvider model) => model.AddLeadingIndex;
    }

    internal static class InstanceHolder0772
    {
        internal static void Call(ApplicationSettings settings, bool value) => settings.AddLeadingIndex = value;
    }

    internal static class SettingsCommitter
    {
        internal static void Call(ApplicationSettings settings) => settings.Save();
    }

    internal static class RoutedEventFlagSetter
    {
        internal static void Call(RoutedEventArgs args, bool handled) => args.Handled = handled;
    }

    #endregion
}
