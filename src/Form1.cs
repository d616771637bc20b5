using System;
using System.Drawing;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Threading;
using System.IO;

namespace KinectClient
{
    public partial class Form1 : Form
    {
        //Current Posture
        BodyPosture currentPosture;

        //List of postures
        BodyPostures postures = new BodyPostures();
        private Thread thread = null;

        public Form1()
        {
            InitializeComponent();
            pbSkeleton.Image = new Bitmap(pbSkeleton.Width, pbSkeleton.Height);
        }

        private void GetData()
        {
            TcpClient client = new TcpClient();
            try
            {
                String server = textServerIP.Text;
                Int32 port = Convert.ToInt32(textPort.Text);
                client.Connect(server, port);

                // Each frame is one line, and ReadLine blocks until its whole body data has arrived.
                // The loop ends when the server closes the connection, a read fails, or FormClosing
                // aborts the thread.
                StreamReader reader = new StreamReader(client.GetStream(), System.Text.Encoding.ASCII);
                String line;
                while ((line = reader.ReadLine()) != null)
                {
                    // A failed parse is logged and the loop goes on with the next frame.
                    try
                    {
                        currentPosture = new BodyPosture(line);
                        UpdateBodyPosture(currentPosture);
                        // Limits updates to about two per second.
                        Thread.Sleep(500);
                    }
                    catch (Exception exc)
                    {
                        System.Console.WriteLine(exc.ToString());
                    }
                }
            }
            catch (Exception exc)
            {
                // Reached on unparsable port text, a failed connect or a failed read.
                System.Console.WriteLine(exc.ToString());
            }

            client.Close();
        }

        private delegate void UpdateBodyPostureDelegate(BodyPosture posture);

        private void UpdateBodyPosture(BodyPosture posture)
        {
            if (this.InvokeRequired)
            {
                // Invoke blocks the worker until the frame is drawn on the UI thread.
                this.Invoke(new UpdateBodyPostureDelegate(this.UpdateBodyPosture), posture);
            }
            else
            {
                // 640x480 matches the picture box and its image; ToBitmap's white clear overwrites
                // the previous frame.
                using (Bitmap img = posture.ToBitmap(640, 480))
                {
                    using (Graphics g = System.Drawing.Graphics.FromImage(pbSkeleton.Image))
                    {
                        g.DrawImage(img, 0, 0);
                        pbSkeleton.Refresh();
                    }
                }
            }
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (thread != null)
            {
                try
                {
                    // Aborting ends GetData while the server is still connected.
                    thread.Abort();
                }
                catch { }
            }
        }


        private void savePostureButton_Click(object sender, EventArgs e)
        {
            if (currentPosture == null)
            {
                Console.WriteLine("No posture received yet");
                return;
            }
            // Both lists must grow before WriteToFile, which writes their last entries.
            postures.Add(currentPosture);
            postures.names.Add(nameTextBox.Text);
            postures.WriteToFile(nameTextBox.Text + ".txt");
        }

        private void readPostureButton_Click(object sender, EventArgs e)
        {
            postures.Clear();
            postures.ReadAllPostures();
            postures.DisplayAllPostures();
            Console.WriteLine("{0} postures", postures.Count);
            // Classifies the first two stored files, where there are. Each usually classifies as its
            // own name, at distance zero.
            if (postures.Count > 0)
                Console.WriteLine(postures.Classify(postures[0]));
            if (postures.Count > 1)
                Console.WriteLine(postures.Classify(postures[1]));
        }

        private void visualizePostureButton_Click(object sender, EventArgs e)
        {
            foreach (BodyPosture bp in postures)
            {
                UpdateBodyPosture(bp);
                // Sleep blocks the UI thread, so the Refresh in UpdateBodyPosture is what makes
                // each pose appear.
                Thread.Sleep(2000);
            }
        }

        private void buttonConnect_Click(object sender, EventArgs e)
        {
            thread = new Thread(GetData);
            // A background thread does not keep the process alive after the form closes, even
            // while Abort waits on a blocked read.
            thread.IsBackground = true;
            thread.Start();
        }

        public static void KillCurrentThread()
        {
            Thread.CurrentThread.Abort();
        }
    }
}
