/*
 * Four string tags for grid field kinds; any stored value compared against them must change with
 * them.
 */
using System.Windows.Forms;
namespace Aldero.BxConst
{
    public static class GridFieldLb
    {
        public const string Date = "dateText";
        public const string Check = "check";
        public const string combo = "combo";
        public const string text = "text";
    }
}
