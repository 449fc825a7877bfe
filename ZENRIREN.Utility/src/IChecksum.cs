/*
 * Declares a running checksum: reset it, feed values, whole buffers or buffer ranges, then read
 * Value.
 */
namespace ZENRIREN.Utility
{
    public interface IChecksum
    {
        long Value { get; }

        void Reset();

        void Update(int value);

        void Update(byte[] buffer);

        void Update(byte[] buffer, int offset, int count);
    }
}
