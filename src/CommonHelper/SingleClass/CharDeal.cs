/*
 * Filters a string down to its ASCII digits and decimal points and drops every other character, so
 * that text such as a price or a reading can then be parsed as a number.
 */
using System;
namespace CommonHelper.SingleClass
{
    /// <summary>
    /// 字符处理类
    /// </summary>
    public class CharDeal
    {
        /// <summary>
        /// 只获取字符中的数字
        /// </summary>
        public static string OnlyNumber(string text)
        {
            string number = "";
            char element;
            // A null argument throws here, while an empty or all-blank string gives an empty
            // result.
            text = text.Trim();
            for (int i = 0; i < text.Length; i++)
            {
                element = text[i];
                switch (element)
                {
                    // Each dot is kept, so several dots survive: "1.2.3" stays "1.2.3", and the
                    // caller must still check the result before parsing it.
                    case '.':
                        number += element;
                        break;
                    // A slash is dropped like any unlisted character, so " 12/3.4a " becomes
                    // "123.4".
                    case '/':
                        continue;
                    case '0':
                        number += element;
                        break;
                    case '1':
                        number += element;
                        break;
                    case '2':
                        number += element;
                        break;
                    case '3':
                        number += element;
                        break;
                    case '4':
                        number += element;
                        break;
                    case '5':
                        number += element;
                        break;
                    case '6':
                        number += element;
                        break;
                    case '7':
                        number += element;
                        break;
                    case '8':
                        number += element;
                        break;
                    case '9':
                        number += element;
                        break;
                }
            }
            return number;
        }
    }
}
