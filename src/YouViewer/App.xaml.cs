/*
 * Starts the program and defines the model for one video entry shown in the interface. OnStartup
 * runs two LicenseGate calls, directory preparation and then the licence check, and only after
 * both return does it create, register and show the main window. VideoInfoViewModel keeps one
 * backing field per property. Every setter stores the new value and raises PropertyChanged with
 * that property's name only when the value differs from the old one, so bindings refresh only on
 * real changes. The class is marked for serialization, but its subscriber delegate is excluded, so
 * a deserialized copy starts with no listeners until something subscribes again.
 */
using System;
using System.Windows;
using App;
using Properties = App.Properties;

namespace YouViewer
{
    /// <summary>
    /// The program's start: the licence check, then the main window. The licence check's message
    /// boxes and activation window come before the main window, so the program shuts down only
    /// when the main window is closed, not when they close (ShutdownMode in App.xaml).
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Calling the base first raises the Startup event, so any handlers attached to it run
        /// before the licence steps.
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            // Directory preparation comes before the licence check; if either call throws, no main
            // window is created or shown.
            LicenseGate.EnsureDataDirectories();
            LicenseGate.CheckLicense();
            // WPF makes the first window created in the application its main window; assigning
            // here replaces any window the licence steps may have created, so the shutdown rule
            // below tracks this window.
            MainWindow = new MainWindow();
            // From here on, closing this window ends the program even if other windows are still
            // open.
            ShutdownMode = ShutdownMode.OnMainWindowClose;
            MainWindow.Show();
        }
    }

    /// <summary>
    /// Serializable lets a binary formatter write every field except the subscriber delegate below,
    /// so saving an entry does not try to save whatever is listening to it.
    /// </summary>
    [Serializable]
    internal sealed class VideoInfoViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Holds the combined PropertyChanged subscribers; it is null when nobody is subscribed,
        /// including right after deserialization, which is why every setter checks it before
        /// calling.
        /// </summary>
        [NonSerialized]
        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent;
        private string title;
        private string videoID;
        private string videoUrl;
        private string downloadUrl;
        private string format;
        private string convertTo;
        private string resolution;
        private string duration;
        private long size;
        private int progress;
        private string status;
        /// <summary>
        /// Index is stored as text, not a number; the six-argument constructor leaves it as the
        /// empty string.
        /// </summary>
        private string index;
        private int speed;
        private int retryCount;
        private string saveTo;
        private string fileName;
        private bool canDelete;

        /// <summary>
        /// Sets each property through its setter, so the change checks run, but no handler can be
        /// attached yet, so no PropertyChanged event fires during construction. Index is first set
        /// to the empty string and overwritten with the argument at the end, so passing null leaves
        /// Index null. Progress and RetryCount are set to zero, which their fields already hold, so
        /// those setters see no change.
        /// </summary>
        public VideoInfoViewModel(string Title, string VideoID, string Format, string ConvertTo,
            string Resolution, string SaveTo, string Index)
        {
            this.Index = string.Empty;
            this.Title = Title;
            this.VideoID = VideoID;
            this.Format = Format;
            this.ConvertTo = ConvertTo;
            this.Resolution = Resolution;
            this.SaveTo = SaveTo;
            // Every new entry starts with the Ready status text taken from the application's
            // resources.
            Status = Properties.Resources.Ready;
            RetryCount = 0;
            Progress = 0;
            // New entries start as deletable, unlike the field's default of false.
            CanDelete = true;
            this.Index = Index;
        }
        /// <summary>
        /// Same setup as the seven-argument constructor but without an index, so Index stays the
        /// empty string instead of null.
        /// </summary>
        public VideoInfoViewModel(string Title, string VideoID, string Format, string ConvertTo,
            string Resolution, string SaveTo)
        {
            Index = string.Empty;
            this.Title = Title;
            this.VideoID = VideoID;
            this.Format = Format;
            this.ConvertTo = ConvertTo;
            this.Resolution = Resolution;
            this.SaveTo = SaveTo;
            Status = Properties.Resources.Ready;
            RetryCount = 0;
            Progress = 0;
            CanDelete = true;
        }

        /// <summary>
        /// The accessors add and remove handlers on the private delegate field, which the setters
        /// invoke directly; keeping the delegate as an ordinary field is what lets the
        /// NonSerialized attribute apply to it.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
        {
            add { PropertyChangedEvent += value; }
            remove { PropertyChangedEvent -= value; }
        }

        /// <summary>
        /// Each setter below follows one pattern: compare the old and new value, store the new
        /// value unconditionally, then raise PropertyChanged only if they differed and someone is
        /// subscribed.
        /// </summary>
        public string Title
        {
            get { return title; }
            set
            {
                bool valueChanged = false;
                // String != compares contents ordinally, not references: setting "abc" over "abc"
                // raises nothing, while changing null to the empty string counts as a change and
                // raises the event.
                if(title != value)
                {
                    valueChanged = true;
                }
                // The value is stored before the event fires, so a handler reading Title sees the
                // new text.
                title = value;
                if(valueChanged && PropertyChangedEvent != null)
                {
                    // nameof yields "Title", the exact name bindings listen for, and it stays in
                    // step if the property is renamed.
                    PropertyChangedEvent(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(Title)));
                }
            }
        }
        public string VideoID
        {
            get { return videoID; }
            set
            {
                bool valueChanged = false;
                if(videoID != value)
                {
                    valueChanged = true;
                }
                videoID = value;
                if(valueChanged && PropertyChangedEvent != null)
                {
                    PropertyChangedEvent(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(VideoID)));
                }
            }
        }
        public string VideoUrl
        {
            get { return videoUrl; }
            set
            {
                bool valueChanged = false;
                if(videoUrl != value)
                {
                    valueChanged = true;
                }
                videoUrl = value;
                if(valueChanged && PropertyChangedEvent != null)
                {
                    PropertyChangedEvent(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(VideoUrl)));
                }
            }
        }
        public string DownloadUrl
        {
            get { return downloadUrl; }
            set
            {
                bool valueChanged = false;
                if(downloadUrl != value)
                {
                    valueChanged = true;
                }
                downloadUrl = value;
                if(valueChanged && PropertyChangedEvent != null)
                {
                    PropertyChangedEvent(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(DownloadUrl)));
                }
            }
        }
        public string Format
        {
            get { return format; }
            set
            {
                bool valueChanged = false;
                if(format != value)
                {
                    valueChanged = true;
                }
                format = value;
                if(valueChanged && PropertyChangedEvent != null)
                {
                    PropertyChangedEvent(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(Format)));
                }
            }
        }
        public string ConvertTo
        {
            get { return convertTo; }
            set
            {
                bool valueChanged = false;
                if(convertTo != value)
                {
                    valueChanged = true;
                }
                convertTo = value;
                if(valueChanged && PropertyChangedEvent != null)
                {
                    PropertyChangedEvent(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(ConvertTo)));
                }
            }
        }
        public string Resolution
        {
            get { return resolution; }
            set
            {
                bool valueChanged = false;
                if(resolution != value)
                {
                    valueChanged = true;
                }
                resolution = value;
                if(valueChanged && PropertyChangedEvent != null)
                {
                    PropertyChangedEvent(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(Resolution)));
                }
            }
        }
        public string Duration
        {
            get { return duration; }
            set
            {
                bool valueChanged = false;
                if(duration != value)
                {
                    valueChanged = true;
                }
                duration = value;
                if(valueChanged && PropertyChangedEvent != null)
                {
                    PropertyChangedEvent(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(Duration)));
                }
            }
        }
        public long Size
        {
            get
            {
                return size;
            }
            set
            {
                bool valueChanged = false;
                // Numeric properties compare by value, so assigning the current number again
                // raises no event.
                if(size != value)
                {
                    valueChanged = true;
                }
                size = value;
                if(valueChanged && PropertyChangedEvent != null)
                {
                    PropertyChangedEvent(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(Size)));
                }
            }
        }
        public int Progress
        {
            get
            {
                return progress;
            }
            // No range is enforced: going from 40 to 40 raises nothing, from 40 to 41 raises one
            // event, and negative values are stored as they are.
            set
            {
                bool valueChanged = false;
                if(progress != value)
                {
                    valueChanged = true;
                }
                progress = value;
                if(valueChanged && PropertyChangedEvent != null)
                {
                    PropertyChangedEvent(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(Progress)));
                }
            }
        }
        public string Status
        {
            get
            {
                return status;
            }
            // Status starts as the Ready resource text; any later text, from resources or not, is
            // stored and reported the same way.
            set
            {
                bool valueChanged = false;
                if(status != value)
                {
                    valueChanged = true;
                }
                status = value;
                if(valueChanged && PropertyChangedEvent != null)
                {
                    PropertyChangedEvent(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(Status)));
                }
            }
        }
        public string Index
        {
            get
            {
                return index;
            }
            // Because Index is a string, "1" and "01" count as different values, so changing one
            // to the other raises an event.
            set
            {
                bool valueChanged = false;
                if(index != value)
                {
                    valueChanged = true;
                }
                index = value;
                if(valueChanged && PropertyChangedEvent != null)
                {
                    PropertyChangedEvent(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(Index)));
                }
            }
        }
        public int Speed
        {
            get { return speed; }
            set
            {
                bool valueChanged = false;
                if(speed != value)
                {
                    valueChanged = true;
                }
                speed = value;
                if(valueChanged && PropertyChangedEvent != null)
                {
                    PropertyChangedEvent(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(Speed)));
                }
            }
        }
        public int RetryCount
        {
            get
            {
                return retryCount;
            }
            // RetryCount starts at zero and has no upper limit here; each distinct new value
            // raises one event.
            set
            {
                bool valueChanged = false;
                if(retryCount != value)
                {
                    valueChanged = true;
                }
                retryCount = value;
                if(valueChanged && PropertyChangedEvent != null)
                {
                    PropertyChangedEvent(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(RetryCount)));
                }
            }
        }
        public string SaveTo
        {
            get { return saveTo; }
            set
            {
                bool valueChanged = false;
                if(saveTo != value)
                {
                    valueChanged = true;
                }
                saveTo = value;
                if(valueChanged && PropertyChangedEvent != null)
                {
                    PropertyChangedEvent(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(SaveTo)));
                }
            }
        }
        public string FileName
        {
            get { return fileName; }
            set
            {
                bool valueChanged = false;
                if(fileName != value)
                {
                    valueChanged = true;
                }
                fileName = value;
                if(valueChanged && PropertyChangedEvent != null)
                {
                    PropertyChangedEvent(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(FileName)));
                }
            }
        }
        public bool CanDelete
        {
            get
            {
                return canDelete;
            }

            // Toggling CanDelete raises one event per actual flip; setting true twice in a row
            // raises nothing the second time.
            set
            {
                bool valueChanged = false;
                if(canDelete != value)
                {
                    valueChanged = true;
                }
                canDelete = value;
                if(valueChanged && PropertyChangedEvent != null)
                {
                    PropertyChangedEvent(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(CanDelete)));
                }
            }
        }
    }
}
