/*
 * Builds 40-character random strings from a fixed alphabet of letters and digits, choosing each
 * character with a cryptographic generator and rejection sampling of single bytes.
 */
using System;
using System.Linq;
using System.Security.Cryptography;

namespace FortniteDemoObserver
{
    internal class StateGenerator
    {
        private const Int32 length = 40;
        private static RandomNumberGenerator random = RandomNumberGenerator.Create();

        public static String GetRandomState()
        {
            return new string(Enumerable.Repeat("ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxy" +
                                                "0123456789", length).Select(s => s[NextIndex(s.Length)]).ToArray());
        }

        private static int NextIndex(int count)
        {
            // Bytes at or above the limit are drawn again so that every index is equally likely;
            // for a count of 10 the limit is 250.
            int limit = 256 - 256 % count;
            byte[] buffer = new byte[1];
            do
            {
                random.GetBytes(buffer);
            } while (buffer[0] >= limit);
            return buffer[0] % count;
        }
    }
}
