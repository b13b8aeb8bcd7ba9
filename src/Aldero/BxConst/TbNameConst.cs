namespace Aldero.BxConst
{
    /// <summary>
    /// Each value is the literal table name, so changing one changes the table every caller refers
    /// to.
    /// </summary>
    public static class TbNameConst
    {
        /// <summary>
        /// 基本信息
        /// </summary>
        public const string jbxx = "jbxx";
        /// <summary>
        /// 工资薪资表数据表名称
        /// </summary>
        public const string GzztData = "GzztData";
        public const string FormFields = "FormFields";
        /// <summary>
        /// 临时表名称
        /// </summary>
        public const string temp_Id = "temp_id";
    }
}
