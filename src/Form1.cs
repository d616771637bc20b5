using System;
using System.Drawing;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Threading;

namespace KinectClient
{
    public partial class Form1 : Form
    {
        //Current Posture
        BodyPosture currentPosture;

        //List of postures
        BodyPostures postures;
        private Thread thread = null;

        public Form1()
        {
            InitializeComponent();
            pbSkeleton.Image = new Bitmap(pbSkeleton.Width, pbSkeleton.Height);
        }

        private void GetData()
        {
            // postures is only created here, so the save, read and visualize buttons need Connect
            // to have run first.
            postures = new BodyPostures();
            TcpClient client = new TcpClient();
            try
            {
                String server = textServerIP.Text;
                Int32 port = Convert.ToInt32(textPort.Text);
                client.Connect(server, port);

                // There is no exit; the loop ends only when FormClosing aborts the thread.
                while (true)
                {
                    // A failed read or parse is logged and the loop keeps going on the same
                    // connection.
                    try
                    {
                        NetworkStream stream = client.GetStream();

                        Byte[] data = new byte[1048576];
                        // Read the first batch of the TcpServer response bytes. From now on block until we can process the whole body data.
                        Int32 count = stream.Read(data, 0, data.Length);
                        // Each Read result is parsed as one whole frame.
                        currentPosture = new BodyPosture(System.Text.Encoding.ASCII.GetString(data, 0, count));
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
                // Reached on unparsable port text or a failed connect.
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
                    // Aborting is the only way GetData ends.
                    thread.Abort();
                }
                catch { }
            }
        }


        private void savePostureButton_Click(object sender, EventArgs e)
        {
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
            // Needs at least two stored files. Each usually classifies as its own name, at
            // distance zero.
            Console.WriteLine(postures.Classify(postures[0]));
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
            thread.Start();
        }

        public static void KillCurrentThread()
        {
            Thread.CurrentThread.Abort();
        }
    }
}
