/*
 * Loads the whole dwInfo table, ordered and keyed by dwCode, through InitTbl. At construction it
 * copies each row into two lookup maps: department code to name, and department code to parent
 * code. The maps are a snapshot of that load, so later edits to the table don't reach GetDwName or
 * GetDwFather. Both return null for an unknown code. CurrentDwCode and ChangeDwYn let callers
 * record a department switch and clear the flag themselves.
 */
using System.Collections.Generic;
using System.Data.OleDb;
using System.Windows.Forms;
using ObvoTra;

namespace Aldero.BaseData
{
    class DwClass:BxBaseClass
    {
        private int _CurrentDwCode;     //当前单位
        private bool _ChangeDwYn;       //用于判断是否改变了当前单位

        private Dictionary<int, string> _DwNameDict = new Dictionary<int, string>();

        /// <summary>
        /// Holds the fatherCode text of each department, filled alongside _DwNameDict.
        /// </summary>
        private Dictionary<int, string> DwFatherDict = new Dictionary<int, string>();


        #region 属性
        public Dictionary<int, string> DwNameDict
        {
            get
            {
                return _DwNameDict;
            }
        }
        public int CurrentDwCode
        {
            get
            {
                return _CurrentDwCode;
            }
            set
            {
                _CurrentDwCode = value;
                // Flags a change on every assignment, even when the same code is set again.
                ChangeDwYn = true;
            }
        }

        public bool ChangeDwYn
        {
            get
            {
                return _ChangeDwYn;
            }
            set
            {
                _ChangeDwYn = value;

            }
        }
        #endregion

        public DwClass()
        {
            _TableName = "dwInfo";
            string sql = "Select * From dwInfo Order By dwCode";
            string[] fs = new string[] { "dwCode", "dwName", "fatherCode" };
            // The same three fields serve as update and insert lists, so dwCode is written on
            // insert.
            InitTbl(sql, "dwCode", fs, fs, new string[] { "dwCode"});
            FillDwDict();
        }

        ~DwClass()
        {
            _DwNameDict = null;
            DwFatherDict = null;
        }


        /// <summary>
        /// Runs once, from the constructor. A repeated code would make Add throw, and the dwCode
        /// primary key prevents that.
        /// </summary>
        private void FillDwDict()
        {
            for (int i = 0; i < Tbl.Rows.Count; i++)
            {
                int DwCode=dataClass.GetIntValue(Tbl.Rows[i]["dwCode"]);
                _DwNameDict.Add(DwCode, Tbl.Rows[i]["dwName"].ToString());
                DwFatherDict.Add(DwCode, Tbl.Rows[i]["fatherCode"].ToString());
            }
        }

        /// <summary>
        /// 根据单位代码获取单位名
        /// </summary>
        /// <param name="DwCode">单位代码</param>
        /// <returns>单位名</returns>
        public string GetDwName(int DwCode)
        {
            if (_DwNameDict.ContainsKey(DwCode))
            {
                return _DwNameDict[DwCode];
            }
            else
            {
                return null;
            }
        }

        public string GetDwFather(int DwCode)
        {
            if (DwFatherDict.ContainsKey(DwCode))
            {
                return DwFatherDict[DwCode];
            }
            else
            {
                return null;
            }
        }
    }
}
