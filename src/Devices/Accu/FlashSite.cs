using System;
using System.Linq;

namespace Devices.Accu
{
    public class FlashSite
    {
        public uint Address { get; set; }
        public byte[] Data { get; set; }

        /// <summary>
        /// Returns the data padded to one full page with 0xFF, the erased flash value; data already
        /// a full page or longer is returned as is.
        /// </summary>
        public byte[] NormData
        {
            get
            {
                if (Data.Count() < Devices.Accu.Flash.Site_Size)
                {
                    var normdata = new byte[Devices.Accu.Flash.Site_Size];

                    for (int i = 0; i < Devices.Accu.Flash.Site_Size; i++)
                    {
                        normdata[i] = 0xFF;
                    }

                    Array.Copy(Data, normdata, Data.Count());
                    return normdata;
                }

                return this.Data;
            }
        }

        public bool DataEquals(byte[] compare_data)
        {
            if ((this.Data == null) && (compare_data == null)) return true;

            if ((this.Data == null) && (compare_data != null)) return false;
            if ((this.Data != null) && (compare_data == null)) return false;

            if (this.Data.Length != compare_data.Length) return false;

            for (int i = 0; i < this.Data.Length; i++)
            {
                if(this.Data[i] != compare_data[i]) return false;
            }
            return true;
        }

        /// <summary>
        /// Compares against the padded page, so a short page equals a full page whose tail is 0xFF.
        /// </summary>
        public bool NormDataEquals(byte[] compare_data)
        {
            if ((this.NormData == null) && (compare_data == null)) return true;

            if ((this.NormData == null) && (compare_data != null)) return false;
            if ((this.NormData != null) && (compare_data == null)) return false;

            if (this.NormData.Length != compare_data.Length) return false;

            for (int i = 0; i < this.NormData.Length; i++)
            {
                if (this.NormData[i] != compare_data[i]) return false;
            }
            return true;
        }
    }
}
