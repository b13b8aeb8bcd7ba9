namespace Aldero.IxveFenKq
{
    /// <summary>
    /// 固定的考勤项目代码（kqXiangMu.kqCode）
    /// </summary>
    static class DefKqCode
    {
        // 年休假
        public const int nxj = 8;
    }
}
