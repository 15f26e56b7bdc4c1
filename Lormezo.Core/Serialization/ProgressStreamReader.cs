/*
 * Reads a stream to its end, either into a file or into a byte array, raising ProgressChanged with
 * the running byte count alongside a caller-supplied total length. Both read loops poll a shared
 * cancellation flag that Cancel sets, so Cancel takes effect only while a loop is running or
 * before one starts. The flag is never cleared, so after Cancel every later read on the same
 * instance also stops at its first chunk. The total length is only passed on to the event
 * arguments and never limits how much is read.
 */
using System;
using System.IO;

namespace Lormezo.Core.Serialization
{

    public class ProgressStreamReader
    {
        #region Instance Variables

        private readonly Stream stream;
        private readonly int initialLength;
        /// <summary>
        /// Passed unchanged as the second value of every progress event; it need not match the real
        /// stream length.
        /// </summary>
        private readonly long fullLength;
        private bool cancellationPending;

        #endregion

        #region Public Events

        public event EventHandler<StreamProgressChangedEventArgs> ProgressChanged;

        #endregion

        #region Constructors

        public ProgressStreamReader(Stream stream, long length)
            : this(stream, length, 0)
        {
        }

        public ProgressStreamReader(Stream stream, long length, int initialLength)
        {
            this.stream = stream;
            fullLength = length;
            // Zero or negative sizes fall back to 32768, so the ReadFullStream buffer always
            // starts with room for at least one byte.
            if (initialLength < 1)
            {
                initialLength = 32768;
            }
            this.initialLength = initialLength;
        }

        #endregion

        #region Public Methods

        public void Cancel()
        {
            cancellationPending = true;
        }


        public void SaveStreamAs(string filename)
        {
            int chunkSize = 32768;
            Byte[] buffer = new Byte[chunkSize];

            long totalBytesRead = 0;

            using (var fs = new FileStream(filename, FileMode.Create, FileAccess.ReadWrite))
            {
                // The first chunk is read before the loop, so each pass writes the previous chunk
                // and then fetches the next one. A zero-byte first read leaves an empty file.
                int bytesRead = stream.Read(buffer, 0, chunkSize);
                totalBytesRead += bytesRead;
                while (bytesRead > 0)
                {
                    if (cancellationPending)
                    {
                        // Returning here leaves the partly written file on disk, and the using
                        // block still closes it.
                        return;
                    }
                    fs.Write(buffer, 0, bytesRead);
                    bytesRead = stream.Read(buffer, 0, chunkSize);
                    totalBytesRead += bytesRead;
                    if (ProgressChanged != null)
                    {
                        // The reported count includes the chunk just read but not yet written.
                        // After the final zero-byte read, the same total is reported once more.
                        ProgressChanged(this, new StreamProgressChangedEventArgs(totalBytesRead, fullLength));
                    }
                }
            }
        }


        public byte[] ReadFullStream()
        {
            byte[] buffer = new byte[initialLength];
            int read = 0;

            int chunk;

            // Each Read asks only for the space left in the buffer, so the buffer fills exactly
            // before it grows.
            while ((chunk = stream.Read(buffer, read, buffer.Length - read)) > 0)
            {
                if (cancellationPending)
                {
                    // Cancellation gives null rather than the bytes read so far.
                    return null;
                }

                read += chunk;
                if (ProgressChanged != null)
                {
                    ProgressChanged(this, new StreamProgressChangedEventArgs(read, fullLength));
                }

                // If we've reached the end of our buffer, check to see if there's
                // any more information
                if (read == buffer.Length)
                {
                    int nextByte = stream.ReadByte();

                    // End of stream? If so, we're done
                    if (nextByte == -1)
                    {
                        // The buffer is exactly full here, so it is returned without the trimming
                        // copy below.
                        return buffer;
                    }

                    // Nope. Resize the buffer, put in the byte we've just
                    // read, and continue
                    byte[] newBuffer = new byte[buffer.Length * 2];
                    // With the default 32768-byte buffer and a 40000-byte stream, the buffer fills
                    // at 32768 and the probe byte exists. The buffer then grows to 65536 with that
                    // byte at index 32768, and read becomes 32769. The last 7231 bytes follow, and
                    // the result is trimmed to 40000.
                    Array.Copy(buffer, newBuffer, buffer.Length);
                    newBuffer[read] = (byte)nextByte;
                    buffer = newBuffer;
                    read++;
                }
            }
            // Buffer is now too big. Shrink it.
            byte[] returnBuffer = new byte[read];
            // Trims to the bytes actually read, so an empty stream gives an empty array.
            Array.Copy(buffer, returnBuffer, read);
            return returnBuffer;
        }
        #endregion
    }


}
