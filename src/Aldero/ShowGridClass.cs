/*
 * Builds the columns, header rows, styles and widths of an exGrid from one of two sources: a
 * spreadsheet template whose last row names a data field in each cell, or per-form field lists
 * stored in the FormField, FieldSet and GridStyles tables. Each data field goes through
 * MakeGridColumn, which picks a column type from the DataTable column's type and appends one
 * property entry to exGrid1.ExColPros, so that list runs parallel to the grid's columns. Template
 * loading clears the grid, adds one column per sheet column and then calls SetGridHeaders, which
 * relies on that one-to-one match. SaveGridStyle writes fonts, alignment, colours and widths back
 * in the form that SetGridStyle and GetFormFields read them, with widths converted between pixels
 * and character counts.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System;
using xlsPrint;
using myEnum = xlsPrint.myEnum;

namespace Aldero
{
    /// <summary>
    /// Holds the lookup options (SpecialComboxCols, NoShowFields) and the period settings that the
    /// grid-building methods read, so these properties must be set before calling the methods that
    /// use them.
    /// </summary>
    class ShowGridClass
    {
        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil; null is returned unchanged.
        /// </summary>
        private static string SqlText(string s)
        {
            return s == null ? s : s.Replace("'", "''");
        }

        /// <summary>
        /// Chooses a column class and an exColPropertyClass (input type, maximum length) from the
        /// DataTable column's type and adds that entry to exGrid1.ExColPros on every call. The
        /// column returned can be null for unlisted types or for a specialCols string column whose
        /// mode is not yyyymmColumn, and callers replace null with a plain text box column. colName
        /// must exist in tb, or the indexer returns null and reading DataType throws.
        /// </summary>
        private DataGridViewColumn MakeGridColumn(DataTable tb,ref ObvoTra.exGrid exGrid1, string colName, Dictionary<string, ObvoTra.GridColumnInputType> specialCols)
        {
            DataGridViewColumn theCol = null;
            Type dtp = tb.Columns[colName].DataType;
            ObvoTra.exGrid.exColPropertyClass cp = new ObvoTra.exGrid.exColPropertyClass();
            if (dtp == typeof(DateTime))
            {
                // Date columns display yyyy-MM-dd unless specialCols asks for a month-only
                // (yyyy-MM) or time-only (HH:mm) display.
                theCol = new ObvoTra.exDateColumn("yyyy-MM-dd");
                if (specialCols != null && specialCols.ContainsKey(colName))
                {
                    if (specialCols[colName] == ObvoTra.GridColumnInputType.yyyymmColumn)
                    {
                        cp.ColumnInputType = ObvoTra.GridColumnInputType.yyyymmColumn;
                        theCol = new ObvoTra.exDateColumn("yyyy-MM");
                    }
                    else if (specialCols[colName] == ObvoTra.GridColumnInputType.hhmmColumn)
                    {
                        cp.ColumnInputType = ObvoTra.GridColumnInputType.hhmmColumn;
                        theCol = new ObvoTra.exDateColumn("HH:mm");
                    }
                }
                cp.ColumnInputType = ObvoTra.GridColumnInputType.DateColumn;
            }
            else if (dtp == typeof(float))
            {
                // Numeric types become text box columns whose input type restricts what may be
                // typed, and ColMaxLength caps the number of characters.
                cp.ColumnInputType = ObvoTra.GridColumnInputType.Single;
                cp.ColMaxLength = 12;
                theCol = new DataGridViewTextBoxColumn();
            }
            else if (dtp == typeof(double))
            {
                cp.ColumnInputType = ObvoTra.GridColumnInputType.Double;
                cp.ColMaxLength = 15;
                theCol = new DataGridViewTextBoxColumn();
            }
            else if (dtp == typeof(decimal))
            {
                cp.ColumnInputType = ObvoTra.GridColumnInputType.Decimal;
                cp.ColMaxLength = 15;
                theCol = new DataGridViewTextBoxColumn();
            }
            else if (dtp == typeof(int))  //整数
            {
                cp.ColMaxLength = 12;
                cp.ColumnInputType = ObvoTra.GridColumnInputType.intCol;
                theCol = new DataGridViewTextBoxColumn();
            }
            else if (dtp == typeof(byte))  //字节(小整数 )
            {
                // Three characters fit the largest byte value, 255.
                cp.ColMaxLength = 3;
                cp.ColumnInputType = ObvoTra.GridColumnInputType.intCol;
                theCol = new DataGridViewTextBoxColumn();
            }
            else if (dtp == typeof(Int16))
            {
                // Int16 columns are treated as coded values: when a code-to-text map exists the
                // column becomes a drop-down that shows the text while storing the code.
                Dictionary<Int16, string> comboxDic = null; ;

                // A map supplied through SpecialComboxCols, keyed by the lowercased column name,
                // takes precedence over the database lookup below.
                if (SpecialComboxCols != null && SpecialComboxCols.ContainsKey(colName.ToLower()))
                {
                    comboxDic = SpecialComboxCols[colName.ToLower()];
                }

                string comboxCmdText = "Select * From FieldSet Where controltype='combo' And fieldName<>'dwcode' And fieldname='" + SqlText(colName.ToLower()) + "'";
                // Any non-null result from the FieldSet query is taken to mean the field is
                // defined as a combo, and SysCodeClass then supplies parallel codes and values
                // arrays; Dictionary.Add throws if two codes are equal.
                if (comboxDic == null && DbHelp.ExecuteScalar(comboxCmdText) != null)
                {
                    BaseData.SysCodeClass sysClass = new BaseData.SysCodeClass(colName.ToLower(), "");
                    comboxDic = new Dictionary<Int16, string>();
                    for (int i = 0; i < sysClass.codes.Length; i++)
                    {
                        // Each code is cast to Int16 so the keys match the column's stored type,
                        // which the combo uses as its ValueMember.
                        comboxDic.Add((Int16)sysClass.codes[i], sysClass.values[i]);
                    }
                }

                if (comboxDic != null)
                {
                    if (comboxDic.Count > 0)
                    {
                        cp.ColumnInputType = ObvoTra.GridColumnInputType.comboCol;
                        cp.DisplayValues = comboxDic;
                        BindingSource cmbBindingSource = new BindingSource();
                        cmbBindingSource.DataSource = cp.DisplayValues;
                        // The combo binds to the dictionary through a BindingSource, using each
                        // KeyValuePair's Key as the stored value and its Value as the shown text;
                        // DisplayStyle Nothing hides the drop-down button outside editing.
                        theCol = new DataGridViewComboBoxColumn
                        {
                            DataSource = cmbBindingSource,
                            DisplayMember = "Value",
                            ValueMember = "Key",
                            DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing
                        };
                    }
                    else
                    {
                        // An empty map, whether from an empty SpecialComboxCols entry or a combo
                        // definition with no codes, leaves the column as read-only numbers of up
                        // to 5 characters.
                        cp.ColMaxLength = 5;
                        cp.ColumnInputType = ObvoTra.GridColumnInputType.intCol;
                        theCol = new DataGridViewTextBoxColumn();
                        theCol.ReadOnly = true;
                    }
                }
                else
                {
                    // Without any map the Int16 column is an ordinary editable integer column.
                    cp.ColMaxLength = 12;
                    cp.ColumnInputType = ObvoTra.GridColumnInputType.intCol;
                    theCol = new DataGridViewTextBoxColumn();
                }
            }
            else if (dtp == typeof(bool))
            {
                cp.ColumnInputType = ObvoTra.GridColumnInputType.BoolCol;
                theCol = new DataGridViewCheckBoxColumn();
            }
            else if ((dtp == typeof(string)) && (specialCols != null && specialCols.ContainsKey(colName)))
            {
                // A string column listed in specialCols only gets a column here for yyyymmColumn,
                // held as text; any other mode leaves theCol null and cp at its defaults.
                if (specialCols[colName] == ObvoTra.GridColumnInputType.yyyymmColumn)
                {
                    cp.ColumnInputType = ObvoTra.GridColumnInputType.yyyymmColumn;
                    theCol = new DataGridViewTextBoxColumn();
                }
            }
            else if (dtp == typeof(string))
            {
                cp.ColumnInputType = ObvoTra.GridColumnInputType.TextColumm;
                // Text input is limited to the DataColumn's MaxLength, which is -1 when the table
                // sets no limit.
                cp.ColMaxLength = tb.Columns[colName].MaxLength;
                theCol = new DataGridViewTextBoxColumn();
            }
            exGrid1.ExColPros.Add(cp);
            if (theCol != null)
            {
                theCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            
            return theCol;
        }
        /// <summary>
        /// Optional per-column combo maps keyed by lowercased column name, each mapping an Int16
        /// code to its display text; MakeGridColumn checks them before the FieldSet lookup.
        /// </summary>
        public Dictionary<string, Dictionary<Int16, string>> SpecialComboxCols
        {  //某些字段要采用特殊的下拉框属性
            get;set;
        }

        /// <summary>
        /// Field names skipped by GetFieldInfo; entries are compared with the lowercased FieldName,
        /// so they must be lowercase to match.
        /// </summary>
        public string[] NoShowFields
        {  //不允许显示的字段
            get;set;
        }

        //从表格样式设置文件中生成Grid栏目
        public string TableName { get; set; }
        /// <summary>
        /// Strips the first and last character of a template marker and lowercases the rest, e.g.
        /// "#XM#" gives "xm"; text of two characters or fewer gives null, which callers treat as a
        /// cell with no field.
        /// </summary>
        public string GetFieldName(string fn)
        {
            //规则 #fieldName
            string fieldName = null;
            if (fn.Length > 2)
            {
                fieldName = fn.Substring(1, fn.Length - 2);
            }
            fieldName = fieldName == null ? fieldName : fieldName.ToLower();
            return fieldName;
        }

        /// <summary>
        /// When true, GetFormFields also loads the payroll item columns valid for current_Year,
        /// current_Month and current_ztbh, so those three must be set first.
        /// </summary>
        public bool GzYn { get; set; }

        public int current_Year { get; set; }

        public int current_Month { get; set; }

        public int current_ztbh { get; set; }

        /// <summary>
        /// Rebuilds exGrid1's columns from a spreadsheet template taken from GridViewPath when
        /// GridViewYn is true, otherwise from ReportViewPath; the last sheet row holds one field
        /// marker per column and every row above it is a header row. Returns false when the sheet
        /// has only one row, leaving the grid with its columns cleared; otherwise the grid is
        /// unbound and headers and styles are applied.
        /// </summary>
        public bool FillGridFromReport(string GridViewFile, ref ObvoTra.exGrid exGrid1, DataTable tb, Dictionary<string, ObvoTra.GridColumnInputType> specialCols,bool GridViewYn=true)
        {
            string filename = GridViewYn ? bxInit.GridViewPath + GridViewFile : bxInit.ReportViewPath + GridViewFile;
            SheetClass rpt = new SheetClass();
            rpt.LoadXlsToPrint = false;
            rpt.OpenXml(filename);
            
            //表格的栏目应能添加删除
            exGrid1.Columns.Clear();
            if (rpt.RowsCount > 1)
            {
                // Lowercased names of the table's columns, so template markers match regardless of
                // case; two table columns differing only by case would make Add throw.
                Dictionary<string, string> colsFieldName = new Dictionary<string, string>();
               
                
                foreach (DataColumn cc in tb.Columns)
                {
                    colsFieldName.Add(cc.ColumnName.ToLower(), cc.ColumnName.ToLower());
                }

                DataGridViewColumn thisCol;
                // Sheet columns are 1-based, so sheet column c becomes grid column c-1, the
                // mapping SetGridHeaders depends on.
                for (int c = 1; c <= rpt.ColsCount; c++)
                {
                    //获取对应字段名
                    string fieldName = GetFieldName(rpt.Cells(rpt.RowsCount, c).Text);
                    thisCol = null;
                    if (fieldName != null && colsFieldName.ContainsKey(fieldName))
                    {
                        thisCol = MakeGridColumn(tb, ref exGrid1, fieldName, specialCols);
                    }

                    // Markers that are missing or name no table column still produce a grid
                    // column, keeping every later column at its template position.
                    if (thisCol == null)
                    {
                        thisCol = new DataGridViewTextBoxColumn();
                    }

                    // A column without a marker keeps its default name.
                    if(fieldName != null)
                    {
                        thisCol.Name = fieldName;
                    }
                
                    if (fieldName != null && colsFieldName.ContainsKey(fieldName))
                    {
                        thisCol.DataPropertyName = fieldName;
                    }
                    else
                    {
                        // The placeholder is read-only because it has no field to write to.
                        thisCol.ReadOnly = true;
                        // the placeholder gets its property entry too, so ExColPros stays in step with the columns
                        exGrid1.ExColPros.Add(new ObvoTra.exGrid.exColPropertyClass());
                    }
                
                    thisCol.SortMode = DataGridViewColumnSortMode.NotSortable;
                    exGrid1.Columns.Add(thisCol);
                }
                exGrid1.DataSource = null;  //打开表格设计文件时,置数据源为空,以后让其它函数来添加数据
                // Headers are applied only after all columns exist, because SetGridHeaders indexes
                // Columns by the sheet's column numbers.
                SetGridHeaders(ref exGrid1, rpt);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Copies header text, merges, row heights, cell styles and column widths from the template
        /// into exGrid1; the header row count is the sheet's row count minus the field-marker row,
        /// e.g. a 4-row sheet yields 3 header rows.
        /// </summary>
        private void SetGridHeaders(ref ObvoTra.exGrid exGrid1, SheetClass rpt)
        {
            exGrid1.exHeader.exHeaderRows = rpt.RowsCount - 1; //设置多重表头行数
            
            for (int c = 0; c < exGrid1.ColumnCount; c++)
            {
                // With more than one header row the ordinary header text is blanked and replaced
                // by the exHeader cells set below; with one header row (a 2-row sheet) sheet row 1
                // becomes the ordinary HeaderText.
                if (rpt.RowsCount > 2)
                {
                    exGrid1.Columns[c].HeaderText = "";
                }
                else
                {
                    exGrid1.Columns[c].HeaderText = rpt.Cells(1, c + 1).Text;
                }
            }
            
           if (rpt.RowsCount > 2)
              {
                  // Sheet cell (r, c) maps to header cell (r-1, c-1); only the main cell of a
                  // merged range passes its across and down span, while covered cells just get
                  // their text.
                  for (int r = 1; r < rpt.RowsCount; r++)
                  {
                      for (int c = 1; c <= rpt.ColsCount; c++)
                      {
                          myClass.Cell cc = rpt.Cells(r, c);
                          exGrid1.exHeader.exSetHeaderText(r - 1, c - 1, cc.Text);
                      if (cc.Merge.Merge == myEnum.MergeType.MergeYes_Main) //是主单元格
                      {
                          exGrid1.exHeader.exSetHeaderCellMerge(r - 1, c - 1, cc.Merge.MergeAcross, cc.Merge.MergeDown);
                       }
                      }
                  }

                  for (int r = 0; r < exGrid1.exHeader.exHeaderRows; r++)
                  {
                      // Header row r takes the height of sheet row r+1.
                      exGrid1.exHeader.exSetHeaderRowHeight(r, (int)rpt.RowHeights(r + 1));
                  }
              }
              else
              {
                  // A single header row uses the height of sheet row 1 as the ordinary column
                  // header height.
                  exGrid1.ColumnHeadersHeight = dataClass.GetIntValue(rpt.RowHeights(1));
              }
            
            //特别条件
            //1.对于exgrid的DefaultCellStyle属性的设置系统会自动将其传递给每一列的CellStyle
            DataGridViewCellStyle ssss = exGrid1.DefaultCellStyle;
            myClass.MyCellStyle xlsStyle = rpt.DefaultStyle;
            // The sheet's default style goes onto the grid-wide style first, and each column's own
            // style from its marker cell is then layered on top of it.
            SetCellStyle(ref ssss, ref xlsStyle);
            //2.判断是否对最后一维表头上的样式做了设置,如果是,则取指定的样式
            for (int c = 1; c <= rpt.ColsCount; c++)
            {
                myClass.Cell cc = rpt.Cells(rpt.RowsCount, c);
                DataGridViewColumn col = exGrid1.Columns[c - 1];
                ssss = col.DefaultCellStyle;
                xlsStyle = cc.Style;
                SetCellStyle(ref ssss, ref xlsStyle);
            }

            for (int c = 0; c < exGrid1.ColumnCount; c++)
            {
                // Widths come straight from the sheet's column widths, indexed from 1.
                exGrid1.Columns[c].Width =dataClass.GetIntValue(rpt.ColWidths(c + 1)); //设置栏目宽度
            }

        }

        /// <summary>
        /// Copies font, font colour and number format from a template style and converts its string
        /// alignment into a DataGridViewContentAlignment; with no alignment set the cell falls back
        /// to BottomCenter.
        /// </summary>
        private void SetCellStyle(ref DataGridViewCellStyle CellStyle, ref myClass.MyCellStyle xlsStyle)
        {
            Font cellFont = new Font(xlsStyle.CellFont.FontName, (float)xlsStyle.CellFont.FontSize, xlsStyle.CellFont.Style);
            CellStyle.Font = cellFont;
            CellStyle.ForeColor = xlsStyle.CellFont.ForeColor;
            CellStyle.Format = xlsStyle.NumberFormat;
            //垂直对齐方式明确新版下拉框式,2010.10.28--为了在grid表格属性设置中与其它同统一,需重新科学值方式
            CellStyle.Alignment = DataGridViewContentAlignment.BottomCenter;
            if(xlsStyle.Alignment.yn)
            {
                int ww=0,bb=0;
                // The vertical factor picks the row of the enum (top, middle, bottom) and the
                // horizontal factor the position within that row.
                switch(xlsStyle.Alignment.StrFormat.LineAlignment)  //垂直对齐方式
                { 
                    case StringAlignment.Near:  //=1
                    bb = 1;
                    break;
                    case StringAlignment.Center:  //=16
                    bb = 16;
                    break;
                    case StringAlignment.Far://=256
                    bb = 256;
                    break;
                }
                // StringAlignment Near, Center and Far are 0, 1 and 2, so doubling gives 0, 2 and
                // 4, with 0 raised to 1; the product lands on one enum member, e.g. Center/Center
                // gives 2*16 = 32 (MiddleCenter) and Far/Far gives 4*256 = 1024 (BottomRight).
                ww = ((int)xlsStyle.Alignment.StrFormat.Alignment) * 2; //水平对齐方式
                if(ww==0)
                { ww = 1; }
                int test = ww*bb;
                CellStyle.Alignment=(DataGridViewContentAlignment)(ww*bb);//垂直对齐*水平对齐
            }
        }

        //获取模板对应的jbxx表中栏目名定义
        public string GetJbxxFieldSql(string GridViewFile)
        {
            // Reads the template's field-marker row and returns the markers that are also jbxx
            // fields in fieldSet as a comma-separated list with each name prefixed by j., e.g.
            // "j.xm,j.xb", or an empty string when none match; the template is always taken from
            // GridViewPath.
            string filename = bxInit.GridViewPath + GridViewFile;
            SheetClass rpt = new SheetClass();
            rpt.LoadXlsToPrint = false;
            rpt.OpenXml(filename);
            string sql = "Select FieldName From fieldSet Where TableName='jbxx'";
            DataTable tb = dataClass.FillTable(sql);
            HashSet<string> JbxxFields = new HashSet<string>();
            foreach(DataRow rr in tb.Rows)
            {
                JbxxFields.Add(rr["FieldName"].ToString().ToLower());
            }
            string colName = "";
            for (int c = 1; c <= rpt.ColsCount; c++)
            {
                //获取对应字段名
                string fieldName = GetFieldName(rpt.Cells(rpt.RowsCount, c).Text);
                // Null markers are never in the set, so cells without a marker are skipped.
                if(JbxxFields.Contains(fieldName))
                {
                    string jj ="j."+ fieldName;
                    colName +=jj + ",";
                }
            }

            if (colName != "")
            {
                // Drops the trailing comma left by the loop.
                colName = colName.Remove(colName.Length - 1, 1);
            }
            tb.Dispose();
            rpt = null;
            return colName;
        }

        public void FillGridFromFieldList(string FormName, ref ObvoTra.exGrid exGrid1, DataTable tb, Dictionary<string, ObvoTra.GridColumnInputType>  specialCols)
        {
            // Builds columns from the FormField configuration for FormName; the grid style is
            // loaded first so that the width of "A" in the configured font converts each stored
            // character count to pixels, e.g. ColWidth 10 with a 7.5 px "A" gives about 75 px.
            List<BxStruct.FormGridColsStruct> Cols = GetFormFields(FormName); //获取界面设置文件中的栏目设置情况
            // GetFormFields can append payroll rows after the first batch, so this stable sort by
            // xh merges both batches into the configured order.
            Cols = Cols.OrderBy(a => a.xh).ToList();  //按选择顺序重新排序
            SetGridStyle(ref exGrid1,FormName); //获取表格样式设置
            float w1;
            using (Graphics g = exGrid1.CreateGraphics())
            {
                w1 = g.MeasureString("A", exGrid1.DefaultCellStyle.Font).Width;
            }
            exGrid1.exHeader.exHeaderRows = 1;
            for (int c = 0; c < Cols.Count; c++)
            {
                BxStruct.FormGridColsStruct fd=Cols[c];
                string fieldName = fd.FieldName.ToLower();
                DataGridViewColumn thisCol = null;
                thisCol = MakeGridColumn(tb,ref exGrid1, fieldName, specialCols);
                if (thisCol == null)
                {
                    thisCol = new DataGridViewTextBoxColumn();
                }
                thisCol.Name = fieldName;
                thisCol.DataPropertyName = fieldName;
                thisCol.HeaderText = Cols[c].Title;
                thisCol.Width = dataClass.GetIntValue(Cols[c].ColWidth * w1);
                thisCol.SortMode = DataGridViewColumnSortMode.NotSortable;
                thisCol.ReadOnly = Cols[c].ReadOnly;
                //字段共通属性
                if (Cols[c].ColFormat != null)
                {   //字体
                    // Each stored setting overrides the grid default only when present; a null
                    // font or format, alignment 0 (NotSet) or Color.Empty leaves the grid-wide
                    // style in force.
                    if (Cols[c].ColFormat.CellFont != null)
                    {
                        thisCol.DefaultCellStyle.Font = Cols[c].ColFormat.CellFont;
                    }
                    //对齐方式
                    if (Cols[c].ColFormat.CellAlignment != 0)
                    {
                        thisCol.DefaultCellStyle.Alignment = Cols[c].ColFormat.CellAlignment;
                    }
                    //文字颜色
                    if (Cols[c].ColFormat.ForeColor != Color.Empty)
                    {
                        thisCol.DefaultCellStyle.ForeColor = Cols[c].ColFormat.ForeColor;
                    }
                    //背影色
                    if (Cols[c].ColFormat.BackColor != Color.Empty)
                    {
                        thisCol.DefaultCellStyle.BackColor = Cols[c].ColFormat.BackColor;
                    }
                    //格式化文本
                    if (Cols[c].ColFormat.Format != null)
                    {
                        thisCol.DefaultCellStyle.Format = Cols[c].ColFormat.Format;
                    }
                }
                exGrid1.Columns.Add(thisCol);
            }
        }

        //获取表格中的栏目配置--随界面文件表格中的栏目设置
        public List<BxStruct.FormGridColsStruct> GetFormFields(string FormName)
        {
            // Reads the form's fields joined with their FieldSet titles in xh order; with GzYn set
            // it then appends the payroll item fields from gzKm that are active in the current
            // period.
            string sql = "Select f.*,s.title From FormField As f Inner Join FieldSet As s On f.FieldName=s.FieldName Where f.FormName='" + SqlText(FormName) + "' Order By f.xh";
            DataTable dt = dataClass.FillTable(sql);

            List<BxStruct.FormGridColsStruct> Cols = new List<BxStruct.FormGridColsStruct>();
            GetFieldInfo(ref Cols, dt);
            if (this.GzYn)
            {   //工资项目
                //固定科目
                sql = "Update FormField As f Inner Join gzKm As k On f.FieldName=k.gzField Set f.FormatStr='F'+Cstr(k.xsNum) Where FormName='" + SqlText(FormName) + "'";
                // The update stores a fixed-point format, F followed by the item's xsNum, in
                // FormField before the second query reads FormatStr.
                DbHelp.ExecuteNonQuery(sql);
                //自定义科目
                sql = "Select f.* From (" +
                            "Select f.*,k.kmmc as title From FormField As f Inner Join gzKm As k On f.FieldName=k.gzField Where FormName='" +
                            SqlText(FormName) + "') As f Inner Join gzztData As g On f.FieldName=g.gzField " +
                            "Where g.ztbh={2} And ((Isnull(g.gzztFieldStartDate) Or (Year(g.gzztFieldStartDate)*12+Month(g.gzztFieldStartDate)<={0}*12+{1})) And" +
                            " (Isnull(g.gzztFieldEndDate) Or (Year(g.gzztFieldEndDate)*12+Month(g.gzztFieldEndDate)>={0}*12+{1}))) Order By f.xh";

                // {0}, {1} and {2} become current_Year, current_Month and current_ztbh; dates
                // compare as year*12+month, so a field starting in month 11 of year Y (Y*12+11) is
                // active in month 1 of year Y+1 (Y*12+13), and a null start or end date leaves
                // that side open.
                sql = string.Format(sql, current_Year, current_Month,current_ztbh);
                
                dt = dataClass.FillTable(sql);
                GetFieldInfo(ref Cols, dt);
            }
            return Cols;
        }

        /// <summary>
        /// Turns each row not excluded by NoShowFields into a FormGridColsStruct appended to Cols;
        /// ForeColor and BackColor must hold integers, since the direct (int) casts fail on other
        /// types or DBNull.
        /// </summary>
        private void GetFieldInfo(ref List<BxStruct.FormGridColsStruct> Cols,DataTable tbl)
        {
            foreach (DataRow rr in tbl.Rows)
            {
                if (NoShowFields == null || !NoShowFields.Contains(rr["FieldName"].ToString().ToLower()))
                {
                    BxStruct.FormGridColsStruct c = new BxStruct.FormGridColsStruct();
                    c.FieldName = rr["FieldName"].ToString();
                    c.Title = rr["title"].ToString();
                    c.TabelName = rr["TableName"].ToString(); //栏目对应表名
                    c.ColWidth = dataClass.GetIntValue(rr["ColWidth"]); //栏目字符数
                    c.xh = dataClass.GetIntValue(rr["xh"]);
                    c.ReadOnly = System.Convert.ToBoolean(rr["ReadOnly"]);
                    c.FixedYn = System.Convert.ToBoolean(rr["FixedYn"]);
                    c.ColFormat = new Aldero.GridCommonClass.CellStyleClass();
                    // noneYn records whether any formatting was stored; when none was, ColFormat
                    // ends up null so FillGridFromFieldList skips per-column styling.
                    bool noneYn = false;
                    //字体
                    if (rr["CellFont"] != System.DBNull.Value)
                    {
                        string fo = rr["CellFont"].ToString();
                        FontConverter cvt = new FontConverter();
                        // FontConverter parses the form GetCellStyle writes, such as "Arial, 9pt".
                        Font dynamicFont = cvt.ConvertFromString(fo) as Font;
                        c.ColFormat.CellFont = dynamicFont;
                        noneYn = true;
                    }
                    //颜色
                    if ((int)rr["ForeColor"] != 0)
                    {
                        c.ColFormat.ForeColor = Color.FromArgb(dataClass.GetIntValue(rr["ForeColor"]));
                        noneYn = true;
                    }
                    else
                    {
                        // A stored colour of 0 means not set and becomes Color.Empty, matching
                        // SaveGridStyle, which writes 0 for colours equal to the grid default.
                        c.ColFormat.ForeColor = Color.Empty;
                    }
                    //背影色
                    if ((int)rr["BackColor"] != 0)
                    {
                        c.ColFormat.BackColor = Color.FromArgb(dataClass.GetIntValue(rr["BackColor"]));
                        noneYn = true;
                    }
                    else
                    {
                        c.ColFormat.BackColor = Color.Empty;
                    }
                    //对齐方式
                    if (rr["Alignment"] != System.DBNull.Value)
                    {
                        c.ColFormat.CellAlignment = (DataGridViewContentAlignment)(dataClass.GetIntValue(rr["Alignment"]));
                        noneYn = true;
                    }
                    else
                    {
                        c.ColFormat.CellAlignment = DataGridViewContentAlignment.NotSet;
                    }
                    //格式化
                    if (rr["FormatStr"] != System.DBNull.Value)
                    {
                        c.ColFormat.Format = rr["FormatStr"].ToString();
                        noneYn = true;
                    }
                    else
                    {
                        c.ColFormat.Format = null;
                    }
                    //字段特别格式
                    if (noneYn == false)
                    {
                        c.ColFormat = null;
                    }

                    Cols.Add(c);
                }
            }
        }
        /// <summary>
        /// Builds columns the same way as FillGridFromFieldList for a caller-supplied list, but
        /// with no specialCols, read-only flags or per-column styles; widths are character counts
        /// times the width of "A".
        /// </summary>
        public void FillGridFromSimpleFieldList(ref ObvoTra.exGrid exGrid1, DataTable tb, List<BxStruct.SimpleColFieldInfo> ColList)
        {
            float w1;
            using (Graphics g = exGrid1.CreateGraphics())
            {
                w1 = g.MeasureString("A", exGrid1.DefaultCellStyle.Font).Width;
            }
            exGrid1.exHeader.exHeaderRows = 1;
            for (int c = 0; c < ColList.Count; c++)
            {
                string fieldName = ColList[c].FieldName.ToLower();
                DataGridViewColumn thisCol = null;
                thisCol = MakeGridColumn(tb, ref exGrid1, fieldName, null);
                if (thisCol == null)
                {
                    thisCol = new DataGridViewTextBoxColumn();
                }
                thisCol.Name = fieldName;
                thisCol.DataPropertyName = fieldName;
                thisCol.HeaderText = ColList[c].Title;
                thisCol.Width = dataClass.GetIntValue(ColList[c].ColWidth * w1);
                thisCol.SortMode = DataGridViewColumnSortMode.NotSortable;
                exGrid1.Columns.Add(thisCol);
            }
        }
        //获取表格样式配置
        public void SetGridStyle(ref ObvoTra.exGrid exGrid1, string FormName)
        {
            // Applies the first GridStyles row for FormName to the grid defaults; zero colours, a
            // null alignment or font, and row heights of 4 or less leave the current values, and
            // no matching row changes nothing.
            string sql = "select * from GridStyles Where FormName='{0}'";
            sql = string.Format(sql, SqlText(FormName));

            DataTable tb = dataClass.FillTable(sql);
            if (tb.Rows.Count > 0)
            {
                DataRow rr = tb.Rows[0];
                //颜色
                if ((int)rr["ForeColor"] != 0)
                {
                    exGrid1.DefaultCellStyle.ForeColor = Color.FromArgb(dataClass.GetIntValue(rr["ForeColor"]));
                }
                //背景颜色
                if ((int)rr["BackColor"] != 0)
                {
                    exGrid1.DefaultCellStyle.BackColor = Color.FromArgb(dataClass.GetIntValue(rr["BackColor"]));
                }
                //对齐方式
                if (rr["Alignment"] != System.DBNull.Value)
                {
                    exGrid1.DefaultCellStyle.Alignment = (DataGridViewContentAlignment)(dataClass.GetIntValue(rr["Alignment"]));
                }
                //字体
                if (rr["CellFont"] != System.DBNull.Value)
                {
                    string fo = rr["CellFont"].ToString();
                    FontConverter cvt = new FontConverter();
                    Font dynamicFont = cvt.ConvertFromString(fo) as Font;
                    if (dynamicFont != null)
                    {
                        exGrid1.DefaultCellStyle.Font = dynamicFont;
                    }
                }
                //行高
                if (rr["RowHeight"] != System.DBNull.Value)
                {
                    // Heights of 4 pixels or less are ignored, keeping the row template's existing
                    // height.
                    if (dataClass.GetIntValue(rr["RowHeight"]) > 4)
                    { exGrid1.RowTemplate.Height = dataClass.GetIntValue(rr["RowHeight"]); }
                }
            }
            tb.Dispose();
        }

        //保存表格的样式配置设置
        public void SaveGridStyle(ref ObvoTra.exGrid exGrid1, string FormName)
        {
            // Writes the grid-wide style to GridStyles and each column's style and width to
            // FormField; both are UPDATE statements, so a form or field without an existing row is
            // left unsaved.
            string Font = null, Align = null;
            int forcol = 0, bkcol = 0;
            // GetCellStyle returns Font and Align as finished SQL literals (a quoted string or
            // null), so they go into the statement without extra quotes.
            GetCellStyle(exGrid1.DefaultCellStyle, ref Font, ref Align, ref forcol, ref bkcol);
            string sql = "Update GridStyles Set CellFont={0},Alignment={1},ForeColor={2},BackColor={3},RowHeight={4} Where FormName='{5}'";
            sql = string.Format(sql, Font, Align, forcol.ToString(), bkcol.ToString(), exGrid1.RowTemplate.Height, SqlText(FormName));
            DbHelp.ExecuteNonQuery(sql);

            //保存字段表格样式
            foreach (DataGridViewColumn dd in exGrid1.Columns)
            {
                if (dd.DefaultCellStyle == null)
                {
                    Font = "null"; Align = "null"; forcol = 0; bkcol = 0;
                }
                else
                {
                    GetCellStyle(dd.DefaultCellStyle, ref Font, ref Align, ref forcol, ref bkcol);
                    // Settings found equal to the grid's own are saved as null or 0, so on reload
                    // the column inherits the grid default rather than a fixed copy.
                    if(dd.DefaultCellStyle.Font==exGrid1.DefaultCellStyle.Font)
                    {
                        Font="null";  //与表格属性一样则存储
                    }
                    if (dd.DefaultCellStyle.Alignment == exGrid1.DefaultCellStyle.Alignment)
                    {
                        Align = "null";  //与表格属性一样则存储
                    }
                    if(dd.DefaultCellStyle.ForeColor == exGrid1.DefaultCellStyle.ForeColor)
                    {
                        forcol=0;
                    }
                    if (dd.DefaultCellStyle.BackColor == exGrid1.DefaultCellStyle.BackColor)
                    {
                        bkcol = 0;
                    }
                }
                float ww=0;
                // The width is stored in characters of "A" in the grid font, the inverse of the
                // load conversion: 75 px with a 7.5 px "A" saves 10.
                ww=GetColWidth(exGrid1,dd.Width);
                // Lcase(FieldName) matches the lowercased column name, which the load path took
                // from the lowercased FieldName.
                sql = "Update FormField Set CellFont={0},Alignment={1},ForeColor={2},BackColor={3},ColWidth={4} Where FormName='{5}' and Lcase(FieldName)='{6}'";

                sql = string.Format(sql,Font, Align, forcol.ToString(), bkcol.ToString(), ww.ToString(), SqlText(FormName),SqlText(dd.Name.ToLower()));
                
                DbHelp.ExecuteNonQuery(sql);
            }
            
        }

        /// <summary>
        /// Produces SQL-ready values: the font as a quoted, quote-escaped converter string or null,
        /// a nonzero alignment as its number or null (0 is NotSet), and the colours as ARGB
        /// integers.
        /// </summary>
        private void GetCellStyle(DataGridViewCellStyle style, ref string theFont, ref string Alignment, ref int ForeColor, ref int BackColor)
        {
            FontConverter cvt = new FontConverter();
            theFont = style.Font != null ? "'" + SqlText(cvt.ConvertToString(style.Font)) + "'" : "null";
            Alignment = ((int)style.Alignment) != 0 ? Convert.ToString((int)style.Alignment) : "null";
            BackColor = style.BackColor.ToArgb();
            ForeColor = style.ForeColor.ToArgb();
        }


        /// <summary>
        /// Converts a pixel width into a count of "A" characters in the grid's current font,
        /// creating and disposing a Graphics on each call.
        /// </summary>
        public float GetColWidth(ObvoTra.exGrid exGrid1,int w)
        {
            Graphics G = exGrid1.CreateGraphics();
            float w1 = G.MeasureString("A", exGrid1.DefaultCellStyle.Font).Width;
            G.Dispose(); G = null;
            return Convert.ToSingle(w / w1);
        }
    }
}
