namespace xlsPrint.myEnum
{
    /// <summary>
    /// 单值单记录多记录报表
    /// </summary>
    public enum MyReportLb
    { 
        /// <summary>
        /// This is the first member, so a default MyReportSetType describes a single record report.
        /// </summary>
        SingleRecord,
        /// <summary>
        /// 一张表多记录报表
        /// </summary>
        OneTableMultiRecord,
        /// <summary>
        /// 单表加多表
        /// </summary>
        SingleMulti
    }
}
