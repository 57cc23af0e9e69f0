using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;

namespace BaseModel
{
    /// <summary>
    /// The CDN's file hash that names each downloaded zip: the file is cut into 4 MB blocks and each
    /// block is hashed with SHA-1. One block gives 0x16 followed by its SHA-1; more give 0x96 followed
    /// by the SHA-1 of the blocks' hashes joined. The 21 bytes are written in URL-safe base64.
    /// </summary>
    public class QETag
    {
        private const int BlockSize = 4 * 1024 * 1024;

        public static string CalcHash(string filePath)
        {
            List<byte[]> blockHashes = new List<byte[]>();
            using (FileStream stream = File.OpenRead(filePath))
            using (SHA1 sha1 = SHA1.Create())
            {
                byte[] block = new byte[BlockSize];
                do
                {
                    int read = 0;
                    int count;
                    while (read < BlockSize && (count = stream.Read(block, read, BlockSize - read)) > 0)
                    {
                        read += count;
                    }
                    blockHashes.Add(sha1.ComputeHash(block, 0, read));
                } while (stream.Position < stream.Length);

                byte[] hash = new byte[21];
                if (blockHashes.Count == 1)
                {
                    hash[0] = 0x16;
                    Array.Copy(blockHashes[0], 0, hash, 1, 20);
                }
                else
                {
                    byte[] joined = new byte[blockHashes.Count * 20];
                    for (int i = 0; i < blockHashes.Count; i++)
                    {
                        Array.Copy(blockHashes[i], 0, joined, i * 20, 20);
                    }
                    hash[0] = 0x96;
                    Array.Copy(sha1.ComputeHash(joined), 0, hash, 1, 20);
                }
                return Convert.ToBase64String(hash).Replace('+', '-').Replace('/', '_');
            }
        }
    }
}
