/*
 * Holds the lower and upper year bounds, 1900 and 3000, as compile-time constants.
 */
namespace Aldero.BxConst
{
    public static class OtherConst
    {
        public const int MinYear = 1900;
        public const int MaxYear = 3000;
    }
}
