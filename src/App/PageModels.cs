using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace App
{
    /// <summary>
    /// The theme page's view model; each ThemePanelView makes its own.
    /// </summary>
    public sealed class ThemeViewModel : NotifyPropertyBase
    {
    }

    /// <summary>
    /// The settings page's view model, shared by every SettingsView.
    /// </summary>
    internal sealed class ViewModelProvider : NotifyPropertyBase
    {
        private static ViewModelProvider mInstance;

        private bool mAddLeadingIndex;

        public bool AddLeadingIndex
        {
            get
            {
                return mAddLeadingIndex;
            }
            set
            {
                mAddLeadingIndex = value;
                RaisePropertyChanged(nameof(AddLeadingIndex));
            }
        }

        internal static ViewModelProvider GetInstance()
        {
            if (mInstance == null)
            {
                mInstance = new ViewModelProvider();
            }

            return mInstance;
        }
    }

    internal static class RichTextBoxLoader
    {
        /// <summary>
        /// Replaces the box's content with the file's text.
        /// </summary>
        internal static void LoadFile(RichTextBox box, string path)
        {
            using (FileStream stream = File.OpenRead(path))
            {
                new TextRange(box.Document.ContentStart, box.Document.ContentEnd).Load(stream, DataFormats.Text);
            }
        }
    }
}
