/*
 * Computes a running CRC-32: Update folds bytes into _crc through a lookup table built once, Value
 * reads the checksum, and Reset starts over.
 */
namespace ZENRIREN.Utility
{
    /// <summary>
    /// CRC-32 as zip and PNG use it (reflected polynomial 0xEDB88320, start and final xor
    /// 0xFFFFFFFF).
    /// </summary>
    public class Crc32 : IChecksum
    {
        private static readonly uint[] Table = MakeTable();

        private uint _crc;

        public long Value => _crc;

        public void Reset()
        {
            // Zero is the finished CRC of no input, since ~0 gives back the 0xFFFFFFFF start
            // value.
            _crc = 0;
        }

        public void Update(int value)
        {
            // _crc is kept finished, so each Update undoes the final xor first; updating with
            // bytes A and then B equals one update with A and B.
            var c = ~_crc;
            c = Table[(c ^ (uint)value) & 0xFF] ^ (c >> 8);
            _crc = ~c;
        }

        public void Update(byte[] buffer)
        {
            Update(buffer, 0, buffer.Length);
        }

        public void Update(byte[] buffer, int offset, int count)
        {
            var c = ~_crc;
            for (var i = offset; i < offset + count; i++)
            {
                c = Table[(c ^ buffer[i]) & 0xFF] ^ (c >> 8);
            }
            _crc = ~c;
        }

        private static uint[] MakeTable()
        {
            var table = new uint[256];
            for (uint n = 0; n < 256; n++)
            {
                var c = n;
                for (var k = 0; k < 8; k++)
                {
                    c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
                }
                table[n] = c;
            }
            return table;
        }
    }
}
