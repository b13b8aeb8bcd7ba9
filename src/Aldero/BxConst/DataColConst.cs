namespace Aldero.BxConst
{
    // 数据表中临时添加的列
    public static class DataColConst
    {
        /// <summary>
        /// 姓名身份证筛选时的顺序列
        /// </summary>
        public const string XmSfzFilterField = "XmSfzFilterXh";
    }
}
