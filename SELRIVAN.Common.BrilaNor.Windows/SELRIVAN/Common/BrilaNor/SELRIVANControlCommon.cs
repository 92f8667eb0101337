/*
 * Splits delimited text such as CSV lines, ignoring delimiters that fall inside double quotes. The
 * short overloads split on a single character, compare case-sensitively and strip the outer
 * quotes. The full overload also takes multi-character delimiters, which must sit between boundary
 * characters, and can compare case-insensitively.
 */
using System;
using System.Linq;

namespace SELRIVAN.Common.BrilaNor
{
    class SELRIVANControlCommon
    {
        #region SELRIVANControl 基本功能

        /// <summary>
        /// Splits on commas, compares case-sensitively and removes the outer quotes from each
        /// field.
        /// </summary>
        public static string[] SplitConmaCSV(string contents)
        {
            return SplitForCSV(contents, ',');
        }

        /// <summary>
        /// 分割符号在引号内时不被分割（CSV）
        /// </summary>
        /// <param name="str">源字符串</param>
        /// <param name="delimiter">分割符（'\0'不会被检查）</param>
        /// <returns>分割后的字符串列表</returns>
        public static string[] SplitForCSV(string str, char delimiter)
        {
            // A single-character delimiter skips the boundary check entirely.
            return SplitForCSV(str, delimiter.ToString(), false, true);
        }

        /// <summary>
        /// 分割符号在引号内时不被分割（CSV）
        /// </summary>
        /// <param name="str">源字符串</param>
        /// <param name="delimiter">分割符（'\0'不会被检查）</param>
        /// <returns>分割后的字符串列表</returns>
        public static string[] SplitForCSV(string str, string delimiter, bool ignoreCapsCase, bool deleteQuote)
        {
            if (str == null)
                throw new System.ArgumentNullException("str");

            // A delimiter longer than one character splits only when the characters on both sides
            // of it are in this set; '\0' stands in at either end of the string. With the
            // delimiter AND, "a AND b" yields "a " and " b" (spaces are kept), while "BAND X" is
            // not split. The matched text is str itself, so the delimiter's own characters are not
            // checked against this set.
            string boundary_chars = "\" \t\r\n\0";
            int base_position = 0;
            int length = str.Length;
            int last_position = 0;
            char c = '\0';
            string s = string.Empty;
            int delimiter_length = delimiter.Length;
            bool double_quote = false;

            System.Collections.ArrayList items = new System.Collections.ArrayList();
            char pre_char = '\0';
            char post_char = '\0';
            
            while (base_position < length)
            {
                c = str[base_position];
                // Near the end of the string a full window no longer fits, so s falls back to one
                // character and cannot match a longer delimiter.
                s = (str.Length >= base_position + delimiter_length) ? str.Substring(base_position, delimiter_length) : str[base_position].ToString();
                pre_char = (base_position > 0) ? str[base_position - 1] : '\0';
                post_char = (base_position + delimiter_length < length) ? str[base_position + delimiter_length] : '\0';

                bool fILeft = false;
                bool fIRight = false;

                foreach (char boundary_char in boundary_chars)
                {
                    if (pre_char == boundary_char)
                    {
                        fILeft = true;
                    }
                    if (post_char == boundary_char)
                    {
                        fIRight = true;
                    }
                }

                // Only the compared window and the delimiter are uppercased; the fields are cut
                // from str, so they keep their original case.
                if (ignoreCapsCase)
                {
                    s = s.ToUpper();
                    delimiter = delimiter.ToUpper();
                }

                // A delimiter inside quotes is ignored, because each quote toggles double_quote.
                // For a,"b,c",d with quotes removed, the result is a, b,c and d.
                if (!double_quote && s == delimiter)
                {
                    if (delimiter_length == 1 || (delimiter_length > 1 && fILeft != false) && fIRight)
                    {
                        string str1 = str.Substring(last_position, base_position - last_position);
                        // The outer quotes are removed only when a field both starts and ends with
                        // one; doubled quotes inside a field are left as they are.
                        if (deleteQuote)
                        {
                            if (str1.StartsWith("\"") && str1.EndsWith("\""))
                            {
                                str1 = str1.Substring(1, str1.Length - 2);
                            }
                        }

                        items.Add(str1);
                        last_position = base_position + delimiter_length;
                    }
                }
                else if (c == '\"')
                {
                    double_quote = !double_quote;
                }

                base_position++;
            }

            // After the loop, s holds the last window compared. If that window is the delimiter,
            // the text ended with one and an empty last field is added, so "a,b," gives a, b and
            // "". An empty input never enters the loop and yields a single empty field.
            if (s == delimiter)
            {
                items.Add(String.Empty);
            }
            else
            {
                string str2 = str.Substring(last_position, base_position - last_position);
                if (deleteQuote)
                {
                    if (str2.StartsWith("\"") && str2.EndsWith("\""))
                    {
                        // This length check keeps a field made of one quote character, which both
                        // starts and ends with a quote, from being cut to a negative length.
                        if (str2.Length >= 2)
                        {
                            str2 = str2.Substring(1, str2.Length - 2);
                        }
                    }
                }
                items.Add(str2);
            }
            return (string[])items.ToArray(typeof(string));
        }
        #endregion SELRIVANControl 基本功能
    }
}
