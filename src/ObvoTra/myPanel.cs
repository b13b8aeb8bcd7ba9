/*
 * Turns on OptimizedDoubleBuffer and AllPaintingInWmPaint, so painting goes through an off-screen
 * buffer without a separate background erase.
 */
using System.Windows.Forms;

namespace ObvoTra
{
    /// <summary>
    /// 双缓冲的面板，滚动时不闪烁
    /// </summary>
    public class myPanel : Panel
    {
        public myPanel()
        {
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
        }
    }
}
