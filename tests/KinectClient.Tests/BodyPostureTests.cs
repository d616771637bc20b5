/*
 * Checks BodyPosture and BodyPostures directly, with no form or socket. It covers the posture text
 * format under two cultures and after a round trip through a file, nearest-posture classification,
 * the summed distance, and the bitmap, by sampling pixel colours around each joint.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using Xunit;

namespace KinectClient.Tests
{
    /// <summary>
    /// The rules the jobs rest on: the text format, nearest-neighbour classification and drawing.
    /// </summary>
    public class BodyPostureTests
    {
        [Fact]
        public void TextParsesAndWritesBackInTheSavedFormat()
        {
            // The input mixes leading-zero, bare-dot and integer numbers, and the expected text
            // writes each with three decimals and no leading zero: 0.5 becomes .500 and 2 becomes
            // 2.000.
            BodyPosture posture = new BodyPosture("0.5,-0.25,2,100,50,Head;.1,.2,.3,7,8,Spine;");

            Assert.Equal(".500,-.250,2.000,100,50,Head;.100,.200,.300,7,8,Spine;", posture.ToString());
            Assert.Equal(new Point(7, 8), posture.Points[1].ScreenPoint);

            // A culture with a decimal comma reads and writes the same text.
            CultureInfo culture = CultureInfo.CurrentCulture;
            // German uses a comma as its decimal separator, and the comma is also this format's
            // field separator, so reading or writing by the current culture would break the text.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal(".500,-.250,2.000,100,50,Head;.100,.200,.300,7,8,Spine;", posture.ToString());
                Assert.Equal(posture.ToString(), new BodyPosture(posture.ToString()).ToString());
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }

            // A saved file's name line is skipped, and Name keeps the extension.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
            // The second line has the name-line shape a save writes, and reading must not take it
            // as part of the posture.
            File.WriteAllText(file, posture.ToString() + Environment.NewLine + "wave" + Environment.NewLine);
            try
            {
                BodyPosture read = BodyPosture.CreateFromFile(file);
                Assert.Equal(posture.ToString(), read.ToString());
                Assert.Equal(Path.GetFileName(file), read.Name);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void ClassifyNamesTheNearestPostureAndEmptyWithNone()
        {
            BodyPostures postures = new BodyPostures();
            Assert.Equal("", postures.Classify(new BodyPosture("0,0,0,0,0,Head;")));

            postures.Add(new BodyPosture("0,0,0,0,0,Head;") { Name = "low.txt" });
            postures.Add(new BodyPosture("0,1,0,0,0,Head;") { Name = "high.txt" });
            // On Y, .8 lies .2 from high and .8 from low, so high wins; the next input, .2,
            // reverses the distances.
            Assert.Equal("high.txt", postures.Classify(new BodyPosture("0,.8,0,0,0,Head;")));
            Assert.Equal("low.txt", postures.Classify(new BodyPosture("0,.2,0,0,0,Head;")));
        }

        [Fact]
        public void EuclideanDistanceSumsPerJointDistances()
        {
            BodyPosture p = new BodyPosture("0,0,0,0,0,Head;1,1,1,0,0,Spine;");
            BodyPosture q = new BodyPosture("3,4,0,0,0,Head;4,5,1,0,0,Spine;");

            // Head from (0,0,0) to (3,4,0) is 5, and Spine from (1,1,1) to (4,5,1) is also 5, so
            // the sum is 10, compared to four decimals.
            Assert.Equal(10, new BodyPostures().EuclideanDistance(p, q), 4);
        }

        [Fact]
        public void ToBitmapColoursHeadAndHandsLargerThanOtherJoints()
        {
            BodyPosture posture = new BodyPosture("0,0,0,50,50,Head;0,0,0,150,50,HandLeft;0,0,0,250,50,HandRight;0,0,0,350,50,Spine;");

            using (Bitmap bmp = posture.ToBitmap(400, 100))
            {
                Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(50, 50).ToArgb());
                // At 8 pixels from its centre the head is still red while the Spine is already
                // white, and the head is white at 12, which bounds both dot sizes.
                Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(50, 42).ToArgb());
                Assert.Equal(Color.Green.ToArgb(), bmp.GetPixel(150, 50).ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), bmp.GetPixel(250, 50).ToArgb());
                Assert.Equal(Color.Black.ToArgb(), bmp.GetPixel(350, 50).ToArgb());
                Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(350, 42).ToArgb());
                Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(50, 38).ToArgb());
            }
        }
    }
}
