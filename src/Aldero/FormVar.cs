/*
 * Two value records. One holds a state's name, code, display text, category and color; the other
 * holds one person's name, kqBh, unit code and MainId.
 */
using System.Drawing;

namespace Aldero
{
    // 每月考勤， 考勤数据库中保存的状态
    struct KqXiangMuStruct
    {
        public string kqName;
        public short kqCode;
        public string ShowTxt;
        public short cqLb;
        // 部分代码中不允许重名，改一个下划线
        public Color kqColor;
    }
    // 个人的数据
    struct WorkerInfoStruct
    {
        public string xm;// 姓名
        public string kqBh;
        public short dwCode;
        public int MainId;
    }
}
