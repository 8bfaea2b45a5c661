/*
 * Reads legacy Excel workbooks through the Jet 4.0 OLE DB provider. Connect only builds the
 * connection, with HDR=YES so the first sheet row supplies column names; the two readers open it,
 * query it and dispose it through using.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace Utility {
    public static class ExcelFile {
        public static DataTable GetSheetData(string filename, string tablename) {
            using (OleDbConnection con = Connect(filename)) {
                // Closing brackets are stripped from the sheet name so it cannot end the bracketed
                // identifier early; a null name leaves the brackets empty.
                string query = string.Format(@"SELECT * FROM [{0}]", tablename?.Replace("]", string.Empty));

                DataTable sheet = new DataTable();
                con.Open();

                using (OleDbDataAdapter adapter = new OleDbDataAdapter(query, con)) {
                    adapter.Fill(sheet);
                }

                con.Close();
                return sheet;
            }
        }

        public static List<string> GetSheetNames(string filename) {
            List<string> names = new List<string>();
            using (OleDbConnection con = Connect(filename)) {

                con.Open();
                DataTable table = con.GetSchema("Tables");

                foreach (DataRow row in table.Rows) {
                    names.Add(row["TABLE_NAME"].ToString());
                }

                con.Close();
                return names;
            }
        }

        public static OleDbConnection Connect(string filename) {
            OleDbConnectionStringBuilder cst = new OleDbConnectionStringBuilder();
            cst.Provider = "Microsoft.Jet.OLEDB.4.0";
            cst.DataSource = filename;
            cst.Add("Extended Properties", @"Excel 8.0; HDR = YES");

            return new OleDbConnection(cst.ConnectionString);
        }
    }
}
