using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using YoutubeExplode;
using YoutubeExplode.Common;
using YoutubeExplode.Playlists;
using YoutubeExplode.Videos;
using YoutubeExplode.Videos.Streams;

namespace App
{
    internal enum VideoFormatType
    {
        Other,
        Mp4
    }

    /// <summary>
    /// One downloadable form of a video.
    /// </summary>
    internal sealed class ClipboardItem
    {
        public string Url { get; set; }

        public VideoFormatType FormatType { get; set; }

        /// <summary>
        /// The height of the picture in pixels, such as 360.
        /// </summary>
        public int Resolution { get; set; }
    }

    internal static class PlaylistLoader
    {
        /// <summary>
        /// The playlist's videos in order: sortKey is the position from 1, prefix the video id,
        /// suffix the video title and label the playlist's title.
        /// </summary>
        internal static async Task<List<SortableEntry>> LoadAsync(string url)
        {
            YoutubeClient client = new YoutubeClient();
            Playlist playlist = await client.Playlists.GetAsync(url);
            IReadOnlyList<PlaylistVideo> videos = await client.Playlists.GetVideosAsync(url).CollectAsync();
            List<SortableEntry> entries = new List<SortableEntry>();
            foreach (PlaylistVideo video in videos)
            {
                SortableEntry entry = new SortableEntry(playlist.Title);
                entry.sortKey = entries.Count + 1;
                entry.prefix = video.Id.Value;
                entry.suffix = video.Title;
                entries.Add(entry);
            }
            return entries;
        }
    }

    internal static class PlaylistReader
    {
        internal static bool TryGetVideoId(string text, out string videoId)
        {
            videoId = VideoId.TryParse(text)?.Value;
            return videoId != null;
        }

        /// <summary>
        /// The video's streams that hold picture and sound together, and with includeVideoOnly
        /// also those with picture alone.
        /// </summary>
        internal static IEnumerable<ClipboardItem> GetFormats(string videoId, bool includeVideoOnly)
        {
            // The request runs on the thread pool, so waiting here does not block a thread that
            // it needs itself.
            StreamManifest manifest = Task.Run(async () => await new YoutubeClient().Videos.Streams.GetManifestAsync(videoId)).GetAwaiter().GetResult();
            IEnumerable<IVideoStreamInfo> streams = includeVideoOnly ? manifest.GetVideoStreams() : manifest.GetMuxedStreams();
            return streams.Select(stream => new ClipboardItem
            {
                Url = stream.Url,
                FormatType = stream.Container == Container.Mp4 ? VideoFormatType.Mp4 : VideoFormatType.Other,
                Resolution = stream.VideoResolution.Height
            }).ToList();
        }
    }
}
