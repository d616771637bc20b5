/*
 * Defines the joint record that postures parse, draw and compare, and runs Form1 as the
 * application's window.
 */
using System;
using System.Windows.Forms;

namespace KinectClient
{
    class Point3D
    {
        public Single X;
        public Single Y;
        public Single Z;
        /// <summary>
        /// ToBitmap draws from this pixel position, while distances use only X, Y and Z.
        /// </summary>
        public System.Drawing.Point ScreenPoint;
        public String Type;
    }
    
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
