/*
 * Extension helpers for strings: null coercion, suffix slicing, fixed-length in-place replacement,
 * and a 32-bit hash that rotates each character by an amount driven by the running character sum.
 */
using System;
using System.Collections.Generic;

namespace FFVI.Extensions
{
    public static partial class StringExtensions
    {
        public static string NullToEmpty(this string str)
        {
            string result = string.Empty;

            if (str != null)
            {
                result = str;
            }

            return result;
        }

        public static string Last(this String str, int length)
        {
            return str.Substring(str.Length - length);
        }

        public static string ReplaceFrom(this string str, int index, string replacement)
        {
            // Inserting then removing the same count keeps the length unchanged, e.g. "abcdef", 2,
            // "XY" gives "abXYef".
            return str.Insert(index, replacement).Remove(index + replacement.Length, replacement.Length);
        }

        public static UInt32 GetRotatingHash(this String str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return 0;
            }

            int hash = 0;
            int character_sum = 0;
            for (int i = 0; i < str.Length; i++)
            {
                char c = str[i];
                character_sum += c;
                // Shift is the low five bits of the running code sum; for "A" (65) it is 1, giving
                // 130 added to the hash.
                int shift = character_sum & 31; // Modulo 32
                int shift_complement = 32 - shift;
                int carried = c >> shift_complement & 255;
                int shifted = c << shift;
                int rotated = carried | shifted;
                hash += rotated;
            }
            return (uint)hash;
        }
    }
}
