using System.Collections.Generic;
using App;
using Xunit;

namespace YouViewer.Tests
{
    public class ClipboardImportTests
    {
        [Theory]
        [InlineData("https://www.example.com/watch?v=abc&list=PL1", true)]
        [InlineData("http://example.com/", true)]
        [InlineData("ftp://example.com/file", false)]
        [InlineData("www.example.com/watch?v=abc", false)]
        public void IsUrlTakesOnlyAbsoluteWebLinks(string text, bool expected)
        {
            Assert.Equal(expected, UrlHelper.IsUrl(text));
        }

        [Theory]
        [InlineData("example.com/watch?v=abc&list=PL1&index=2", true, "PL1")]
        [InlineData("example.com/watch?v=abc&list=PL1", true, "PL1")]
        [InlineData("example.com/watch?v=abc&list=&index=2", true, "")]
        [InlineData("example.com/watch?v=abc&index=2", false, "unchanged")]
        public void TryGetParameterReadsUpToTheNextParameter(string url, bool found, string expected)
        {
            // When the key is not found, the value must stay unchanged, which the last case
            // checks.
            string value = "unchanged";
            Assert.Equal(found, UrlHelper.TryGetParameter(url, "&list=", ref value));
            Assert.Equal(expected, value);
        }

        [Fact]
        public void TheImportChainFindsTheListOfAnEncodedLink()
        {
            // The chain that ClipboardImporter runs on the clipboard text.
            string text = "https://example.com/watch?v=abc&amp;list=PL%2D1#t=5";
            string value = string.Empty;
            // Decode turns "&amp;" into "&", UnescapeDataString turns "%2D" into "-", and Clean
            // drops "#t=5", so the list reads "PL-1".
            Assert.True(UrlHelper.TryGetParameter(UrlHelper.Clean(System.Uri.UnescapeDataString(UrlHelper.RemoveScheme(UrlHelper.Decode(text))).Trim()), "&list=", ref value));
            Assert.Equal("PL-1", value);
        }

        [Fact]
        public void SortableEntriesOrderBySortKeyAlone()
        {
            SortableEntry first = new SortableEntry("z") { sortKey = 1, prefix = "z", suffix = "z" };
            SortableEntry second = new SortableEntry("a") { sortKey = 2, prefix = "a", suffix = "a" };
            List<SortableEntry> entries = new List<SortableEntry> { second, first };
            entries.Sort();
            Assert.Equal(new[] { 1, 2 }, entries.ConvertAll(entry => entry.sortKey));
            // The test expects CompareTo to look only at sortKey, so equal keys compare as 0
            // whatever the other fields hold.
            Assert.Equal(0, first.CompareTo(new SortableEntry("other") { sortKey = 1 }));
        }
    }
}
