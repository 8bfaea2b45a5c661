/*
 * Holds a Triple DES key as hex text together with a VIN, and encrypts or decrypts byte arrays
 * with it. Key.GetBytes normalizes and checks the hex text, and IsValid demands exactly 24 key
 * bytes. Transform.Init stores a Key in static state that Encrypt and Decrypt read on every call,
 * so Init must run first. Both directions run ECB without padding: every chunk from
 * Utility.ByteArray.SplitBig except the last goes through TransformBlock, and the last goes
 * through TransformFinalBlock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using Gui.Notify;

namespace Security.TripleDes
{
    public class Key
    {
        /// <summary>
        /// This flag shows if a new key was generated.
        /// Normally the key will be generated over the UI,
        /// so that the user have the opportunity to protocol it!!!!
        /// </summary>
        public bool New { get; set; } = false;

        /// <summary>
        /// Gets or sets the vin.
        /// </summary>
        /// <value>
        /// The vin.
        /// </value>
        public string VIN { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the key message.
        /// </summary>
        /// <value>
        /// The key message.
        /// </value>
        public string TripleDesKey { get; set; } = string.Empty;

        /// <summary>
        /// Gets the key bytes.
        /// </summary>
        /// <returns>key as byte field</returns>
        public byte[] GetBytes()
        {
            // Drops only spaces and dashes, so 0A-1B 2C becomes 0A1B2C; other whitespace such as
            // tabs is kept and then fails the hex check.
            string RemoveWhitespaces(string str)
            {
                char[] charField = str.ToCharArray();
                var newStringBuilder = new List<char>();
                foreach (char c in charField)
                {
                    switch (c)
                    {
                        case ' ':
                            continue;
                        case '-':
                            continue;
                    }
                    newStringBuilder.Add(c);
                }
                return new string(newStringBuilder.ToArray());
            }

            string CheckHex(string hex_str)
            {
                // Each byte takes two hex digits, so an odd count cannot form whole bytes.
                if (hex_str.Length % 2 != 0)
                {
                    throw new Exception("Wrong 3des key hex string!");
                }
                // Check for illegal characters in the key hex string
                foreach (char c in hex_str.ToLower().ToCharArray())
                {
                    // The comparison runs on the lowercased text, so both upper- and lowercase
                    // digits are accepted.
                    if (!("0123456789abcdef".Contains(c)))
                    {
                        throw new Exception("Wrong 3des key hex string!");
                    }
                }
                return hex_str;
            }
            try
            {
                // An empty key returns null with no message; a malformed one returns null after
                // the message below.
                if (TripleDesKey.Length > 0)
                {
                    return Utility.HexConverter.TextToBytes(CheckHex(RemoveWhitespaces(TripleDesKey)));
                }
            }
            catch (Exception fe)
            {
                // Errors are reported through State and turned into a null result rather than
                // rethrown.
                State.AddErrMessage(fe.Message);
            }
            return null;
        }

        /// <summary>
        /// Determines whether this instance is valid.
        /// </summary>
        /// <returns>
        /// True if the pairing is valid
        /// </returns>
        public bool IsValid()
        {
            // Checks run in order and stop at the first failure, each leaving its own message.
            if (VIN == string.Empty)
            {
                State.AddErrMessage("The vin number associated with the 3des key is not defined.");
                return false;
            }
            if (TripleDesKey == string.Empty)
            {
                State.AddErrMessage("The 3des key is empty.");
                return false;
            }
            byte[] byte_key = GetBytes();
            // 24 bytes is the three-key Triple DES size of 3 × 8 bytes; a null from GetBytes also
            // ends here.
            if ((byte_key == null) || (byte_key.Length != 24))
            {
                State.AddErrMessage("The 3des key is null or has wrong length (<>24 byte).");
                return false;
            }
            return true;
        }
    }

    public static class Transform
    {
        /// <summary>
        /// Gets the key.
        /// </summary>
        /// <value>
        /// The key.
        /// </value>
        public static Key Key { get; private set; } = null;

        /// <summary>
        /// Gets the _IV.
        /// </summary>
        /// <value>
        /// The _IV.
        /// </value>
        private static byte[] _initializationVector
        {
            // Rebuilt on each access; ECB mode does not use an IV, so this value has no effect on
            // the output.
            get { return Utility.HexConverter.TextToBytes("00-00-00-00-00-00-00-00".Replace("-", "")); }
        }

        /// <summary>
        /// Inits the transformation
        /// </summary>
        /// <param name="key">The key.</param>
        public static void Init(Key key)
        {
            // No check happens here, and a null Key makes the next Encrypt or Decrypt throw at
            // Key.GetBytes.
            Key = key;
        }

        /// <summary>
        /// Encrypts the standard message.
        /// </summary>
        /// <param name="data">Data to be encrypted</param>
        /// <param name="block_size">The block_size.</param>
        /// <returns></returns>
        public static byte[] Encrypt(byte[] data, int block_size = 0)
        {
            // With ECB and PaddingMode.None each 8-byte block is encrypted on its own and no
            // padding is added, so the input length must already be a whole number of blocks.
            var doAlg = new TripleDESCryptoServiceProvider
            {
                Mode = CipherMode.ECB,
                Padding = PaddingMode.None
            };

            ICryptoTransform icrypto = doAlg.CreateEncryptor(Key.GetBytes(), _initializationVector);
            // Zero means the cipher's own input block size, which is 8 bytes for Triple DES.
            if (block_size == 0)
            {
                block_size = icrypto.InputBlockSize;
            }

            List<byte>[] secure_crc_block = Utility.ByteArray.SplitBig(data, block_size, false);

            var secure_data_all = new byte[0];
            // A null or empty split gives an empty array rather than null.
            if ((secure_crc_block != null) && (secure_crc_block.Length != 0))
            {
                // The last chunk always goes to TransformFinalBlock, whether it is full or short.
                List<byte> remainder = secure_crc_block.Last();
                secure_crc_block = secure_crc_block.ToList().Take(secure_crc_block.Length - 1).ToArray();
                foreach (List<byte> i_block in secure_crc_block)
                {
                    var buf = new byte[block_size];
                    int len = icrypto.TransformBlock(i_block.ToArray(), 0, block_size, buf, 0);
                    // A block whose output length differs from block_size is left out of the
                    // result.
                    if (len == block_size)
                    {
                        secure_data_all = secure_data_all.Concat(buf).ToArray();
                    }
                }
                secure_data_all = secure_data_all
                    .Concat(icrypto.TransformFinalBlock(remainder.ToArray(), 0, remainder.Count())).ToArray();
            }
            return secure_data_all;
        }

        /// <summary>
        /// Decrypts the standard message.
        /// </summary>
        /// <param name="secure_data">Data to be decrypted</param>
        /// <param name="block_size">The block_size.</param>
        /// <returns></returns>
        public static byte[] Decrypt(byte[] secure_data, int block_size = 0)
        {
            var doAlg = new TripleDESCryptoServiceProvider
            {
                Mode = CipherMode.ECB,
                Padding = PaddingMode.None
            };

            ICryptoTransform icrypto = doAlg.CreateDecryptor(Key.GetBytes(), _initializationVector);
            if (block_size == 0)
            {
                block_size = icrypto.InputBlockSize;
            }

            List<byte>[] secure_data_block = Utility.ByteArray.SplitBig(secure_data, block_size, false);

            var secure_data_all = new byte[0];
            if ((secure_data_block != null) && (secure_data_block.Length != 0))
            {
                // Mirrors Encrypt: all chunks but the last are transformed block by block, and the
                // last one finishes the transform.
                List<byte> remainder = secure_data_block.Last();
                secure_data_block = secure_data_block.ToList().Take(secure_data_block.Length - 1).ToArray();
                foreach (List<byte> i_block in secure_data_block)
                {
                    var buf = new byte[block_size];
                    int len = icrypto.TransformBlock(i_block.ToArray(), 0, block_size, buf, 0);
                    // Here the length is compared with buf.Length, which equals block_size.
                    if (len == buf.Length)
                    {
                        secure_data_all = secure_data_all.Concat(buf).ToArray();
                    }
                }
                secure_data_all = secure_data_all
                    .Concat(icrypto.TransformFinalBlock(remainder.ToArray(), 0, remainder.Count())).ToArray();
            }
            return secure_data_all;
        }
    }
}
