/*
 * Builds a WinForms TreeView of departments from dwInfo, loaded in fatherCode, xh order. A node's
 * key is its row's fatherCode plus "." plus its dwCode, so fatherCode is the parent's full key and
 * Nodes.Find locates any department. Assigning DwTree wires images and events and builds the tree.
 * Selecting a node filters the view to that node's children and calls dw_after when the department
 * changes. AddNew, CanDel and DeleteRows keep the nodes in step with table rows. New codes come
 * from _MaxDwCode, read once from the database and then incremented, and SetAddRowId is emptied so
 * they survive saving.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Drawing;
using ObvoTra;

namespace Aldero.BaseData
{
    //单位树类
    public class DwTreeClass : BxBaseClass
    {
        /// <summary>
        /// -1 means no department has been chosen.
        /// </summary>
        private int _CurrentDwCode = -1;
        /// <summary>
        /// Full node key of the last selected node, used to reselect it after the tree is rebuilt.
        /// </summary>
        private string _CurrentKey;
        private bool _SelectYn;

        /// <summary>
        /// Called by AfterSelect only when the selection moves to a different department code.
        /// </summary>
        public Action dw_after;

        /// <summary>
        /// When true, selecting a node only changes the view filter. The tree stays visible and the
        /// current department is kept.
        /// </summary>
        public bool FocusYn = false;

        public bool AutoHideDwTree = true;        //是否切换单位，树自动隐藏

        /// <summary>
        /// When true, FillDwTreeView rebuilds only if the visible department codes changed since
        /// the last build.
        /// </summary>
        private bool SimpleYn = true;
        
        private int _MaxDwCode;//部门最大代码

        /// <summary>
        /// Department codes in view order at the last build, compared to decide whether a rebuild
        /// is needed.
        /// </summary>
        private List<int> dwCodeList = new List<int>();

        private TreeView _DwTree;

        private Dictionary<int, string> _DwNameDict = new Dictionary<int, string>();

        private Dictionary<int, string> DwFatherDict = new Dictionary<int, string>();
 
        private ImageList ImageList1;

        /// <summary>
        /// Chooses SetViewFilter's mode: true filters on current status, false filters on the
        /// current month's dates.
        /// </summary>
        public bool CurrentYn = false;

        public bool ShowAllDwYn = false;
        #region 属性

        /// <summary>
        /// 当前单位
        /// </summary>
        public int CurrentDwCode
        {
            get
            {
                return _CurrentDwCode;
            }
            // Only this setter raises _SelectYn. AfterSelect writes _CurrentDwCode directly, so
            // tree clicks leave SelectYn unchanged.
            set
            {
                _CurrentDwCode = value;
                _SelectYn = true;
            }
        }

        public string CurrentKey
        {
            get
            {
                return _CurrentKey;
            }
        }

        public bool SelectYn
        {
            get
            {
                return _SelectYn;
            }
        }

        public int MaxDwCode
        {
            get
            {
                return _MaxDwCode;
            }
            set
            {
                _MaxDwCode = value;
            }
        }
        #endregion

        /// <summary>
        /// The order matters: the code maximum is read before loading, and SetControl builds the
        /// image list that the DwTree setter assigns later. IdName is set after InitTbl, which
        /// takes the key column as an argument. GetMaxId then uses that IdName.
        /// </summary>
        public DwTreeClass(bool _SimpleYn)
        {
            _TableName = "dwInfo";
            SimpleYn = _SimpleYn;
            string sql = "Select Max(DwCode) As DwCode From dwInfo";
            _MaxDwCode = dataClass.GetIntValue(DbHelp.ExecuteScalar(sql));
            sql = "Select dwCode,dwName,fatherCode,dwStartDate,dwEndDate,xh,class,LeadName,tel From dwInfo Order By fatherCode,xh";
            string[] UpdateField = new string[] { "dwName", "fatherCode", "dwStartDate", "dwEndDate", "xh","class" ,"LeadName","tel"};
            string[] InsertField = new string[] { "dwCode","dwName", "fatherCode", "dwStartDate", "dwEndDate", "xh", "class","LeadName","tel" };
            InitTbl(sql, "dwCode", UpdateField, InsertField, new string[] { "dwCode" });
            SetControl();
            FillDwDicts();
            this.IdName = "dwCode";
            MaxId = GetMaxId();
        }


        ~DwTreeClass()
        {
            _DwTree = null;
            dwCodeList = null;
        }
        /// <summary>
        /// 采用树形的方式显示单位
        /// </summary>
        public void FillDwTreeView()
        {
            // With SimpleYn, a rebuild happens only when the filtered view's count or code order
            // differs from dwCodeList. Otherwise the tree is rebuilt every time.
            bool isNewYn = false;

            if (SimpleYn)
            {
                SetViewFilter();
                if (dwCodeList.Count != dView.Count)
                {
                    FillDwCodeList();
                    isNewYn = true;
                }
                else
                {
                    for (int i = 0; i < dView.Count; i++)
                    {
                        int dwCode = dataClass.GetIntValue(dView[i]["dwCode"]);

                        if (dwCode != dwCodeList[i])
                        {
                            FillDwCodeList();
                            isNewYn = true;
                            break;
                        }
                    }
                }

            }
            else
            {
                isNewYn = true;
            }

            if (isNewYn)
            {
                DwTree.PathSeparator = ".";
                DwTree.BeginUpdate();
                DwTree.Nodes.Clear();
                // The root node comes from the first table row, which is the first row in
                // fatherCode order, regardless of the view filter.
                DwTree.Nodes.Add(Tbl.Rows[0]["dwCode"].ToString(), Tbl.Rows[0]["dwName"].ToString());

                // View row 0 is skipped as the root. Each other row is hung under the node found
                // by its fatherCode, so a parent must appear earlier in view order. A row whose
                // parent key is not in the tree makes tNodes[0] throw.
                for (int i = 1; i < dView.Count; i++)
                {
                    string newkey = dView[i]["dwCode"].ToString();
                    string faterkey = dView[i]["fatherCode"].ToString();
                    TreeNode[] tNodes = DwTree.Nodes.Find(faterkey, true);
                    // For example, dwCode 7 with fatherCode "0.3" gets the key "0.3.7".
                    newkey = faterkey + "." + newkey;
                    tNodes[0].Nodes.Add(newkey, dView[i]["dwName"].ToString());
                }
                DwTree.ExpandAll();

                //上次单位保存了路径，刷新时定位到上次单位，否则定位在顶部单位
                DwTree.EndUpdate();

                DwTree.TopNode = DwTree.Nodes[0];
                // If the last selected key still exists, it is reselected. Otherwise the root's
                // first child is selected, and AfterSelect runs explicitly so the filter and
                // current code follow it.
                if (CurrentKey != null)
                {

                    TreeNode[] tNodes = DwTree.Nodes.Find(CurrentKey, true);
                    if (tNodes.Length > 0)
                    {
                        DwTree.TopNode = DwTree.Nodes[0];
                        DwTree.SelectedNode = tNodes[0];
                        DwTree.TopNode = tNodes[0];
                    }
                    else
                    {
                        if (DwTree.Nodes[0].Nodes.Count > 0)
                        {
                            DwTree.SelectedNode = DwTree.Nodes[0].Nodes[0];
                            AfterSelect(DwTree.SelectedNode);
                        }
                        DwTree.TopNode = DwTree.Nodes[0];
                    }
                }
                else
                {
                    if (DwTree.Nodes[0].Nodes.Count > 0)
                    {
                        DwTree.SelectedNode = DwTree.Nodes[0].Nodes[0];
                        AfterSelect(DwTree.SelectedNode);
                    }
                    DwTree.TopNode = DwTree.Nodes[0];
                }

                // Removing the handler before adding it keeps exactly one registration across
                // repeated rebuilds.
                DwTree.AfterSelect -= new TreeViewEventHandler(DwTree_AfterSelect);
                DwTree.AfterSelect += new TreeViewEventHandler(DwTree_AfterSelect);
            }
        }

        private void SetControl()
        {
            ImageList1 = new ImageList();
            ImageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            ImageList1.ImageSize = new System.Drawing.Size(16, 16);
            ImageList1.TransparentColor = System.Drawing.Color.Transparent;
            ImageList1.Images.Add(global::Aldero.Properties.Resources.CLSDFOLD);
            ImageList1.Images.Add(global::Aldero.Properties.Resources.OPENFOLD);
        }

        /// <summary>
        /// In date mode, a filter date is built from bxInit's current year and month as
        /// "year-month-01". Departments are kept when their end date is empty or after that day and
        /// their start date is empty or before it. A department starting on that very day is
        /// excluded because the comparison is strict. # delimits dates in a DataView filter.
        /// </summary>
        private void SetViewFilter()
        {
            //当前部门,只显示在岗的部门
            if (this.CurrentYn)
            {
                if (this.ShowAllDwYn)
                {
                    this.dView.RowFilter = "";
                }
                else
                {
                    this.dView.RowFilter = "dwEndDate is null";
                }
            }//按日期
            else
            {
                string qsDate = bxInit.CurrentYear.ToString() + "-" + bxInit.CurrentMonth.ToString() + "-01";
                string filter = "(dwEndDate is null Or dwEndDate>#{0}#) And (dwStartDate is null Or dwStartDate<#{0}#)";
                filter = string.Format(filter, qsDate);
                this.dView.RowFilter = filter;
            }
        }

        private void FillDwCodeList()
        {
            dwCodeList = new List<int>();
            for (int i = 0; i < dView.Count; i++)
            {
                dwCodeList.Add(dataClass.GetIntValue(dView[i]["dwCode"]));
            }
        }

        private void DwTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            AfterSelect(e.Node);
        }

        /// <summary>
        /// DwCode is read from the tree's current selection, which is theNode. The view filter is
        /// replaced to show rows whose fatherCode equals the node's key, which are its direct
        /// children. The date or status filter from SetViewFilter is dropped.
        /// </summary>
        private void AfterSelect(TreeNode theNode)
        {
            int iCurrentDwCode = DwCode;
            string theKey = theNode.Name;

                dView.RowFilter = "fatherCode='" + theKey + "'";
            if (!FocusYn)
            {
                if (AutoHideDwTree)
                {
                    DwTree.Visible = false;
                }
                _CurrentKey = theNode.Name;
                if (_CurrentDwCode != iCurrentDwCode)
                {
                    this._CurrentDwCode = iCurrentDwCode;
                    if(dw_after!=null)
                    {
                        dw_after();
                    }
                }
            }
        }

        private void DwTree_Leave(object sender, EventArgs e)
        {
            DwTree.Visible = false;
        }

        /// <summary>
        /// Needs SetControl to have run, since it attaches ImageList1. Every assignment adds
        /// another Leave handler. Resetting dwCodeList forces FillDwTreeView to rebuild unless the
        /// view is empty.
        /// </summary>
        public TreeView DwTree
        {
            get
            {
                return _DwTree;
            }
            set
            {
                _DwTree = value;
                DwTree.ImageList = ImageList1;
                DwTree.ImageIndex = 0;
                DwTree.SelectedImageIndex = 1;
                if (AutoHideDwTree)
                {
                    DwTree.Leave += new EventHandler(DwTree_Leave);
                }
                dwCodeList = new List<int>();
                FillDwTreeView();
            }
        }

        /// <summary>
        /// Looks only among the direct children of the selected node. A row that isn't one of them
        /// makes tn[0] throw.
        /// </summary>
        public void ChangeNodeText(DataRowView drv)
        {
            string key = drv["fatherCode"].ToString()+"."+drv["DwCode"].ToString();
            string newText = drv["DwName"].ToString();
            TreeNode[] tn = DwTree.SelectedNode.Nodes.Find(key, false);
            tn[0].Text = newText;
        }

        /// <summary>
        /// Replaces the base null and duplicate checks with a blank-name check, reporting 1-based
        /// table positions. Department levels are recomputed only when no error was found.
        /// </summary>
        public override bool CheckData()
        {
            bool result = false;
            List<string> errList = new List<string>();
            for (int i = 0; i < Tbl.Rows.Count; i++)
            {
                DataRow dr = Tbl.Rows[i];
                if (dr.RowState != DataRowState.Deleted)
                {
                    if ((dr["dwName"] == DBNull.Value) || (dr["dwName"].ToString().Trim() == ""))
                    {
                        errList.Add("第" + (i + 1).ToString() + "行部门名称为空");
                    }
                }
            }
            result = commonClass.ShowErrForm(errList);
            if(result)
            {
                //重新复制单位级别
                SetDwClass();

            }

            return result;
        }

        /// <summary>
        /// The level is the number of dots in fatherCode plus one: fatherCode "0.3" gives level 2.
        /// A row with an empty fatherCode, such as the root, keeps its stored level. The value is
        /// only written when it differs.
        /// </summary>
        private void SetDwClass()
        {
            //复制部门类型
            foreach (DataRow dr in Tbl.Rows)
            {
                if (dr.RowState != DataRowState.Deleted)
                {
                    string fatherCode = dr["fatherCode"].ToString();
                    if (fatherCode.Length > 0)
                    {
                        int calssNum = 1;
                        for (int i = 0; i < fatherCode.Length; i++)
                        {
                            if (fatherCode.Substring(i,1) == ".")
                            {
                                calssNum++;
                            }
                        }
                        int theClass = dataClass.GetIntValue(dr["class"]);
                        if (theClass != calssNum)
                        {
                            dr["class"] = calssNum;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Takes the part after the last dot of the selected key: "0.3.7" gives 7, and a key
        /// without a dot is parsed whole. Returns -1 with no selection, and int.Parse throws on a
        /// non-numeric key.
        /// </summary>
        public int DwCode
        {
            get
            {
                if (DwTree.SelectedNode != null)
                {
                    string key = DwTree.SelectedNode.Name;
                    int ikey = key.LastIndexOf(".");
                    if (ikey != -1)
                    {
                        key = key.Substring(ikey + 1, key.Length - ikey - 1);
                    }
                    return int.Parse(key);
                }
                else
                {
                    return -1;
                }
            }
        }

        /// <summary>
        /// Adds a child of the selected node, coloured red, whose fatherCode is the node's full key
        /// and whose code is _MaxDwCode plus one. Nothing happens without a selection. The new code
        /// goes into DwFatherDict but not _DwNameDict. The method returns null in every case.
        /// </summary>
        public override DataRow AddNew()
        {
            TreeNode currentNode = DwTree.SelectedNode;
            if (currentNode != null)
            {
                DataRow newDataRow = Tbl.NewRow();
                _MaxDwCode++;
                newDataRow["dwName"] = "新增部门";
                newDataRow["dwCode"] = _MaxDwCode;
                newDataRow["fatherCode"] = currentNode.Name;
                DwFatherDict[_MaxDwCode] = currentNode.Name;
                Tbl.Rows.Add(newDataRow);
                DwTree.BeginUpdate();
                string newKey = currentNode.Name + "." + _MaxDwCode.ToString();
                TreeNode tn = currentNode.Nodes.Add(newKey, newDataRow["dwName"].ToString());
                tn.ForeColor = Color.Red;
                DwTree.EndUpdate();
                currentNode.Expand();
            }
            return null;
        }

        /// <summary>
        /// Refuses the delete when a DwCodeId row references the department or when it has child
        /// departments, listing both reasons in errTxt. When the delete is allowed, it also removes
        /// the tree node, because base DeleteRows calls it just before deleting the row.
        /// </summary>
        protected override bool CanDel(DataRowView drv, ref string errTxt)
        {
            int DwCode = dataClass.GetIntValue(drv["dwCode"]);
            string sql = "Select Top 1 MainId From DwCodeId Where dwCode=" + DwCode.ToString();
            bool CanDelYn = true;
            if (DbHelp.ExecuteScalar(sql) != null)
            {
                errTxt = " 存在人员 ";
            }
            if (HaveChild(DwCode))
            {
                errTxt = errTxt + " 存在子部门(请先删除子部门) ";
            }
            if (errTxt != "")
            {
                errTxt = "部门名称:" + drv["dwName"].ToString() + ":" + errTxt + ",不能删除!";
                CanDelYn = false;
            }

            if (CanDelYn)
            {
                //删除部门代码
                string key = drv["fatherCode"].ToString() + "." + DwCode.ToString();
                TreeNode[] tn = DwTree.Nodes.Find(key, true);
                if (tn.Length > 0)
                {
                    tn[0].Remove();
                }
            }
            return CanDelYn;
        }

        /// <summary>
        /// The base class deletes new rows without calling CanDel, so their tree nodes are removed
        /// here first. The base method then deletes all selected rows.
        /// </summary>
        public override void DeleteRows(exGrid exGrid1)
        {

            foreach (DataGridViewRow dgr in exGrid1.SelectedRows)
            {
                DataRowView drv = dgr.DataBoundItem as DataRowView;
                if ((drv.Row.RowState == DataRowState.Added) || drv.Row.RowState == DataRowState.Detached)
                {
                    int DwCode = dataClass.GetIntValue(drv["dwCode"]);
                    string key = drv["fatherCode"].ToString() + "." + DwCode.ToString();
                    TreeNode[] tn = DwTree.Nodes.Find(key, true);
                    if (tn.Length > 0)
                    {
                        tn[0].Remove();
                    }

                }
            }
            base.DeleteRows(exGrid1);
        }

        //部门代码在新增时给定,树和下级部门的fatherCode都用它,保存时不再重新编号
        protected override void SetAddRowId()
        {
        }

 
        /// <summary>
        /// Writes directly to the database, not to the DataTable. The first statement clears the
        /// flag on every row. The second sets it where the department's full key appears as some
        /// row's fatherCode. The third always sets it on code 0.
        /// </summary>
        public void SetChild()
        {
            string sql = "Update dwInfo Set HaveChildYn=false";
            DbHelp.ExecuteNonQuery(sql);
            sql = "Update dwInfo Set HaveChildYn=true Where fatherCode+'.'+Cstr(dwcode) in (Select fatherCode From dwInfo)";
            DbHelp.ExecuteNonQuery(sql);
            sql = "Update dwInfo Set HaveChildYn=true Where dwCode=0";
            DbHelp.ExecuteNonQuery(sql);
        }



        public Dictionary<int, string> DwNameDict
        {
            get
            {
                return _DwNameDict;
            }
        }

        public struct DwInfo
        {
            public string dwName;
            public string fatherCode;
        }

        /// <summary>
        /// 单位代码对应的单位名和上级代码
        /// </summary>
        public Dictionary<short, DwInfo> DwInfoDict
        {
            get
            {
                Dictionary<short, DwInfo> dict = new Dictionary<short, DwInfo>();
                foreach (var kvp in _DwNameDict)
                    dict.Add((short)kvp.Key, new DwInfo { dwName = kvp.Value, fatherCode = DwFatherDict[kvp.Key] });
                return dict;
            }
        }

        /// <summary>
        /// Runs once, in the constructor. Later edits to the table don't update these maps, apart
        /// from AddNew's entry in DwFatherDict.
        /// </summary>
        private void FillDwDicts()
        {
            for (int i = 0; i < Tbl.Rows.Count; i++)
            {
                int DwCode = dataClass.GetIntValue(Tbl.Rows[i]["dwCode"]);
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

        //是否存在子代码
        public bool HaveChild(int DwCode)
        {

            string key = GetDwFather(DwCode) + "." + DwCode.ToString();

            string sql = "Select dwCode From dwInfo Where fatherCode='" + key.Replace("'", "''") + "'";
            object o=DbHelp.ExecuteScalar(sql);
            if(o!=null)
            {
                return true;
            }
            else
            {
                return false;
            }

        }

    }
}
