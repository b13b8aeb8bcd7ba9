/*
 * Six short codes numbered 1 to 6, stored and compared as small integers.
 */
namespace Aldero.BxConst
{
    public static class JnLb
    {
        public const short ylbx = 1;
        public const short sybx = 2;
        public const short yb = 3;
        public const short gsbx = 4;
        public const short qynj = 5;
        public const short zfgjj = 6;
    }
}
