/*
 * Reads the yearInfo row for one start month and returns its fixed list of rate and base columns
 * as a name-to-decimal dictionary. It queries through dataClass.FillTable and converts each cell
 * with GetDecimalValue, so null cells become 0.
 */
using System.Data;






namespace Aldero
{
    class BxInfoDataClass
    {
        /// <summary>
        /// 得到年度信息值
        /// </summary>
        /// <returns></returns>
        public static System.Collections.Generic.Dictionary<string,decimal> GetYearInfo(string qsny)
        {
            System.Collections.Generic.Dictionary<string,decimal> dict = new System.Collections.Generic.Dictionary<string, decimal>();

            // qsny is placed between # delimiters, which is Jet's date-literal form, so it must be
            // date text the engine can parse. It is spliced into the SQL text, not passed as a
            // parameter.
            string sql = "Select * From yearInfo Where qsny=#" + qsny + "#";
            DataTable tb = dataClass.FillTable(sql);
            string[] bxName = new string[] 
            { 
            "lastYear_pjgz","js_max","js_min",
            "ylbx_js_max", "ylbx_js_min", "ylbx_qybl", "ylbx_grbl", 
            "sybx_js_max", "sybx_js_min", "sybx_qybl", "sybx_grbl", 
            "yb_js_max", "yb_js_min", "yb_qybl", "yb_grbl", 
            "gs_js_max", "gs_js_min", "gs_qybl", 
            "shengyu_js_max", "shengyu_js_min", "shengyu_qybl" 
            };
            if (tb.Rows.Count > 0)
            {
                var dr=tb.Rows[0];
                foreach(string key in bxName)
                {
                    // Each name must be a column of yearInfo, because reading a missing column
                    // throws.
                    dict.Add(key, dataClass.GetDecimalValue(dr[key]));
                
                }
            }
            else
                dict = null;
            // When no row matches, the result is null rather than an empty dictionary, so callers
            // must test for null before reading keys.
            return dict;
        }
      

    }
}
