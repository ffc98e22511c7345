/*
 * Character classification, string filtering and trimming, date parsing, casing, byte and hex
 * conversion, and command-line splitting helpers, all static. IsAbleName, IsExistFilter and
 * SplitCommandLine build on other methods here. The matching methods differ in case handling: some
 * lowercase both sides, some only the input, and some compare exactly.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Api
{
    public static class UtilString
    {
        public static bool CheckingSpecialText(string str)
        {
            // The character class includes tab and space, so text containing either counts as
            // having special characters.
            string pattern = @"[~!@\#$%^&*\()\=+|\\\\/:;?""<>'_-`\t ]";
            System.Text.RegularExpressions.Regex rex = new System.Text.RegularExpressions.Regex(pattern);

            return rex.IsMatch(str);
        }
        /// <summary>
        /// 한글인지 아닌지 체크
        /// </summary>
        public static bool IsKorean(char ch) 
        {
	        // Accepts the Hangul syllables block U+AC00–U+D7AF and the compatibility jamo
	        // U+3131–U+318F, so lone letters such as ㄱ count as Korean.
	        if('\uAC00' <= ch && '\uD7AF' >= ch || '\u3131' <= ch && '\u318F' >= ch)
		        return true;
	        else
		        return false;
        }

        /// <summary>
        /// 영문인지 아닌지 체크
        /// </summary>
        public static bool IsEnglish(char ch) 
        {
	        if('a' <= ch && 'z' >= ch || 'A' <= ch && 'Z' >= ch)
		        return true;
	        else
		        return false;
        }

        /// <summary>
        /// 한글,영문,숫자로 변경
        /// </summary>
        public static bool IsAbleName(string strValue)
        {
            for (int i = 0; i < strValue.Length; i++ )
            {
                // The first character that is not Hangul, an ASCII letter or an ASCII digit fails
                // the name, and an empty string passes; the single & still combines all three
                // tests.
                if (IsKorean(strValue[i]) == false && IsEnglish(strValue[i]) == false & IsNumeric(strValue[i]) == false)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// 숫자인지 아닌지 체크
        /// </summary>
        public static bool IsNumeric(char ch) 
        {
            if ('0' <= ch && '9' >= ch)
                return true;
            else
                return false;
        }

        // 문자열에 허용의 문자가 하나라도 있으면 true
        public static bool IsAllowedCharacter(char str, string condition)
        {
            // True when the char occurs anywhere in condition.
            return condition.Contains(str);
        }

        // 문자열에 정확하게 같은 문자가 잇는지 체크
        public static bool IsExists(string str, string[] blocks)
        {
            foreach (string _block in blocks)
            {
                // Whole-string match ignoring case through culture-sensitive ToLower; for example,
                // "Admin" matches block "ADMIN".
                if (str.ToLower() == _block.ToLower())
                    return true;
            }

            return false;
        }

        // 문자열의 특정 문자가 포함되는지 체크
        public static bool IsExistsFind(string str, string[] blocks)
        {
            foreach (string _block in blocks)
            {
                // Only str is lowercased, so blocks match as written against the lowercased text:
                // "abc" is found in "xABCx" but "ABC" is not.
                if (-1 < str.ToLower().IndexOf(_block))
                    return true;
            }

            return false;
        }

        // 문자열에 완벽하게 같은 문자가 있는지 체크
        public static bool IsSame(string str, List<string> blocks)
        {
            foreach (string _block in blocks)
            {
                // Exact, case-sensitive equality.
                if (str == _block)
                {
                    return true;
                }
            }

            return false;
        }
        public static bool IsExistFilter(string str, List<string> filter)
        {
            foreach(string _block in filter)
            {
                // True as soon as any filter entry appears as a substring, compared
                // case-sensitively.
                if(true == IsExistText(str, _block))
                {
                    return true;
                }
            }

            return false;
        }
        // 문자열에 문자열이 잇는지 체크
        public static bool IsExistText(string str, string filter)
        {
            if (str.IndexOf(filter) != -1)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// substring을 찾아 문자열을 삭제한다.
        /// </summary>
        public static string ToRemove(string str, string substr)
        {
            // Cuts from the first occurrence onward, so "key=value" with "=" gives "key". When
            // substr is absent or starts the string at index 0, the input comes back unchanged.
            int idx = str.IndexOf(substr);

            if (0 < idx)
            {
                return str.Remove(idx);
            }

            return str;
        }

        // String to DateTime
        public static DateTime ToDateTime(string str)
        {
            // A null provider means the current culture, and any text not in exactly this shape
            // throws FormatException.
            return DateTime.ParseExact(str, "yyyy-MM-dd HH:mm:ss", null);
        }

        // 첫 글자 대문자로 변환
        public static string ToFirstUpper(string str)
        {
             CultureInfo cultureInfo = System.Threading.Thread.CurrentThread.CurrentCulture;
             TextInfo textInfo = cultureInfo.TextInfo; 
             // ToTitleCase capitalizes every word, not just the first, and leaves all-capital
             // words as they are: "hello world" becomes "Hello World".
             return textInfo.ToTitleCase(str);
        }

        /// <summary>
        /// 하나라도 문자열에 포함되어 있으면 포함된 문자열 이후의 문자열을 삭제한다.
        /// "!,\t\n\0 ";
        /// </summary>
        public static string RemoveSeparactor(string dataString, string[] delimiter)
        {
            // idx tracks the earliest delimiter found past index 0, and start sums the lengths of
            // delimiters found at index 0. Because IndexOf searches from start, a match at index 0
            // is possible only while start is still 0.
            int idx = 0;
            int start = 0;

            foreach (string delim in delimiter)
            {
                // Each search starts after any skipped leading delimiter, and a delimiter at index 0 is
                // skipped past rather than cut at. For example, "abc!def" with "!" gives "abc".
                int sIdx = dataString.IndexOf(delim, start);
                if (0 == sIdx)
                {
                    start += delim.Length;
                }
                else if (0 < sIdx && (0 == idx || sIdx < idx))
                {
                    idx = sIdx;
                }
            }

            // With no later delimiter the cut falls at start, keeping just the leading delimiters;
            // with no delimiter found at all, the string is returned whole.
            if (0 == idx)
            {
                idx = start;
            }

            if (0 < idx)
            {
                return dataString.Remove(idx);
            }

            return dataString;
        }

        /// <summary>
        /// "." 문자를 모두 삭제
        /// </summary>
        public static string RemoveChar(string str)
        {
            string replaceString = string.Empty;
            // Removes every period, so "1.2.3" becomes "123".
            replaceString = str.Replace(".", string.Empty);
            return replaceString;
        }

        /// <summary>
        /// 한글과 영대소문자와 숫자만 살린다.
        /// </summary>
        public static string RemoveSpecialText(string text)
        {
            string replaceString = string.Empty;
            // Unlike IsKorean, the 가-힣 range keeps only complete syllables, so lone jamo such as ㄱ
            // are removed along with spaces and punctuation.
            replaceString = System.Text.RegularExpressions.Regex.Replace(text, @"[^a-zA-Z0-9가-힣]", "", System.Text.RegularExpressions.RegexOptions.Singleline);
            return replaceString;
        }

        /// <summary>
        /// 문자열을 바이트 배열로 변환
        /// </summary>
        public static byte[] StringToByte(string pString)
        {
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(pString);
            return bytes;            
        }

        /// <summary>
        /// 바이트배열을 문자열로 변환
        /// </summary>        
        public static string ByteToString(byte[] pBytes)
        {
            if (null == pBytes)
            {
                throw new System.ArgumentNullException("[ByteToString]", "null == pBytes");
            }

            StringBuilder sb = new StringBuilder(pBytes.Length * 2);
            foreach (byte b in pBytes)
            {
                // The result is lowercase hex with two digits per byte, so {0x0A, 0xFF} gives
                // "0aff"; the builder is sized for exactly that length.
                sb.AppendFormat("{0:x2}", b);
            }
            return sb.ToString();
        }

        public static string ByteToString(byte[] pBytes, int offset, int count)
        {
            string retString;           
            
            // Rejects a count longer than the array or an offset at or past its end, so an empty
            // array always throws. A range such as offset 2, count 4 on five bytes passes this
            // check and is left to Encoding.GetString, which throws ArgumentOutOfRangeException.
            if (pBytes.Length < count || pBytes.Length <= offset)
            {
                if(0 < pBytes.Length)
                    retString = System.Text.Encoding.UTF8.GetString(pBytes, offset, pBytes.Length);
                else
                    retString = "p1 = 0, p2 = " + offset + ", p3 = " + count;

                throw new System.ArgumentOutOfRangeException("p1 = " + retString + ", p2 = " + offset + ", p3 = " + count);
            }

            retString = System.Text.Encoding.UTF8.GetString(pBytes, offset, count);

            return retString;
        }       

        /// <summary>
        /// 커맨드 라인 스트링에서 스페이스 이후의 문자열, 따옴표 제외.
        /// </summary>
        public static string[] SplitCommandLine(string line)
        {            
            StringBuilder sb = new StringBuilder(line);
            bool check = false;
            for (int i = 0; i < sb.Length; ++i)
            {
                // Each quote toggles check, so spaces and commas inside a quoted part are kept
                // while those outside become split points.
                if (sb[i] == '\"')
                {
                    check = !check;
                }
                if ((sb[i] == ' ') && check == false)
                {
                    sb[i] = '\n';
                }
                else if ((sb[i] == ',') && check == false)
                {
                    sb[i] = '\n';
                }
            }
            // RemoveEmptyEntries drops the empty pieces left by repeated separators; for example,
            // a "b c",d yields a, b c and d once the quotes are stripped.
            string[] argArray = sb.ToString().Split(new char[]{'\n'}, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < argArray.Length; ++i)
            {
                argArray[i] = RemoveMatchingQuotes(argArray[i]);
            }
            return argArray;
        }

        /// <summary>
        /// 첫 글자와 마지막 글자 중에 따옴표는 제거
        /// </summary>        
        public static string RemoveMatchingQuotes(string stringToTrim)
        {
            int firstQuoteIndex = stringToTrim.IndexOf('"');
            int lastQuoteIndex = stringToTrim.LastIndexOf('"');
            // Removes the outermost pair of quotes until fewer than two remain. After the first
            // removal the last quote sits one place earlier, hence lastQuoteIndex - 1. A quoted "x
            // y" becomes x y, and a lone quote is left in place.
            while (firstQuoteIndex != lastQuoteIndex)
            {
                stringToTrim = stringToTrim.Remove(firstQuoteIndex, 1);
                stringToTrim = stringToTrim.Remove(lastQuoteIndex - 1, 1);
                firstQuoteIndex = stringToTrim.IndexOf('"');
                lastQuoteIndex = stringToTrim.LastIndexOf('"');
            }
            return stringToTrim;
        }

        /// <summary>
        /// 첫 글자 대문자로
        /// </summary>
        public static string FirstUpper(string str)
        {
            // An empty string is returned unchanged; otherwise only the first character is
            // uppercased with the current culture and the rest is kept, so "abc" gives "Abc".
            if (str.Length < 1) 
                return str;

            string first = str.Substring(0, 1);
            string rest = str.Substring(1, str.Length - 1);

            return first.ToUpper() + rest;
        }

        /// <summary>
        /// 문자열을 및 헥스변환
        /// </summary>
        public static string ConvertStringToHex(string str)
        {
            string convHex = string.Empty;
            foreach (char ch in str)
            {
                int tmp = ch;
                // Each char's code is written as at least two lowercase hex digits: "AB" gives
                // "4142", while a char above 0xFF such as 가 gives four digits, "ac00".
                convHex += string.Format("{0:x2}", Convert.ToUInt32((tmp).ToString()));
            }
            return convHex;
        }
        
        /// <summary>
        /// hex값을 문자열로 변환
        /// </summary>        
        public static string ConvertHexToString(string HexValue)
        {
            string StrValue = string.Empty;
            while (0 < HexValue.Length)
            {
                // Reads two hex digits per character, so each decoded char is at most 0xFF and
                // "4142" gives "AB"; an odd-length input throws when the last single digit is
                // taken as two.
                StrValue += System.Convert.ToChar(System.Convert.ToUInt32(HexValue.Substring(0, 2), 16)).ToString();
                HexValue = HexValue.Substring(2, HexValue.Length - 2);
            }
            return StrValue;
        }
    }
}
