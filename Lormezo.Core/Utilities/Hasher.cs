/*
 * Static helpers that turn a password string into a Base64 RIPEMD-160 digest and a file's contents
 * into a lowercase hex MD5 checksum.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.IO;

namespace Lormezo.Core.Utilities
{
    public static class Hasher
    {
        /// <summary>
        /// For use in creating a hash of a password
        /// </summary>
        public static String GetPasswordHash(string password)
        {
            RIPEMD160Managed obj = new RIPEMD160Managed();
            // ASCII encoding maps every non-ASCII character to '?', so passwords that differ only
            // in such characters hash the same.
            Byte[] myByteArray = ASCIIEncoding.ASCII.GetBytes(password);

            //calculate the hash value
            obj.ComputeHash(myByteArray);

            // The 20-byte digest becomes a 28-character Base64 string.
            String hash = Convert.ToBase64String(obj.Hash);
            return hash;
        }

        /// <summary>
        /// Returns a hash of the file contained in filename.
        /// </summary>
        public static String GetFileHash(string filename)
        {
            // Compute checksum of file
            string checksum;
            if (File.Exists(filename))
            {
                using (var fs = File.OpenRead(filename))
                {
                    var md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
                    var hash = md5.ComputeHash(fs);
                    // The 16-byte digest becomes 32 lowercase hex characters once BitConverter's
                    // dashes are removed.
                    checksum = BitConverter.ToString(hash).Replace("-", "").ToLower();
                }
            }
            else
            {
                // A missing file gives null instead of an exception, so callers must check for
                // null.
                return null;
            }
            return checksum;
        }
    }
}
