/*
 * Converts between byte arrays and hexadecimal text. The three formatting methods run the same
 * loop: each byte is written as two uppercase hex digits followed by a separator, and the result
 * is trimmed. TextToBytes goes the other way, cutting the text into two-character pairs with the
 * private Split and parsing each digit of a pair.
 */
using System.Collections.Generic;
using System.Linq;

namespace Utility {
    public static class HexConverter {

        /// <summary>
        /// Konvertiert Byte-Werte in einen String
        /// </summary>
        /// <param name="bytes">Byte Array</param>
        /// <returns>Array als String Repräsentation</returns>
        public static string BytesToText(this byte[] bytes) {
            string temp_string = string.Empty;

            if (bytes != null) {
                for (int _byte_iterator = 0; _byte_iterator < bytes.Length; _byte_iterator++) {
                    // The {0,2:X} format pads a single digit with a space; Trim removes it and the
                    // next step adds a leading zero, so 0x0A becomes "0A".
                    string temp_string_part = string.Format("{0,2:X}", bytes[_byte_iterator]).ToUpper().Trim();
                    if (temp_string_part.Length == 1) {
                        temp_string_part = "0" + temp_string_part;
                    }
                    temp_string += temp_string_part + "\t";
                }
            } else {
                temp_string = "Null";
            }

            // Trim drops the final tab, so {0x0A, 0xFF} gives "0A", a tab, then "FF". Null gives
            // "Null" and an empty array gives an empty string.
            return temp_string.Trim();
        }
        /// <summary>
        /// Konvertiert Byte-Werte in einen String
        /// </summary>
        /// <param name="bytes">Byte Array</param>
        /// <returns>Array als String Repräsentation</returns>
        public static string BytesToText(byte[] bytes, string separator) {
            string temp_string = string.Empty;

            if (bytes != null) {
                for (int _byte_iterator = 0; _byte_iterator < bytes.Length; _byte_iterator++) {
                    string temp_string_part = string.Format("{0,2:X}", bytes[_byte_iterator]).ToUpper().Trim();
                    if (temp_string_part.Length == 1) {
                        temp_string_part = "0" + temp_string_part;
                    }
                    temp_string += temp_string_part + separator;
                }
            } else {
                temp_string = "Null";
            }

            // Trim removes only whitespace, so a non-whitespace separator stays after the last
            // byte: {1, 2} with "-" gives "01-02-".
            return temp_string.Trim();
        }
        /// <summary>
        /// Konvertiert Byte-Werte in einen String
        /// </summary>
        /// <param name="bytes">Byte Array</param>
        /// <returns>Array als String Repräsentation</returns>
        public static string BytesToShortText(this byte[] bytes) {
            string temp_string = string.Empty;

            if (bytes != null) {
                for (int _byte_iterator = 0; _byte_iterator < bytes.Length; _byte_iterator++) {
                    string temp_string_part = string.Format("{0,2:X}", bytes[_byte_iterator]).ToUpper().Trim();
                    if (temp_string_part.Length == 1) {
                        temp_string_part = "0" + temp_string_part;
                    }
                    // Uses a single space, so {0x01, 0xAB} gives "01 AB".
                    temp_string += temp_string_part + " ";
                }
            } else {
                temp_string = "Null";
            }

            return temp_string.Trim();
        }

        /// <summary>
        /// Text must be an unbroken run of hex digit pairs, with no separators and an even, nonzero
        /// length; otherwise Substring or Convert.ToByte throws. Each digit is parsed on its own,
        /// so lowercase works: "1a2B" gives {0x1A, 0x2B}.
        /// </summary>
        public static byte[] TextToBytes(string text) {
            List<byte> temp_bytes = new List<byte>();

            var parts = Split(text, 2);

            foreach (var element in parts) {
                byte temp_byte_high = System.Convert.ToByte(element.Substring(0, 1), 16);
                byte temp_byte_low = System.Convert.ToByte(element.Substring(1, 1), 16);

                temp_bytes.Add(System.Convert.ToByte(temp_byte_high * 16 + temp_byte_low));
            }

            return temp_bytes.ToArray();
        }

        /// <summary>
        /// Takes chunk_length characters per step, and the body always runs at least once.
        /// </summary>
        private static List<string> Split(string text, byte chunk_length) {
            List<string> temp = new List<string>();
            int element_iter = 0;

            do {
                string temp_text = text.Substring(element_iter, chunk_length);
                while (temp_text.Length < chunk_length) {
                    temp_text = "0" + temp_text;
                }
                temp.Add(temp_text);
                element_iter += chunk_length;
            } while (element_iter < text.Length);

            return temp;
        }
    }
}
