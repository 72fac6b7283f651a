using System;
using System.IO;
using App;
using Xunit;

namespace YouViewer.Tests
{
    public sealed class StorageHelperTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own empty random
        /// folder.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public StorageHelperTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            // Recursive delete, because tests leave files and created directories behind.
            Directory.Delete(folder, true);
        }

        private string Touch(string name)
        {
            string path = Path.Combine(folder, name);
            // An empty file is enough to make the name taken.
            File.WriteAllText(path, "");
            return path;
        }

        [Fact]
        public void ResolveFileNameKeepsAFreeName()
        {
            string path = Path.Combine(folder, "video.mp4");
            Assert.Equal(path, StorageHelper.ResolveFileName(path));
        }

        [Fact]
        public void ResolveFileNameNumbersATakenName()
        {
            string path = Touch("video.mp4");
            Assert.Equal(Path.Combine(folder, "video (1).mp4"), StorageHelper.ResolveFileName(path));
        }

        [Fact]
        public void GenerateUniqueNameStaysInTheFolderOfATakenName()
        {
            string path = Touch("video.mp4");
            Assert.StartsWith(folder, StorageHelper.GenerateUniqueName(path));
        }

        /// <summary>
        /// With 0 names taken the first free number is 1; with 1 to 5 taken it is 6.
        /// </summary>
        [Theory]
        [InlineData(0, 1)]
        [InlineData(5, 6)]
        public void TrimToValidLengthFindsTheFirstFreeNumber(int taken, int expected)
        {
            for (int i = 1; i <= taken; i++)
            {
                Touch("video " + i + ".mp4");
            }
            // "{0}" marks the slot where the number goes.
            string template = Path.Combine(folder, "video {0}.mp4");
            Assert.Equal(Path.Combine(folder, "video " + expected + ".mp4"), StorageHelper.TrimToValidLength(template));
        }

        [Fact]
        public void TrimToValidLengthWithoutASlotDoesNotProbeNumbers()
        {
            string path = Touch("video.mp4");
            // The path has no "{0}" slot, so no number is tried even though the name is taken.
            Assert.StartsWith(path, StorageHelper.TrimToValidLength(path));
        }

        [Fact]
        public void GetUniqueDirectoryPathNumbersTakenNamesFromTwo()
        {
            Assert.Equal(Path.Combine(folder, "list"), StorageHelper.GetUniqueDirectoryPath(folder, "list"));
            // The first call created "list", so numbering starts at 2, not 1.
            Assert.Equal(Path.Combine(folder, "list 2"), StorageHelper.GetUniqueDirectoryPath(folder, "list"));
            // Plain files also count as taken names for a directory.
            Touch("clip");
            Touch("clip 2");
            string path = StorageHelper.GetUniqueDirectoryPath(folder, "clip");
            Assert.Equal(Path.Combine(folder, "clip 3"), path);
            Assert.True(Directory.Exists(path));
        }

        [Theory]
        [InlineData("abcdef", 3, "abc")]
        [InlineData("ab", 3, "ab")]
        public void TruncateToCutsOnlyLongerText(string text, int length, string expected)
        {
            Assert.Equal(expected, text.TruncateTo(length));
        }
    }
}
