namespace xlsPrint.myEnum
{

    /// <summary>
    /// 报表单页放不下,是否自动纵向和横向分割 
    /// 注意,非自动模式以后的方案不予支持,因无实际意义
    /// 如:以前横向后又准备是否得了,那是什么意思啊? 像单记录报表只能是竖向的,继续横向是什么意思啊
    /// 同样如果以前没有横向,后面又要分割横向,那意思就是,以前的这个纵向的就全取消了?
    /// 所以,非自动模式,只能由框架自动分配
    /// </summary>
    public enum PageSplitType
    {
        /// <summary>
        /// This is the first member, so a default SplitType does not split pages.
        /// </summary>
        SplitNone,
        SplitAuto,
        SplitHorizontal,
        SplitVertical
    }
}
