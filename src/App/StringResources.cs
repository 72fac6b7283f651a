// Stand-in: the maker's hidden resource table is not part of these sources, and its texts are not
// decoded here. Every hidden text therefore reads as the empty string.
namespace App
{
    internal static class StringResources
    {
        internal static string ReadString(int id)
        {
            return string.Empty;
        }
    }
}
