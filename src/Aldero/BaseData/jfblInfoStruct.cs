/*
 * Plain value record for one entry: qsYear/qsMon and zzYear/zzMon form a year-month range, and
 * each _max/_min pair holds a bound.
 */
namespace Aldero.BaseData
{
    // 缴费比例信息
    struct jfblInfoStruct
    {
        public int id;
        public int jnlb;// 缴纳类别
        public int qsYear;
        public int qsMon;
        public int zzYear;
        public int zzMon;
        public decimal js_max;
        public decimal js_min;
        public decimal qybl;
        public decimal grbl;
        public decimal jn_max;
        public decimal jn_min; 
        public int xsnum;// 系数下限
        public decimal daBing;// 大病补充险 8块
    }
}
