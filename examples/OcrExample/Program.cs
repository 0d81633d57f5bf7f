using System;
using System.IO;
using System.Text;
using CommonHelper.SingleClass;
using OCR340Library;
using OcrInterop;

namespace OcrExample
{
    /// <summary>
    /// 示例程序：识别PGM图片中的文字
    /// </summary>
    internal class Program
    {
        private static void Main(string[] args)
        {
            try
            {
                byte[] image = File.ReadAllBytes(args[0]);
                // The header is "P5 <width> <height> <maxval>", separated by white space.
                string[] header = Encoding.ASCII.GetString(image, 0, Math.Min(image.Length, 64))
                    .Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                int width = int.Parse(header[1]);
                // The caller sizes the output buffer: the size of the image is ample for its text.
                byte[] output = new byte[image.Length];
                int length = OcrNative.Predict(image, width, output, 0);
                string text = Encoding.UTF8.GetString(output, 0, length);
                Console.WriteLine(text);
                Console.WriteLine(CharDeal.OnlyNumber(text));
                LogFile.WriteLog(text);
            }
            catch (Exception ex)
            {
                LogFile.WriteLog("识别失败", ex);
                Console.WriteLine(ex.Message);
            }
        }
    }
}
