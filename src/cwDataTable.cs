/*
 * A DataTable with two text columns, Param and Value, that collects stored-procedure arguments.
 * Each InsertParam call appends one row, so arguments keep their insertion order.
 */
using System.Data;

namespace VeldeRel {
    public class cwDataTable : DataTable {
        public cwDataTable() {
            DataColumn Param = new DataColumn("Param");
            DataColumn Value = new DataColumn("Value");
            
            Columns.Add(Param);
            Columns.Add(Value);
        }

        public void InsertParam(string strParam, string strValue) {
            DataRow dr = null;
            dr = NewRow();
            dr["Param"] = strParam;
            dr["Value"] = strValue;
            Rows.Add(dr);
        }
    }
}
