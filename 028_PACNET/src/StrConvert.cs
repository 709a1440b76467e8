using System;

namespace PACNET
{
    /// <summary>
    /// Converts the text buffers the native PAC library fills.
    /// </summary>
    public static class StrConvert
    {
        /// <summary>
        /// The wide (UTF-16) text in a buffer the native library wrote, up to its first null character.
        /// </summary>
        public static string WideString(byte[] buffer)
        {
            string text = System.Text.Encoding.Unicode.GetString(buffer);
            int end = text.IndexOf('\0');
            return end < 0 ? text : text.Substring(0, end);
        }
    }
}
