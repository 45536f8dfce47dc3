using CL.BaseModel;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Text;

namespace Tools
{
    public class PictureHelper
    {
        /// <summary>
        /// Loads the file and re-encodes it as JPEG before Base64, so the result is not the file's
        /// own bytes.
        /// </summary>
        public static string GetPicBase64(string picUrl)
        {
            Bitmap bmp = new Bitmap(picUrl);
            return GetPicBase64(bmp);
        }
        /// <summary>
        /// Returns null instead of throwing if saving or encoding fails.
        /// </summary>
        public static string GetPicBase64(Bitmap bmp1)
        {
            string result = null;
            try
            {
                using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
                {

                    // 将Bitmap对象bmp1保存到内存中
                    bmp1.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                    // 从流中读取流部分的字节串
                    byte[] data = new byte[ms.Length];
                    // Rewinds the stream, because Save leaves the position at the end.
                    ms.Position = 0;

                    ms.Read(data, 0, (int)ms.Length);
                    ms.Close();

                    // 返回转换完成的字符串
                    result = Convert.ToBase64String(data);
                }
            }
            catch (System.Exception)
            {
            }
            return result;
        }
        /// <summary>
        /// 将Base64字包串转为Image格式图片
        /// </summary>
        /// <param name="base64string"></param>
        /// <returns></returns>
        public static Image GetImageFromBase64(string base64string)
        {
            System.IO.MemoryStream ms = null;
            try
            {
                // Invalid Base64 throws FormatException and null input throws
                // ArgumentNullException; both end in the catch below.
                byte[] bytes = Convert.FromBase64String(base64string);
                ms = new System.IO.MemoryStream(bytes);
                ms.Write(bytes, 0, bytes.Length);
                // Copied into a new bitmap: an image read from a stream needs that stream open for
                // as long as it is used, and this one is closed below.
                Image bmp;
                using (Image streamImage = System.Drawing.Image.FromStream(ms, true))
                    bmp = new Bitmap(streamImage);
                ms.Close();
                return bmp;
            }
            catch (Exception ex)
            {
                // On failure the whole Base64 input is written to the error log and null is
                // returned.
                _ErrorLog.Insert("Base64String转为图片失败\r\nBase64Str:" + base64string + "\r\n" + ex.Message);
                return null;
            }
            finally
            {
                if(ms != null)
                {
                    ms.Close();
                }
            }
        }
        /// <summary>
        /// Unlike GetImageFromBase64, exceptions from bad input reach the caller.
        /// </summary>
        public static Bitmap GetBitmapFromBase64(string base64string)
        {
            System.IO.MemoryStream ms = new System.IO.MemoryStream(Convert.FromBase64String(base64string));
            return new Bitmap(ms);
        } 
        /// <summary>
        /// Scales to the given width and keeps the aspect ratio. It never enlarges, and returns the
        /// same instance when the image is already narrow enough. Example: 800x600 to width 400
        /// gives 400x300.
        /// </summary>
        public static Bitmap ResizeImge(Bitmap img, int newWith)
        {
            if (img.Width <= newWith)
            {
                return img;
            }
            double bl = (double)newWith / (double)img.Width;
            // Convert.ToInt32 rounds halves to even: height 333 at scale 0.5 gives 166.5, which
            // becomes 166.
            int newHigh = Convert.ToInt32(img.Height * bl);
            Bitmap bmp = new Bitmap(newWith, newHigh, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmp);
            Rectangle rSource = new Rectangle(0, 0, img.Width, img.Height);
            Rectangle rDestion = new Rectangle(0, 0, bmp.Width, bmp.Height);

            g.Clear(Color.White);
            g.DrawImage(img, rDestion, rSource, System.Drawing.GraphicsUnit.Pixel);
            g.Dispose();
            return bmp;
        }
        /// <summary>
        /// Stretches to the exact size without keeping the aspect ratio. The input comes back
        /// unchanged if either side is below the target.
        /// </summary>
        public static Bitmap ResizeImge(Bitmap img, int newWith,int newHeight)
        {
            if (img.Width < newWith || img.Height<newHeight)
            {
                return img;
            }
            Bitmap bmp = new Bitmap(newWith, newHeight, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmp);
            Rectangle rSource = new Rectangle(0, 0, img.Width, img.Height);
            Rectangle rDestion = new Rectangle(0, 0, bmp.Width, bmp.Height);

            g.Clear(Color.White);
            g.DrawImage(img, rDestion, rSource, System.Drawing.GraphicsUnit.Pixel);
            g.Dispose();
            return bmp;
        }

        /// <summary>
        /// 将图片转为（宽*高）正方形图片,以宽*高中最短边为方形边长（如果以最小边为相框裁剪会导致长度边为缩小，所以以最长边为方形边长，方形图片为白底）
        /// </summary>
        /// <param name="img"></param>
        /// <returns></returns>
        public static Rslt<Bitmap> MakeSquareImage(Bitmap img, bool is299Size, int maxSize, int minSize)
        {
            // When both sides lie within [minSize, maxSize], a centred minSize square is cropped
            // instead of padding. Example: 320x300 with minSize 299 starts at (10, 0).
            if (is299Size && img.Width >= minSize && img.Height >= minSize && img.Width <= maxSize && img.Height <= maxSize)
            {
                int xStart = (img.Width - minSize) / 2;
                int yStart = (img.Height - minSize) / 2;
                int xEnd = xStart + minSize;
                int yEnd = yStart + minSize;
                return GetBitmapFromImg(img, xStart, yStart, xEnd, yEnd);
            }
            // In all other cases the image is padded to a square on its longer side.
            return DoMakeSquareImage(img);
        }
        /// <summary>
        /// The edge is the longer side by default and the shorter one when useLangSize is false.
        /// img is disposed on every path, so callers must not use it afterwards.
        /// </summary>
        public static Rslt<Bitmap> DoMakeSquareImage(Bitmap img, bool useLangSize = true,bool useWhiteBlack = true)
        {
            int setEdge = img.Width;

            if (useLangSize)
            {
                setEdge = img.Width > img.Height ? img.Width : img.Height;
            }
            else
            {
                setEdge = img.Width < img.Height ? img.Width : img.Height;
            }
            Bitmap bmp = new Bitmap(setEdge, setEdge, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmp);
            try
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                if(useWhiteBlack)
                {
                    g.Clear(Color.White);
                }
                else
                {
                    g.Clear(Color.Transparent);
                }
               
                if(useLangSize)
                {
                    if (img.Width > img.Height)
                    {
                        g.DrawImage(img, new Rectangle(0, (img.Width - img.Height) / 2, setEdge, setEdge), new Rectangle(0, 0, setEdge, setEdge), System.Drawing.GraphicsUnit.Pixel);
                    }
                    else
                    {
                        g.DrawImage(img, new Rectangle((img.Height - img.Width) / 2, 0, setEdge, setEdge), new Rectangle(0, 0, setEdge, setEdge), System.Drawing.GraphicsUnit.Pixel);
                    }
                }
                else
                {
                    if (img.Width > img.Height)
                    {
                        g.DrawImage(img, new Rectangle(0, 0, setEdge, setEdge), new Rectangle((img.Width - img.Height) / 2, 0, img.Height, img.Height), System.Drawing.GraphicsUnit.Pixel);
                    }
                    else
                    {
                        g.DrawImage(img, new Rectangle(0, 0, setEdge, setEdge), new Rectangle(0, (img.Height - img.Width) / 2, img.Width, img.Width), System.Drawing.GraphicsUnit.Pixel);
                    }
                }
               
                // On success the result carries the new bitmap; the caller owns it.
                return new Rslt<Bitmap>().BizSuccessRslt(null, bmp);
            }
            catch (Exception ex)
            {
                return new Rslt<Bitmap>().BizErrorRslt(ex.Message,null);
            }
            finally
            {
                // Both the source image and the Graphics are disposed, even after an exception.
                img.Dispose();
                g.Dispose();
            }
        }
        /// <summary>
        /// Returns an empty string on any failure, including a missing file.
        /// </summary>
        private static string FileToBase64String(String filename)
        {
            try
            {
                using (System.IO.FileStream fs = new System.IO.FileStream(filename, System.IO.FileMode.Open))
                {
                    byte[] b = new byte[fs.Length];
                    fs.Read(b, 0, b.Length);
                    return Convert.ToBase64String(b);
                }
            }
            catch (System.Exception)
            {
            }
            return "";
        }
        #region 将Bitmap按指定质量保存为jpg图片

        /// <summary>
        /// 将Bitmap按指定质量保存为jpg图片
        /// </summary>
        /// <param name="sourceImage">源图片对象</param>
        /// <param name="savePath">保存图片路径</param>
        /// <param name="imageQualityValue">图片质量的百分比（从0到100）</param>
        /// <returns>保存成功或失败</returns>
        public bool SaveImageForSpecifiedQuality(Image sourceImage, string savePath, int imageQualityValue)
        {
            // 用于保存图片质量参数的集合
            System.Drawing.Imaging.EncoderParameters iparams = new System.Drawing.Imaging.EncoderParameters();
            // The int binds to the long overload; the expected quality range is 0 to 100.
            System.Drawing.Imaging.EncoderParameter qualityParam = new System.Drawing.Imaging.EncoderParameter(System.Drawing.Imaging.Encoder.Quality, imageQualityValue);
            iparams.Param[0] = qualityParam;
            try
            {
                System.Drawing.Imaging.ImageCodecInfo[] codeinfo = System.Drawing.Imaging.ImageCodecInfo.GetImageEncoders();
                System.Drawing.Imaging.ImageCodecInfo info = null;
                for (int i = 0; i < codeinfo.Length; i++)
                {
                    // The first encoder whose description is JPEG is used.
                    if (codeinfo[i].FormatDescription.Equals("JPEG"))
                    {
                        info = codeinfo[i];
                        break;
                    }
                }
                //保存

                sourceImage.Save(savePath, info, iparams);

                return true;
            }
            catch (Exception ex)
            {
                _ErrorLog.Insert("保存图片\r\n" + ex.Message);
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Copies the area from xStart up to, but not including, xEnd (and likewise for y) into a
        /// new bitmap, then disposes img. Starts past the edge reset to 0, and ends clamp to the
        /// image size.
        /// </summary>
        public static Rslt<Bitmap> GetBitmapFromImg(Bitmap img, int xStart,int yStart,int xEnd,int yEnd)
        {
            if (xStart >= img.Width)
            {
                xStart = 0;
            }
            if(yStart >= img.Height)
            {
                yStart = 0;
            }

            if(xEnd > img.Width)
            {
                xEnd = img.Width;
            }
            if(yEnd > img.Height)
            {
                yEnd = img.Height;
            }

            // Ends are exclusive: xStart 4 with xEnd 10 gives a width of 6.
            int picSizeWidth = xEnd - xStart;
            int picSizeHeight = yEnd - yStart;
            Bitmap newbit = new Bitmap(picSizeWidth, picSizeHeight);
            try
            {
                using (Graphics gg = Graphics.FromImage(newbit))
                {
                    // The source rectangle is drawn at the origin of the new bitmap.
                    gg.DrawImage(img, 0 - 0, 0 - 0, new Rectangle(xStart, yStart, picSizeWidth, picSizeHeight), GraphicsUnit.Pixel);
                    return new Rslt<Bitmap>().BizSuccessRslt(null, newbit);
                }
            }
            catch (Exception e)
            {
                return new Rslt<Bitmap>().BizErrorRslt(e.Message, null);
            }
            finally
            {
                img.Dispose();
            }
        }
    }
}
