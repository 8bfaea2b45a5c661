/*
 * Helpers for raw byte arrays: sequence replacement, equality testing, cutting into fixed-length
 * chunks and packing booleans into bytes. Replace relies on Compare to test each candidate window,
 * and the other methods stand alone. Inputs are never modified, and every result is a newly built
 * array or list.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Utility {
    public static class ByteArray {
        /// <summary>
        /// Scans left to right. Where the next old_sequence.Length bytes equal old_sequence, it
        /// appends new_sequence and jumps past the match; otherwise it copies one byte and moves on
        /// by one. Matches never overlap, and inserted bytes are not rescanned. Example: bytes 01
        /// 02 01 02 03 with old 01 02 and new FF give FF FF 03.
        /// </summary>
        public static byte[] Replace(byte[] bytes, byte[] old_sequence, byte[] new_sequence) {
            byte[] result_bytes = new byte[0];

            int index = 0;

            while (index < bytes.Length) {
                var rest_of_bytes = bytes.Skip(index).ToArray();
                if (rest_of_bytes.Length >= old_sequence.Length) {
                    if (Compare(rest_of_bytes.Take(old_sequence.Length).ToArray(), old_sequence)) {
                        result_bytes = result_bytes.Concat(new_sequence).ToArray();
                        index += old_sequence.Length;
                    } else {
                        result_bytes = result_bytes.Concat(new byte[] { rest_of_bytes[0] }).ToArray();
                        index++;
                    }
                } else {
                    result_bytes = result_bytes.Concat(new byte[] { rest_of_bytes[0] }).ToArray();
                    index++;
                }
            }

            return result_bytes;
        }

        /// <summary>
        /// True only when both arrays have the same length and equal bytes at every index; two
        /// empty arrays compare equal.
        /// </summary>
        public static bool Compare(byte[] sequence1, byte[] sequence2) {
            if (sequence1.Length == sequence2.Length) {
                for (int i = 0; i < sequence1.Length; i++) {
                    if (sequence1[i] != sequence2[i]) {
                        return false;
                    }
                }
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Produces ceil(Length / chunk_length) lists, and with fill_up the short last chunk is
        /// padded with 0xFF. Example: 5 bytes with chunk_length 2 give 3 chunks, the last being
        /// [b4, FF]. A chunk_length of 0 throws DivideByZeroException, and Convert.ToByte throws
        /// OverflowException when the quotient exceeds 255.
        /// </summary>
        public static List<byte>[] Split(byte[] source, byte chunk_length, bool fill_up = true) {
            byte chunk_amount = System.Convert.ToByte(source.Length / chunk_length);

            if (source.Length % chunk_length > 0)
                chunk_amount++;

            List<byte>[] temp = new List<byte>[chunk_amount];

            for (int i = 0; i < chunk_amount; i++) {
                List<byte> _element = new List<byte>();
                for (int j = 0; j < chunk_length; j++) {
                    int index = i * chunk_length + j;
                    if (index < source.Length) {
                        _element.Add(source[index]);
                    }
                }

                if (fill_up) {
                    while (_element.Count < chunk_length) {
                        _element.Add(0xFF);
                    }
                }

                temp[i] = _element;
            }
            return temp;
        }

        /// <summary>
        /// Same chunking as Split, but an int length and count allow more than 255 chunks, and
        /// padding uses 0x00.
        /// </summary>
        public static List<byte>[] SplitBig(byte[] source, int chunk_length, bool fill_up = true) {
            int chunk_amount = System.Convert.ToInt32(source.Length / chunk_length);

            if (source.Length % chunk_length > 0)
                chunk_amount++;

            List<byte>[] temp = new List<byte>[chunk_amount];

            for (int i = 0; i < chunk_amount; i++) {
                List<byte> _element = new List<byte>();
                for (int j = 0; j < chunk_length; j++) {
                    int index = i * chunk_length + j;
                    if (index < source.Length) {
                        _element.Add(source[index]);
                    }
                }

                if (fill_up) {
                    while (_element.Count < chunk_length) {
                        _element.Add(0x00);
                    }
                }

                temp[i] = _element;
            }
            return temp;
        }

        /// <summary>
        /// Packs each complete group of eight booleans into one byte through BitArray, where the
        /// group's first boolean becomes the least significant bit: true followed by seven false
        /// gives 0x01. Bits left over after the last full group are dropped, and null gives an
        /// empty array.
        /// </summary>
        public static byte[] GetBytes(bool[] bits) {
            List<byte> temp_bytes = new List<byte>();

            if (bits != null) {
                int act_bit = 0;

                while (bits.Skip(act_bit).Count() >= 8) {
                    byte[] temp_byte = new byte[1];

                    BitArray bit_array_output = new BitArray(bits.Skip(act_bit).Take(8).ToArray());
                    bit_array_output.CopyTo(temp_byte, 0);
                    temp_bytes.Add(temp_byte[0]);
                    // Next block
                    act_bit += 8;
                }
            }

            return temp_bytes.ToArray();
        }

    }
}
