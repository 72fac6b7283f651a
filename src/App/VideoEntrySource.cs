using System.Collections.ObjectModel;

namespace App
{
    /// <summary>
    /// The download queue and its status line, shared by the main window and the clipboard import.
    /// </summary>
    internal sealed class VideoEntrySource : NotifyPropertyBase
    {
        internal static readonly VideoEntrySource Instance = new VideoEntrySource();

        private string mStatusText;

        public string StatusText
        {
            get
            {
                return mStatusText;
            }
            set
            {
                mStatusText = value;
                RaisePropertyChanged(nameof(StatusText));
            }
        }

        /// <summary>
        /// The saved download folder, else the default one.
        /// </summary>
        public string DownloadPath
        {
            get
            {
                return StorageHelper.GetDefaultFolder();
            }
        }

        public VideoSettings Settings { get; } = new VideoSettings();

        public ObservableCollection<YouViewer.VideoInfoViewModel> Videos { get; } = new ObservableCollection<YouViewer.VideoInfoViewModel>();
    }

    /// <summary>
    /// The format, quality and extension that a newly queued video takes.
    /// </summary>
    internal sealed class VideoSettings
    {
        public string Format { get; set; }

        public string Quality { get; set; }

        public string Extension { get; set; }
    }
}
