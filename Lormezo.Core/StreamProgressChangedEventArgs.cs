/*
 * Carries the bytes read so far and the total length, both passed to the constructor.
 */
namespace Lormezo.Core
{
    public class StreamProgressChangedEventArgs : System.EventArgs
    {
        public long BytesRead;
        public long Length;

        public StreamProgressChangedEventArgs(long BytesRead, long Length)
        {
            this.BytesRead = BytesRead;
            this.Length = Length;
        }
    }
}
