// Stand-in: the maker's hidden resource table is not part of these sources, and its numbers are
// not decoded here. Every hidden number therefore reads as zero.
namespace App
{
    internal static class IntValues
    {
        internal static int Of(int id)
        {
            return 0;
        }
    }
}
