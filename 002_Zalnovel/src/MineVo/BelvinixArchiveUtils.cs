using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;

namespace MineVo
{
    public static class BelvinixArchiveUtils
    {
        /// <summary>
        /// Without an algorithm, MD5 is used. The algorithm passed in is disposed here, so callers
        /// cannot reuse it.
        /// </summary>
        public static string GetFileCrc(string path, HashAlgorithm alg = null)
        {
            if (alg == null)
            {
                alg = MD5.Create();
            }
            string HashStr;
            using (FileStream fs = File.Open(path, FileMode.Open))
            {
                using (alg)
                {
                    // {0:X} has no zero padding, so a byte below 0x10 gives one hex digit and the
                    // string length varies.
                    HashStr = string.Join(string.Empty, alg.ComputeHash(fs).Select(b => string.Format("{0:X}", b)));
                }
                fs.Close();
            }
            return HashStr.ToUpper();
        }
    }
}
