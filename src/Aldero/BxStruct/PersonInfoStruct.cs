namespace Aldero.BxStruct
{
    /// <summary>
    /// 人员字典的内容
    /// </summary>
    public struct PersonInfoStruct
    {
        /// <summary>
        /// Stored by value, so change a dictionary entry by reassigning it whole.
        /// </summary>
        public string xm;
        public string sfzhm;
        public int nxj;//年休假天数
    }
}
