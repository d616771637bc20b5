using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Drawing;
using System.Globalization;

namespace KinectClient
{   
    /// <summary>
    /// Holds a list of 3D points, implements Read and Write methods to text files,
    /// and implements the ToBitmap function to visualize the posture.
    /// </summary>
    class BodyPosture
    {
        public List<Point3D> Points;
        public string Name;

        public BodyPosture()
        {
            Points = new List<Point3D>();
        }

        /// <summary>
        /// Parses one line in the format written by ToString.
        /// </summary>
        public BodyPosture(string text)
        {
            CreateFromText(text);
        }

        private void CreateFromText(string text)
        {
            Points = new List<Point3D>();
            //allpoints format is 0.156,0.345,0.123,123,321,Head;0.156,0.345,0.123,123,321,Head;...;
            string[] list = text.Split(new char[] { ';' });
            // Stops before the last piece because text after the final ';' is never a point. It is
            // empty for a received frame, and in a saved file it holds the line break and the name
            // line written by WriteToFile.
            for (int i = 0; i < list.Length - 1; i++)
            {
                // Each point needs six fields; float.Parse and int.Parse throw on a missing or
                // malformed one.
                string[] point3D = list[i].Split(new char[] { ',' });
                Points.Add(new Point3D()
                {
                    X = float.Parse(point3D[0], CultureInfo.InvariantCulture),
                    Y = float.Parse(point3D[1], CultureInfo.InvariantCulture),
                    Z = float.Parse(point3D[2], CultureInfo.InvariantCulture),
                    ScreenPoint = new System.Drawing.Point(int.Parse(point3D[3]), int.Parse(point3D[4])),
                    Type = point3D[5]
                });
            }
        }

        /// <summary>
        /// Create a body posuture from a file name string.
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static BodyPosture CreateFromFile(string fileName)
        {
            using (StreamReader read = new StreamReader(fileName))
            {
                BodyPosture posture = new BodyPosture();
                posture.CreateFromText(read.ReadToEnd());
                // Name keeps the extension, so a file "wave.txt" is classified as "wave.txt".
                posture.Name = (new FileInfo(fileName)).Name;
                return posture;
            }
        }

        /// <summary>
        /// Creates and returns a bitmap with the provided size representing the posture
        /// </summary>
        /// <param name="width">Width os the bitmap</param>
        /// <param name="height">Height of the bitmap</param>
        /// <returns></returns>
        public Bitmap ToBitmap(int width, int height)
        {
            Bitmap bmp = new Bitmap(width, height);
            using (Graphics graph = System.Drawing.Graphics.FromImage(bmp))
            {
                graph.Clear(System.Drawing.Color.White);

                foreach (Point3D point3D in Points)
                {
                    int x = point3D.ScreenPoint.X;
                    int y = point3D.ScreenPoint.Y;
                    int radio = 5;
                    System.Drawing.SolidBrush brush = null;
                    // Head and hands are drawn larger and in color; every other joint is a small
                    // black dot.
                    switch (point3D.Type)
                    {
                        case "Head":
                            brush = new System.Drawing.SolidBrush(System.Drawing.Color.Red);
                            radio = 10;
                            break;
                        case "HandLeft":
                            brush = new System.Drawing.SolidBrush(System.Drawing.Color.Green);
                            radio = 10;
                            break;
                        case "HandRight":
                            brush = new System.Drawing.SolidBrush(System.Drawing.Color.Blue);
                            radio = 10;
                            break;
                        default:
                            brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
                            radio = 5;
                            break;
                    }

                    // The rectangle is centered on the point: a Head at (100,50) with radius 10
                    // fills (90,40,20,20).
                    graph.FillEllipse(brush, new System.Drawing.Rectangle(x - radio, y - radio, radio * 2, radio * 2));
                    brush.Dispose();
                }
            }
            return bmp;
        }

        /// <summary>
        /// Converts the posture object to a text formatted line of text.
        /// </summary>
        /// <returns></returns>
        public new string ToString()
        {
            // Three decimals with no leading zero: 0.5 becomes ".500" and -0.25 becomes "-.250",
            // which float.Parse reads back. Every point ends with ';', including the last. The
            // invariant culture keeps '.' apart from the ',' that separates the fields.
            string str = "";
            foreach (Point3D point3D in Points)
            {
                str += string.Format(CultureInfo.InvariantCulture, "{0:.000},{1:.000},{2:.000},{3},{4},{5};", point3D.X, point3D.Y, point3D.Z, point3D.ScreenPoint.X, point3D.ScreenPoint.Y, point3D.Type);
            }
            return str;
        }
    }

    /// <summary>
    /// Encapsulates a list of postures.
    /// </summary>
    class BodyPostures : List<BodyPosture>
    {
        public List<string> names;

        public BodyPostures()
        {
            names = new List<string>();
        }

        /// <summary>
        /// Reads the postures from a text file, each line is a posture.
        /// </summary>
        /// <param name="fileName">Name of the file to be read</param>
        public void ReadFromFile(string fileName)
        {
            using (StreamReader read = new StreamReader(fileName))
            {
                string line = "";
                // Each line becomes one posture whose Name stays null.
                while ((line = read.ReadLine()) != null)
                    this.Add(new BodyPosture(line));
            }
        }

        /// <summary>
        /// Reads all text files in the current working directory and all subdirectories.
        /// </summary>
        public void ReadAllPostures()
        {
            string directorio = Directory.GetCurrentDirectory();
            // Every .txt under the working directory, recursively, is loaded as a posture, so any
            // other text file there must follow the point format.
            string[] files = Directory.GetFiles(directorio, "*.txt", SearchOption.AllDirectories);

            foreach (string file in files)
                this.Add(BodyPosture.CreateFromFile(file));
        }

        public void WriteToFile(string fileName)
        {
            // Writes only the last posture and the last name, so callers add to both lists first.
            // Last throws on an empty list. The name line comes after the posture line and is
            // skipped on reading.
            using (StreamWriter write = new StreamWriter(fileName))
            {
                write.WriteLine(this.Last().ToString());
                write.WriteLine(this.names.Last().ToString());
            }
        }

        /// <summary>
        /// Displays the posuture lines in a console window. Used for debug purposes mostly.
        /// </summary>
        public void DisplayAllPostures()
        {
            foreach (BodyPosture bp in this)
                Console.WriteLine(bp.ToString());
        }

        /// <summary>
        /// Uses nearest neighbor to classify the posture.
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public string Classify(BodyPosture p)
        {
            // With an empty list this returns "". The strict < keeps the first of equal distances.
            double minDistance = double.MaxValue;
            string type = "";
            foreach (BodyPosture file in this)
            {
                double distance = EuclideanDistance(file, p);
                if (distance < minDistance)
                {
                    minDistance = distance;
                    type = file.Name;
                }
            }
            return type;
        }

        public double EuclideanDistance(BodyPosture p, BodyPosture q)
        {
            // Sums per-joint distances rather than taking one overall norm: two joints each off by
            // (3,4,0) give 5 + 5 = 10. q must have at least as many points as p.
            double sum = 0;
            //Esta suma solo funciona porque el orden de los puntos en los archivos es igual
            for (int i = 0; i < p.Points.Count; i++)
                sum += this.EuclideanDistance(p.Points[i], q.Points[i]);

            return sum;
        }

        private double EuclideanDistance(Point3D a, Point3D b)
        {
            return Math.Sqrt((a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y) + (a.Z - b.Z) * (a.Z - b.Z));
        }
    }
}
