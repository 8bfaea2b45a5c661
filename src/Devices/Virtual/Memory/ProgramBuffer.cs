using IntelHexFormat;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Devices.Virtual.Memory
{
    public class ProgramBuffer
    {
        public delegate void Record_Completed_Delegate();

        public List<Record> Records = new List<Record>();
        private Record _actual_record = null;

        public Record_Completed_Delegate Record_Completed_Event;

        public void Clear()
        {
            this.Records.Clear();
            this._actual_record = null;
        }

        /// <summary>
        /// First frame is a header: four address bytes and a length byte; it needs at least five
        /// bytes. Following frames append data until the length is reached. Returns false only on
        /// short input.
        /// </summary>
        public bool Update(byte[] data)
        {
            if (this._actual_record == null)
            {
                if ((data == null) || (data.Length < 5)) return false;

                this._actual_record = new Record();

                this._actual_record.Address = data.Take(4).ToArray();
                this._actual_record.Length = data.ElementAt(4);

                return true;
            }
            else
            {
                if ((data == null) || (data.Length < 1)) return false;

                if (this._actual_record.Data == null)
                    this._actual_record.Data = data;
                else
                    this._actual_record.Data = this._actual_record.Data.Concat(data).ToArray();

                // A record may end longer than its declared length if the last frame overshoots;
                // the extra bytes are kept.
                if (this._actual_record.Data.Length >= this._actual_record.Length)
                {

                    Record new_record = new Record()
                    {
                        Address = this._actual_record.Address,
                        Length = this._actual_record.Length,
                        Data = this._actual_record.Data,

                        Record_Type = RecordType.Data
                    };

                    this.Records.Add(new_record);
                    this._actual_record = null;

                    // Fires after the record is stored and the state reset, so the handler sees a
                    // fresh buffer.
                    if (this.Record_Completed_Event != null) this.Record_Completed_Event();
                }

                return true;
            }
        }
    }
}
