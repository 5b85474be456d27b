namespace X100GFlashFile
{
    /// <summary>
    /// The standard CRC-32 (IEEE 802.3, as in zip and PNG): reflected polynomial 0xEDB88320,
    /// starting value 0xFFFFFFFF and a final inversion. Example: "123456789" gives 0xCBF43926.
    /// </summary>
    public static class CRC32
    {
        const uint Polynomial = 0xEDB88320;

        static readonly uint[] Table = CreateTable();

        /// <summary>
        /// CRC over every byte of data.
        /// </summary>
        public static uint CalculateCRC32(byte[] data)
        {
            var crc = 0xFFFFFFFF;
            foreach (var b in data)
                crc = Table[(crc ^ b) & 0xFF] ^ (crc >> 8);
            return ~crc;
        }

        static uint[] CreateTable()
        {
            var table = new uint[256];
            for (uint i = 0; i < 256; ++i)
            {
                var value = i;
                for (var bit = 0; bit < 8; ++bit)
                    value = (value & 1) != 0 ? (value >> 1) ^ Polynomial : value >> 1;
                table[i] = value;
            }
            return table;
        }
    }
}
