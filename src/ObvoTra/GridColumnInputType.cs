namespace ObvoTra
{
    /// <summary>
    /// 与BxGparameters中对应
    /// </summary>
    public enum GridColumnInputType
    {
        //0编号列 交于在用户设计导入时，直接根据FNumberCell.Visible 判断 
        //0 整数  1单精度 2双精度 3货币 4百分比  5文本 6下拉列表 7逻辑型  8日期型 9年月型 10时分型
        
        /// <summary>
        /// 0 整数显示
        /// </summary>
        intCol = 0,
        /// <summary>
        /// 单精度小数型
        /// </summary>
        Single = 1,
        /// <summary>
        /// 双精度小数型
        /// </summary>
        Double = 2,
        /// <summary>
        /// 一般用于货币显示，与特殊技巧会有关联
        /// </summary>
        Decimal = 3,
        /// <summary>
        /// 百分比类型输入
        /// </summary>
        PercentCol = 4,
        /// <summary>
        /// Plain text input, code 5. The numbers 0 to 10 match the code list above and
        /// BxGparameters, so keep them fixed when adding members.
        /// </summary>
        TextColumm = 5,
        /// <summary>
        /// 使用下拉列表进行输入
        /// </summary>
        comboCol = 6,
        /// <summary>
        /// 逻辑值模拟成复选框
        /// </summary>
        BoolCol = 7,
        /// <summary>
        /// 年月日完整日期输入 按照系统格式化生成值
        /// </summary>
        DateColumn = 8,
        /// <summary>
        /// 年月 (不含日)
        /// </summary>
        yyyymmColumn = 9,
        /// <summary>
        /// 时分格数(使用日期时间控件实现，一般用于班次)
        /// </summary>
        hhmmColumn = 10
    }
}
