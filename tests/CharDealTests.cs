/*
 * Checks that CharDeal.OnlyNumber keeps digits and dots in their original order and drops
 * everything else.
 */
using CommonHelper.SingleClass;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 字符处理类测试
    /// </summary>
    public class CharDealTests
    {
        /// <summary>
        /// 只保留数字和小数点，顺序不变
        /// </summary>
        [Fact]
        public void OnlyNumberKeepsDigitsAndDots()
        {
            // The slash and "kg" are dropped, so "12/3.5kg" becomes "123.5"; with no digits at all
            // the result is empty.
            Assert.Equal("123.5", CharDeal.OnlyNumber("12/3.5kg"));
            Assert.Equal("", CharDeal.OnlyNumber("kg"));
        }
    }
}
