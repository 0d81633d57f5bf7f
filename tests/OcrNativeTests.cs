/*
 * Exercises OcrNative against the sample weight.pgm copied beside the test binaries. One test
 * resets initialization and checks that Predict writes the expected UTF-8 text with a zero
 * terminator. The others check that InitializeOcr returns true and that a string passed as the
 * image throws InvalidCastException.
 */
using System;
using System.IO;
using System.Text;
using CommonHelper.SingleClass;
using OcrInterop;
using Xunit;

namespace Tests
{
    /// <summary>
    /// OCR引擎接口测试
    /// </summary>
    public class OcrNativeTests
    {
        private const int ImageWidth = 300;

        /// <summary>
        /// Reads the file on every access, so each call gets its own array.
        /// </summary>
        private static byte[] Image => File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "weight.pgm"));

        /// <summary>
        /// 重置后识别会自行启动引擎并写出文字
        /// </summary>
        [Fact]
        public void PredictStartsEngineAndWritesText()
        {
            // Clears the initialized state, so Predict must start the engine itself.
            OcrNative.ResetInitialized();
            var output = new byte[256];

            var length = OcrNative.Predict(Image, ImageWidth, output, 0);

            var text = Encoding.UTF8.GetString(output, 0, length);
            Assert.Equal("Weight 12/3.5kg", text);
            // The byte after the text is zero, so the returned length excludes the terminator.
            Assert.Equal(0, output[length]);
            Assert.Equal("123.5", CharDeal.OnlyNumber(text));
        }

        /// <summary>
        /// 初始化成功返回true
        /// </summary>
        [Fact]
        public void InitializeOcrReturnsTrue()
        {
            Assert.True(OcrNative.InitializeOcr());
        }

        /// <summary>
        /// 输入不是字节数组时抛出类型转换异常
        /// </summary>
        [Fact]
        public void PredictRejectsInputThatIsNotBytes()
        {
            Assert.Throws<InvalidCastException>(() => OcrNative.Predict("image", ImageWidth, new byte[256], 0));
        }
    }
}
