/*
 * Two helpers: a pattern check for mobile numbers, and a fold of a byte array into a ulong with
 * the first byte highest.
 */
using System;
using System.Text.RegularExpressions;

namespace BRABENOR.Member.Utility
{
    /// <summary>
    /// 公共函数
    /// </summary>
    public static class CommomFunction
    {
        /// <summary>
        /// 验证手机号（大陆手机号：11位数字，以1开头）
        /// </summary>
        /// <param name="mobile">手机号</param>
        /// <returns>是否有效</returns>
        public static bool ValidateMobile(string mobile)
        {
            // Null gives false, and a leading +86, spaces or dashes also fail the pattern.
            return mobile != null && Regex.IsMatch(mobile, "^1[0-9]{10}$");
        }

        /// <summary>
        /// 将SQL Server的timestamp值（8字节，高位在前）转换为ulong
        /// </summary>
        /// <param name="ts">timestamp字段值</param>
        /// <returns>时间戳数值</returns>
        public static ulong GetTimestamp(object ts)
        {
            byte[] bytes = (byte[])ts;
            ulong value = 0;
            foreach (byte b in bytes)
            {
                // Each byte shifts the total up 8 bits, so bytes 01 02 give 258. An empty array
                // gives 0, and beyond 8 bytes the earliest bytes are shifted out.
                value = (value << 8) | b;
            }
            return value;
        }
    }
}
