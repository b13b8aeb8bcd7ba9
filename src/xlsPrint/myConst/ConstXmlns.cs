namespace xlsPrint.myConst
{
    /// <summary>
    /// The prefix and the URI are a pair. A document written under one URI will not match names
    /// read under another.
    /// </summary>
    public static class ConstXmlns
    {
        /// <summary>
        /// 因为 xmlns是xml中默认值,在这里强调一下
        /// </summary>
        public const string xmlns = "xmlns";

        /// <summary>
        /// mySet 是非默认命名空间
        /// </summary>
        public const string MyNameSpaceA = "mySet";

        /// <summary>
        /// 非默认命名空间的值
        /// </summary>
        public const string MyNameSpaceV = @"urn:FastEasyPrint";

        /// <summary>
        /// 用于作为默认命名空间的标记(当然也可以作为非默认命名空间标记
        /// </summary>
        public const string DefaultNs = "root";
    }
}
