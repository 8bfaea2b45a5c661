using System;
using System.Collections.Generic;

namespace Devices.Virtual.Memory
{
    public class ParameterBuffer
    {
        private Dictionary<ushort, byte[]> _buffer = new Dictionary<ushort, byte[]>();

        public void Set(ushort id, byte[] data)
        {
            // Stores the array reference, so later changes to the caller's array show up in the
            // buffer; an existing id is overwritten.
            if (!_buffer.ContainsKey(id))
                _buffer.Add(id, data);
            else
                _buffer[id] = data;
        }

        public byte[] Get(ushort id)
        {
            if (_buffer.ContainsKey(id))
                return _buffer[id];

            return null;
        }
    }
}
