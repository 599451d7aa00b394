/*
 * Bit-flag set of question types; each member holds one bit, 0 through 16, so values combine with
 * bitwise OR.
 */
using System;

namespace teacher.module.Models
{
    /// <summary>
    /// With Flags, val1 | val4 (value 5) prints as "val1, val4".
    /// </summary>
    [Flags]
    public enum QuestionTypeMask
    {
        None = 0,
        val1 = 1 << 0,
        val2 = 1 << 1,
        val4 = 1 << 2,
        val8 = 1 << 3,
        val16 = 1 << 4,
        val32 = 1 << 5,
        val64 = 1 << 6,
        val128 = 1 << 7,
        val256 = 1 << 8,
        val512 = 1 << 9,
        val1024 = 1 << 10,
        val2048 = 1 << 11,
        val4096 = 1 << 12,
        val8192 = 1 << 13,
        val16384 = 1 << 14,
        val32768 = 1 << 15,
        val65536 = 1 << 16
    }
}
