/*
 * Collects numbered data lines in one static list so that a read session can be rebuilt as a
 * single byte array. Add stores the data under the current Id and then advances it. If a line with
 * that Id already exists, Add overwrites it only when it was marked invalid, so a repeat pass
 * fills gaps without touching good lines. Init starts a new session by dropping every line and
 * resetting Id. All state is static and shared. Count, Data and Valide walk the whole list on each
 * call.
 */
using System.Collections.Generic;
using System.Linq;
using Utility;

namespace Devices.Accu
{
    public static class ReadSiteBuffer
    {
        public static int Id { get; set; } = 0;
        public static int Count
        {
            get
            {
                int count = 0;
                // An invalid line counts as 7 bytes whatever it holds, the same size SessionCount
                // assumes. For example, two valid 7-byte lines plus one invalid line give 21.
                foreach (ReadFileLine line in _buffer)
                {
                    if (line.Valide)
                        count += line.Data.Count();
                    else
                        count += 7;
                }
                return count;
            }
        }

        public static int SessionCount
        {
            // Derived from Id alone at 7 bytes per line, so after three Adds it is 21 whether or
            // not the lines were valid.
            get { return Id * 7; }
        }

        private static List<ReadFileLine> _buffer = new List<ReadFileLine>();

        public static byte[] Data
        {
            get
            {
                byte[] value = new byte[0];
                foreach (ReadFileLine line in _buffer)
                {
                    // Lines are joined in list order. Invalid lines still contribute whatever data
                    // they hold.
                    value = value.Concat(line.Data).ToArray();
                }
                return value;
            }
        }

        public static bool Valide
        {
            get
            {
                // An empty list counts as valid.
                foreach (ReadFileLine line in _buffer)
                {
                    if (line.Valide == false)
                        return false;
                }
                return true;
            }
        }

        public static void Init()
        {
            // A fresh list is assigned rather than the old one cleared.
            _buffer = new List<ReadFileLine>();
            Id = 0;
        }

        public static void Add(byte[] data, bool valide)
        {
            // An existing line is found only when Id has been set back through its public setter,
            // for example to 0, to replay a session.
            ReadFileLine line = GetLine(Id);
            if (line != null)
            {
                if (line.Valide == false)
                {
                    line.Data = data;
                    line.Valide = valide;
                }
                // Id advances even when the existing line was valid and left unchanged.
                Id++;
            }
            else
            {
                _buffer.Add(new ReadFileLine() { Id = Id, Data = data, Valide = valide });
                Id++;
            }
        }

        public static string Show()
        {
            string text = string.Empty;
            foreach (ReadFileLine line in _buffer)
            {
                // Each line is followed by CR LF, including the last.
                text = text + line.ToString() + "\r\n";
            }
            return text;
        }

        /// <summary>
        /// Linear search that returns the first line with a matching Id, or null if there is none.
        /// </summary>
        private static ReadFileLine GetLine(int id)
        {
            foreach (ReadFileLine line in _buffer)
            {
                if (line.Id == id)
                    return line;
            }
            return null;
        }

        private class ReadFileLine
        {
            public int Id { get; set; }
            public byte[] Data { get; set; } = new byte[0];
            public bool Valide { get; set; }

            public override string ToString()
            {
                return string.Format("Line Id: {0}, Data: {1}, Valide: {2}", Id, HexConverter.BytesToShortText(Data), Valide);
            }
        }
    }
}
