/*
 * Wraps two native OCR entry points: an init call that takes two UTF-8 byte-array arguments, and a
 * predict call that takes an input buffer, a width, an output buffer and a mode. A static flag
 * records whether init succeeded. Predict calls init first whenever the flag is false, and
 * ResetInitialized clears the flag so the next prediction initializes again.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
namespace OcrInterop
{
    internal class OcrNative
    {
        [DllImport("opencv_lite340.dll", EntryPoint = "ocrInit", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        private static extern bool OcrInit(byte[] p0, byte[] p1);

        [DllImport("opencv_lite340.dll", EntryPoint = "ocrPredict", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        private static extern int OcrPredict(byte[] input, int width, byte[] output, int mode);

        private static bool initialized;

        private static IntPtr nativeHandle;

        /// <summary>
        /// 初始化OCR引擎
        /// </summary>
        public static bool InitializeOcr()
        {
            byte[] arrayBytes = Encoding.UTF8.GetBytes("ocr-init-arg-1");
            byte[] array2 = Encoding.UTF8.GetBytes("ocr-init-arg-2");
            // The flag keeps the native result, so a false return lets Predict retry init later.
            initialized = OcrInit(arrayBytes, array2);
            return initialized;
        }

        /// <summary>
        /// 开始识别
        /// </summary>
        /// <param name="input">输入数据</param>
        /// <param name="width">宽度</param>
        /// <param name="output">输出字符</param>
        /// <param name="mode">识别类型</param>
        /// <returns></returns>
        public static int Predict(object input, int width, object output, int mode)
        {
            if (!initialized)
            {
                byte[] arrayBytes = Encoding.UTF8.GetBytes("ocr-init-arg-1");
                byte[] array2 = Encoding.UTF8.GetBytes("ocr-init-arg-2");
                initialized = OcrInit(arrayBytes, array2);
            }
            // Prediction runs even if the init just attempted failed, and input and output must be
            // byte arrays or the casts throw InvalidCastException.
            return OcrPredict((byte[])input, width, (byte[])output, mode);
        }

        /// <summary>
        /// 重置OCR引擎初始化状态
        /// </summary>
        public static void ResetInitialized()
        {
            initialized = false;
        }
    }
}
