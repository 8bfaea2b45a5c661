/*
 * Reads a text file of bracketed sections into blocks of ';'-separated rows. ParseFile splits the
 * whole file on '[' and turns each piece into a Block. A Block splits on ']' into a header line
 * and a body. Each non-blank body line becomes a Line that keeps a reference to the header, so
 * values can be looked up by column name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Utility.CSV
{
    public class Block
    {
        public Line Header { get; private set; } = new Line();
        public List<Line> Value_Rows { get; private set; } = new List<Line>();

        public Block(string content)
        {
            // Only a piece with exactly one ']' is parsed. Any other piece, such as the text
            // before the first '[', gives a Block with an empty header and no rows.
            string[] rows = content.Split(']');

            if ((rows != null) && (rows.Count() == 2))
            {
                Header = new Line(rows[0], ';');

                string[] values = rows[1].Split('\n');

                Value_Rows = new List<Line>();

                foreach (string val in values.ToList())
                {
                    // Trimming removes a trailing '\r' left by Windows line endings, and blank
                    // lines are skipped.
                    string text = val.Trim();

                    if (text != String.Empty)
                    {
                        Line item = new Line(text, ';', Header);
                        Value_Rows.Add(item);                        
                    }
                }
            }
        }
    }

    public class Line
    {    
        public List<string> Items { get; private set; } = new List<string>();
        private Line _header;

        public Line() {}

        public Line(string content, char divider)
        {
            Items = content.Split(divider).ToList();
        }

        public Line(string content, char divider, Line header)
        {
            Items = content.Split(divider).ToList();
            _header = header;
        }

        public string Item(int index)
        {
            return Items.ElementAt(index).Trim();
        }

        public string Item(string name)
        {
            if (_header != null)
            {
                 // Header items are not trimmed, so the name must match the header text exactly,
                 // spaces included. A missing header or an unknown name raises
                 // NotSupportedException.
                 int index = _header.Items.IndexOf(name);

                 if(index >= 0)
                 {
                     return Items.ElementAt(index).Trim();
                 }
            }

            throw new NotSupportedException();
        }

        public override string ToString()
        {
            if (Items.Count() > 0)
            {
                return Items.Aggregate((i, j) => i + ";" + j);
            }

            return String.Empty;
        }
    }

    public static class Parser
    {
        public static List<Block> ParseFile(string filename)
        {
            List<Block> file = new List<Block>();

            try
            {
                System.IO.StreamReader reader = new System.IO.StreamReader(filename);
                string reader_output = reader.ReadToEnd();

                reader.Close();

                // An empty file gives null. A file that cannot be read also gives null, after its
                // error is shown in a message box.
                if (reader_output != String.Empty)
                {
                    string[] blocks = reader_output.Split('[');

                    foreach (string b in blocks)
                    {
                        file.Add(new Block(b));
                    }

                    if (file.Count() > 0)
                    {
                        return file;
                    }              
                }

                return null;
            }
            catch (Exception e)
            {
                Gui.Notify.MsgBox.Error(e.Message);
            }

            return null;
        }     
    }
}
