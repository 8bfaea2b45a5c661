// Stand-in for the Jet 4.0 OLE DB provider (Microsoft.Jet.OLEDB.4.0, Windows only; Mono's OleDb has
// no provider) as src/Utility/ExcelFile.cs uses it on an Excel 97-2003 file with HDR = YES: only
// the members it calls. Open reads the workbook through the NuGet package ExcelDataReader; a file
// that is no .xls makes Open throw. Compiled in only off Windows, where it takes the place of
// System.Data's OleDb types.
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;
using ExcelDataReader;

namespace System.Data.OleDb
{
    public class OleDbConnectionStringBuilder : DbConnectionStringBuilder
    {
        public string Provider
        {
            get { return (string)this["Provider"]; }
            set { this["Provider"] = value; }
        }

        public string DataSource
        {
            get { return (string)this["Data Source"]; }
            set { this["Data Source"] = value; }
        }
    }

    public class OleDbConnection : IDisposable
    {
        private readonly string _file;

        /// <summary>
        /// The sheets of the workbook in its order, once opened: name and rows of cell values.
        /// </summary>
        internal List<KeyValuePair<string, List<object[]>>> Sheets { get; } = new List<KeyValuePair<string, List<object[]>>>();

        public OleDbConnection(string connectionString)
        {
            _file = new OleDbConnectionStringBuilder { ConnectionString = connectionString }.DataSource;
        }

        public void Open()
        {
            Sheets.Clear();
            using (FileStream stream = File.OpenRead(_file))
            using (IExcelDataReader reader = ExcelReaderFactory.CreateBinaryReader(stream))
            {
                do
                {
                    List<object[]> rows = new List<object[]>();
                    while (reader.Read())
                    {
                        object[] row = new object[reader.FieldCount];
                        for (int column = 0; column < row.Length; column++)
                        {
                            row[column] = reader.GetValue(column);
                        }
                        rows.Add(row);
                    }
                    Sheets.Add(new KeyValuePair<string, List<object[]>>(reader.Name, rows));
                } while (reader.NextResult());
            }
        }

        public void Close()
        {
            Sheets.Clear();
        }

        public void Dispose()
        {
            Close();
        }

        /// <summary>
        /// "Tables": one row a sheet, its name with a trailing "$" in the column TABLE_NAME.
        /// </summary>
        public DataTable GetSchema(string collectionName)
        {
            DataTable tables = new DataTable(collectionName);
            tables.Columns.Add("TABLE_NAME");
            foreach (KeyValuePair<string, List<object[]>> sheet in Sheets)
            {
                tables.Rows.Add(sheet.Key + "$");
            }
            return tables;
        }
    }

    public class OleDbDataAdapter : IDisposable
    {
        private readonly string _query;
        private readonly OleDbConnection _connection;

        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            _query = selectCommandText;
            _connection = selectConnection;
        }

        /// <summary>
        /// SELECT * FROM [Sheet$]: the sheet's first row gives the column names (F1, F2, ... where
        /// empty), the rows after it the data; an empty cell is DBNull.
        /// </summary>
        public int Fill(DataTable dataTable)
        {
            Match from = Regex.Match(_query, @"^\s*SELECT\s+\*\s+FROM\s+\[(.*)\$\]\s*$", RegexOptions.IgnoreCase);
            int index = from.Success ? _connection.Sheets.FindIndex(sheet => sheet.Key == from.Groups[1].Value) : -1;
            if (index < 0)
            {
                throw new InvalidOperationException("The table in '" + _query + "' was not found.");
            }
            List<object[]> rows = _connection.Sheets[index].Value;

            object[] header = rows.Count > 0 ? rows[0] : new object[0];
            for (int column = 0; column < header.Length; column++)
            {
                string name = Convert.ToString(header[column]);
                dataTable.Columns.Add(string.IsNullOrEmpty(name) ? "F" + (column + 1) : name, typeof(object));
            }
            for (int row = 1; row < rows.Count; row++)
            {
                dataTable.Rows.Add(Array.ConvertAll(rows[row], value => value ?? DBNull.Value));
            }
            return rows.Count > 0 ? rows.Count - 1 : 0;
        }

        public void Dispose()
        {
        }
    }
}
