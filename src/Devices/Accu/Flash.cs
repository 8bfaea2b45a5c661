using System;
using System.Collections.Generic;
using System.Linq;

namespace Devices.Accu
{
    public static class Flash
    {
        public const uint Start_Address = 0x08000000;
        public const uint End_Address = 0x0803FFFF;

        public const uint Start_Address_Application = 0x08004000;
        public const uint End_Address_Application = 0x080357FF;

        public static uint Site_Size { get; set; } = 2048;

        /// <summary>
        /// Splits hex records into fixed-size pages between the given addresses; returns only pages
        /// that received data, or null when none did or an address falls outside the range.
        /// </summary>
        public static List<FlashSite> CreateSites(List<IntelHexFormat.Record> records, uint start_address, uint end_address)
        {
            // Pads gaps between consecutive data records with 0xFF before splitting, so bytes land
            // at their real offsets when records are appended in order.
            var r = Fill_Up(records);

            byte[] base_address = new byte[] { 0x00, 0x00 };
            var sites = Divide_Into_Sites(start_address, end_address);

            foreach (var rec in r)
            {
                if (rec.Record_Type == IntelHexFormat.RecordType.Extended_Linear_Address) base_address = rec.Data.Take(2).ToArray();
                if (rec.Record_Type != IntelHexFormat.RecordType.Data) continue;

                // Builds the full 32-bit address big-endian: upper word from the last extended
                // linear address record, lower word from the record, then reversed for
                // little-endian BitConverter. Example: base 08 00 and address 40 00 give
                // 0x08004000.
                uint address = BitConverter.ToUInt32(Enumerable.Concat(base_address, rec.Address).Reverse().ToArray(), 0);
                var site = Devices.Accu.Flash.GetSite(address, sites);

                if (site == null)
                {
                    Gui.Notify.MsgBox.Error(string.Format(Localization.Manager.GetText("Address_not_found_0"), address));
                    return null;
                }

                // Data is appended in record order, so page offsets are correct only if records
                // are contiguous after padding.
                if (site.Data.Count() == 0) site.Data = Enumerable.Repeat((byte)0xFF, (int)(address - site.Address)).ToArray();
                if (site.Data.Count() + rec.Data.Count() <= Site_Size) site.Data = site.Data.Concat(rec.Data).ToArray();
                else
                {
                    int count = (int)(Site_Size - site.Data.Count());
                    site.Data = site.Data.Concat(rec.Data.Take(count)).ToArray();

                    for (var new_one = site; count < rec.Data.Count(); count += (int)Site_Size)
                    {
                        new_one = Devices.Accu.Flash.GetSite(new_one.Address + Site_Size, sites);
                        if (new_one == null)
                        {
                            Gui.Notify.MsgBox.Error(string.Format(Localization.Manager.GetText("Following_site_not_found_0"), address));
                            return null;
                        }

                        new_one.Data = new_one.Data.Concat(rec.Data.Skip(count).Take((int)Site_Size)).ToArray();
                    }
                }
            }

            List<FlashSite> used_sites = new List<FlashSite>();

            foreach (var site in sites)
            {
                if (site.Data.Count() > 0)
                {
                    used_sites.Add(site);
                }
            }

            if(used_sites.Count > 0)
            {
                return used_sites;
            }

            return null;
        }

        /// <summary>
        /// Returns the four-byte big-endian address of the first data record, or the base with a
        /// zero low word when no data record exists.
        /// </summary>
        public static byte[] Application_Start_Address(List<IntelHexFormat.Record> records)
        {
            byte[] base_address = new byte[] { 0x00, 0x00 };
            foreach (var rec in records)
            {
                if (rec.Record_Type == IntelHexFormat.RecordType.Extended_Linear_Address) base_address = rec.Data.Take(2).ToArray();
                if (rec.Record_Type != IntelHexFormat.RecordType.Data) continue;

                return (Enumerable.Concat(base_address, rec.Address).ToArray());
            }

            return (Enumerable.Concat(base_address, new byte[] { 0x00, 0x00 }).ToArray());
        }

        public static FlashSite GetSite(uint address, List<FlashSite> sites)
        {
            foreach (var s in sites)
            {
                if ((address >= s.Address) && (address < (s.Address + Site_Size))) return s;
            }

            return null;
        }

        /// <summary>
        /// Pages start at start_address and step by Site_Size; a range not a multiple of the page
        /// size still gets a final full page starting below end_address.
        /// </summary>
        public static List<FlashSite> Divide_Into_Sites(uint start_address, uint end_address)
        {
            List<FlashSite> result = new List<FlashSite>();

            for (uint address = start_address; address < end_address; address += Site_Size)
            {
                result.Add(new FlashSite() { Address = address, Data = new byte[] { } });
            }

            return result;
        }
        /// <summary>
        /// Pads the records in place and returns the same list; each extended linear address record
        /// starts a new block so gaps are measured only within one 64 KB segment.
        /// </summary>
        private static List<IntelHexFormat.Record> Fill_Up(List<IntelHexFormat.Record> records)
        {
            List<IntelHexFormat.Record> buffer = new List<IntelHexFormat.Record>();
            for (int i = 0; i < records.Count(); i++)
            {
                var record = records.ElementAt(i);

                if (record.Record_Type == IntelHexFormat.RecordType.Extended_Linear_Address)
                {
                    Fill_Block_Up(ref buffer);
                    buffer = new List<IntelHexFormat.Record>();
                }

                if (record.Record_Type == IntelHexFormat.RecordType.Data)
                {
                    buffer.Add(record);
                }
            }

            Fill_Block_Up(ref buffer);

            return records;
        }

        private static void Fill_Block_Up(ref List<IntelHexFormat.Record> records)
        {
            // Blocks of fewer than two records are left unpadded.
            if (records.Count() < 2) return;

            for (int i = 1; i < records.Count; i++)
            {
                var prev_rec = records.ElementAt(i - 1);

                // Record addresses are big-endian, hence the reverse. They are read as
                // unsigned 16-bit offsets within the segment.
                ushort actual_rec_address = BitConverter.ToUInt16(records.ElementAt(i).Address.Reverse().ToArray(), 0);
                ushort prev_rec_address = BitConverter.ToUInt16(prev_rec.Address.Reverse().ToArray(), 0);

                // Negative or zero difference (overlap or adjacency) adds no padding.
                int diff = actual_rec_address - (prev_rec_address + prev_rec.Data.Count());

                for (int j = 0; j < diff; j++)
                {
                    prev_rec.Data = prev_rec.Data.Concat(new byte[] { 0xFF}).ToArray();
                }

            }
        }
    }
}
