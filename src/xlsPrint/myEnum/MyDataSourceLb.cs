namespace xlsPrint.myEnum
{
    /// <summary>
    /// 数据显示区数据源分类
    /// </summary>
    public enum MyDataSourceLb
    {
        /// <summary>
        /// table
        /// </summary>
        Table,
        /// <summary>
        /// 控件
        /// </summary>
        Grid
    }
}
