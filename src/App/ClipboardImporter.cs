/*
 * Takes the trimmed clipboard text, shows it as the status text and queues download entries from
 * it. When a "&list=" parameter can be read from the cleaned text and the user presses OK, every
 * playlist entry is added under a new folder named after the first entry, numbered with
 * zero-padded indexes. When nothing was imported that way, it falls back to one video id and
 * queues that video's 360p MP4 stream. AddVideo is shared by both paths and never queues a second
 * entry with the same id and target folder. Errors are appended to the status text instead of
 * being raised.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace App
{
    internal static class ClipboardImporter
    {
        /// <summary>
        /// Counts the characters of the decimal text, so 9 gives 1, 250 gives 3 and a negative
        /// value also counts its minus sign.
        /// </summary>
        private static int CountDigits(int value)
        {
            return value.ToString().Length;
        }

        internal static async void ImportFromClipboard()
        {
            string clipboardText = Clipboard.GetText(TextDataFormat.Text).Trim();
            VideoEntrySource.Instance.StatusText = clipboardText;
            // Text that is not a URL containing "&list" is asked about: Yes (a list url that
            // cannot be read) returns, No goes on to the single-video path below.
            if (!UrlHelper.IsUrl(clipboardText) || !clipboardText.Contains("&list"))
            {
                if (MessageBox.Show("Is this list url?" + Environment.NewLine + clipboardText, "Warning", MessageBoxButton.YesNo, MessageBoxImage.Asterisk) == MessageBoxResult.Yes)
                    return;
            }
            int importedCount = 0;
            string PlaylistId = string.Empty;
            // The text is decoded, stripped of its scheme, unescaped, trimmed and cleaned before
            // the "&list=" lookup, and PlaylistId is filled through the ref argument.
            if (UrlHelper.TryGetParameter(UrlHelper.Clean(Uri.UnescapeDataString(UrlHelper.RemoveScheme(UrlHelper.Decode(clipboardText))).Trim()), "&list=", ref PlaylistId))
            {
                MessageBoxResult PromptResult = MessageBox.Show("Do you add this video to download queue?", "Please check", MessageBoxButton.OKCancel);
                if (PromptResult == MessageBoxResult.OK)
                {
                    try
                    {
                        // An empty PlaylistId makes the raw clipboard text the address to load,
                        // otherwise the address is AppSettings.listUrl followed by the id.
                        List<SortableEntry> Links = await PlaylistLoader.LoadAsync(string.Equals(PlaylistId, string.Empty) ? clipboardText : AppSettings.listUrl + PlaylistId);
                        // The plain download path stays the target when the list is empty (First
                        // throws) or when any folder helper fails.
                        string firstTitle = VideoEntrySource.Instance.DownloadPath;
                        try
                        {
                            // The first entry's label is normalized and cut to 100 characters, and
                            // a unique directory name under the download path is chosen from it.
                            firstTitle = StorageHelper.GetUniqueDirectoryPath(VideoEntrySource.Instance.DownloadPath, StorageHelper.TruncateTo(StorageHelper.NormalizeText(Links.First().label), 100));
                        }
                        catch
                        {
                        }
                        // The digit count of the entry total sets the padding: 250 entries give
                        // "D3", so sort key 7 becomes "007" and names sort in order.
                        int linkCount = CountDigits(Links.Count);
                        string countText = "D" + linkCount.ToString();
                        foreach (SortableEntry entry in Links)
                        {
                            // Counting here lets the single-video fallback below be skipped once
                            // any playlist entry was queued.
                            importedCount += 1;
                            int index = entry.sortKey;
                            VideoSettings settings = VideoEntrySource.Instance.Settings;
                            AddVideo(new YouViewer.VideoInfoViewModel(entry.suffix, entry.prefix, settings.Format, settings.Quality, settings.Extension, firstTitle, index.ToString(countText)));
                        }
                    }
                    catch (Exception ex)
                    {
                        // Appended with a space so the clipboard text shown earlier stays visible
                        // in front of the message.
                        VideoEntrySource.Instance.StatusText += " " + ex.Message;
                    }
                }
            }
            string videoId = string.Empty;
            string videoUrl = string.Empty;
            // Reached when the user answers No or cancels, the playlist is empty or its load failed.
            if (importedCount < 1)
            {
                if (!PlaylistReader.TryGetVideoId(clipboardText, out videoId))
                {
                    // The status then reads as the clipboard text followed by this phrase.
                    VideoEntrySource.Instance.StatusText += " is not a valid video url.";
                    return;
                }
                try
                {
                    IEnumerable<ClipboardItem> formats = PlaylistReader.GetFormats(videoId, false);
                    // First throws when no 360p MP4 exists; the catch then leaves the queue
                    // unchanged and shows why in the status text.
                    ClipboardItem format = formats.First(IsPreferredFormat);
                    videoUrl = format.Url;
                    VideoSettings settings = VideoEntrySource.Instance.Settings;
                    AddVideo(new YouViewer.VideoInfoViewModel(videoUrl, videoId, settings.Format, settings.Quality, settings.Extension, VideoEntrySource.Instance.DownloadPath));
                }
                catch (Exception ex)
                {
                    VideoEntrySource.Instance.StatusText += " " + ex.Message;
                }
            }
        }

        private static void AddVideo(YouViewer.VideoInfoViewModel video)
        {
            ObservableCollection<YouViewer.VideoInfoViewModel> videos = VideoEntrySource.Instance.Videos;
            if (video != null)
            {
                // A match needs both the same VideoID and the same SaveTo, so one video can be
                // queued once per target folder.
                int index = videos.IndexOf(videos.Where(v => v.VideoID == video.VideoID && v.SaveTo == video.SaveTo).FirstOrDefault());
                if (index > -1)
                {
                    // A repeat moves the existing entry to the end of the queue instead of adding
                    // a copy, which keeps the newest request last.
                    videos.Move(index, videos.Count - 1);
                    return;
                }
                videos.Add(video);
            }
        }

        /// <summary>
        /// Only an MP4 item with a resolution of exactly 360 qualifies, and every other format type
        /// is rejected.
        /// </summary>
        private static bool IsPreferredFormat(ClipboardItem item)
        {
            if (item.FormatType == VideoFormatType.Mp4)
            {
                return item.Resolution == 360;
            }
            return false;
        }
    }
}
