/*
 * Computes a hash of a file's bytes and returns it as an uppercase hex string, using MD5 unless
 * another HashAlgorithm is passed; MD5 gives 16 bytes, so 32 characters.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;

namespace MineVo
{
    public static class BelvinixArchiveUtils
    {
        public static string GetFileCrc(string path, HashAlgorithm alg = null)
        {
            if (alg == null)
            {
                alg = MD5.Create();
            }
            string HashStr;
            using (FileStream fs = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                // The algorithm is disposed here even when the caller supplied it, so a passed
                // instance cannot be reused afterwards.
                using (alg)
                {
                    // {0:X2} pads each byte to two hex digits, so the string length is fixed.
                    HashStr = string.Join(string.Empty, alg.ComputeHash(fs).Select(b => string.Format("{0:X2}", b)));
                }
                fs.Close();
            }
            return HashStr.ToUpper();
        }
    }
}
