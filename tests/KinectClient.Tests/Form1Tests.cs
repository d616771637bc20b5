/*
 * Drives Form1 end to end on the test thread, giving each test a new shown form, a fresh temporary
 * folder as current directory, Console.Out captured into a string, and a loopback TcpListener
 * standing in for the skeleton server. The current directory and Console.Out belong to the whole
 * process, so the assembly attribute turns off parallel test runs. Form events run only while
 * WaitFor pumps messages. Tests tell that a frame was drawn by polling pixel colours of the
 * picture box image.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace KinectClient.Tests
{
    /// <summary>
    /// Each job driven through Form1 as a user does: controls clicked, a TcpListener as the
    /// skeleton server, a temporary working folder and the console read back.
    /// </summary>
    public class Form1Tests : IDisposable
    {
        /// <summary>
        /// The two Head dots sit far apart, at (100,50) and (300,250), so drawing one frame never
        /// colours the other's head pixel, and since the frames differ in Head Y, each one is
        /// nearest to itself.
        /// </summary>
        const string Up = ".000,.500,2.000,100,50,Head;.000,.000,2.000,100,150,Spine;";
        const string Down = ".000,-.500,2.000,300,250,Head;.000,.000,2.000,300,350,Spine;";

        readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        readonly string oldFolder = Directory.GetCurrentDirectory();
        readonly TextWriter oldOut = Console.Out;
        readonly StringWriter output = new StringWriter();
        /// <summary>
        /// Port 0 lets the system choose a free port, which Connect reads back from LocalEndpoint.
        /// </summary>
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        readonly Form1 form = new Form1();
        TcpClient server;

        public Form1Tests()
        {
            Directory.CreateDirectory(folder);
            Directory.SetCurrentDirectory(folder);
            Console.SetOut(TextWriter.Synchronized(output));
            form.Show();
        }

        public void Dispose()
        {
            form.Close();
            server?.Close();
            listener.Stop();
            Console.SetOut(oldOut);
            // The old current directory is restored before the folder is deleted, because a folder
            // still in use as current directory can't be removed on Windows.
            Directory.SetCurrentDirectory(oldFolder);
            Directory.Delete(folder, true);
        }

        Control Find(string name) => form.Controls[name];

        Bitmap Skeleton => (Bitmap)((PictureBox)Find("pbSkeleton")).Image;

        static void WaitFor(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done())
            {
                // Polls until done and fails after 10 seconds; DoEvents processes the form's
                // pending window messages between checks.
                Assert.True(watch.Elapsed < TimeSpan.FromSeconds(10), "timed out");
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Clicks START with the Port box pointing at the listener and waits for the connection.
        /// </summary>
        void Connect()
        {
            // The listener must be listening before START is clicked, or the form's connection
            // attempt would find nothing on that port.
            listener.Start();
            Find("textPort").Text = ((IPEndPoint)listener.LocalEndpoint).Port.ToString();
            Task<TcpClient> accept = listener.AcceptTcpClientAsync();
            ((Button)Find("buttonConnect")).PerformClick();
            WaitFor(() => accept.IsCompleted);
            server = accept.Result;
        }

        void Send(string text)
        {
            // No line break is added here; callers put "\n" where a frame ends, which lets a test
            // split one frame or join two.
            byte[] data = Encoding.ASCII.GetBytes(text);
            server.GetStream().Write(data, 0, data.Length);
        }

        void SendAndWaitForHead(string text, int x, int y)
        {
            Send(text);
            // A red pixel at this frame's head position is the sign that the frame was drawn.
            WaitFor(() => Skeleton.GetPixel(x, y).ToArgb() == Color.Red.ToArgb());
        }

        string[] Lines() => output.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

        string[] ReadPostures()
        {
            // Each file holds the points line and then a name line, the same layout a save writes.
            File.WriteAllText("up.txt", Up + Environment.NewLine + "up" + Environment.NewLine);
            File.WriteAllText("down.txt", Down + Environment.NewLine + "down" + Environment.NewLine);
            ((Button)Find("readPostureButton")).PerformClick();
            return Lines();
        }

        [Fact]
        public void ConnectDrawsEachFrameReceived()
        {
            Connect();
            SendAndWaitForHead(Up + "\n", 100, 50);

            Assert.Equal(Color.Black.ToArgb(), Skeleton.GetPixel(100, 150).ToArgb());

            // A frame split over two writes, then two frames in one write: each is drawn whole.
            Send(Down.Substring(0, 10));
            // The pause lets the first ten bytes arrive as their own read, before the rest of the
            // frame is sent.
            System.Threading.Thread.Sleep(200);
            SendAndWaitForHead(Down.Substring(10) + "\n" + Up + "\n", 300, 250);
            // Down's head turning white means the Up frame from the same write was drawn after it.
            WaitFor(() => Skeleton.GetPixel(300, 250).ToArgb() == Color.White.ToArgb());
            Assert.Equal(Color.Red.ToArgb(), Skeleton.GetPixel(100, 50).ToArgb());
        }

        [Fact]
        public void SavePostureWritesThePointsLineThenTheNameLine()
        {
            // Before START there is no posture, and nothing is written.
            Find("nameTextBox").Text = "wave";
            ((Button)Find("savePostureButton")).PerformClick();
            // Without a received frame there is no posture, so no file appears.
            Assert.False(File.Exists("wave.txt"));

            Connect();
            SendAndWaitForHead(Up + "\n", 100, 50);
            ((Button)Find("savePostureButton")).PerformClick();

            Assert.Equal(new[] { Up, "wave" }, File.ReadAllLines(Path.Combine(folder, "wave.txt")));
        }

        [Fact]
        public void ReadPosturesPrintsEachPostureTheCountAndTheClasses()
        {
            // One file, before START: it is printed and classified alone.
            File.WriteAllText("up.txt", Up + Environment.NewLine + "up" + Environment.NewLine);
            ((Button)Find("readPostureButton")).PerformClick();
            Assert.Equal(new[] { Up, "1 postures", "up.txt" }, Lines());
            // Clearing the captured text makes the next Lines call return only the second read's
            // output.
            output.GetStringBuilder().Clear();

            string[] lines = ReadPostures();

            // Files come in directory order; each posture is nearest to itself.
            string first = lines[0] == Up ? "up.txt" : "down.txt";
            // The two postures are compared as a set, because file order follows the directory
            // listing.
            Assert.Equal(new[] { Up, Down }.OrderBy(s => s), lines.Take(2).OrderBy(s => s));
            Assert.Equal("2 postures", lines[2]);
            // Class lines follow the order the postures were printed in, and each posture is
            // nearest to itself.
            Assert.Equal(first, lines[3]);
            Assert.Equal(first == "up.txt" ? "down.txt" : "up.txt", lines[4]);
        }

        [Fact]
        public void VisualizeLeavesTheLastPostureOnThePictureBox()
        {
            string[] lines = ReadPostures();
            ((Button)Find("visualizePostureButton")).PerformClick();

            // The posture printed second is drawn last and stays on screen, while the other head's
            // spot is white.
            Point last = lines[1] == Up ? new Point(100, 50) : new Point(300, 250);
            Point first = lines[1] == Up ? new Point(300, 250) : new Point(100, 50);
            Assert.Equal(Color.Red.ToArgb(), Skeleton.GetPixel(last.X, last.Y).ToArgb());
            Assert.Equal(Color.White.ToArgb(), Skeleton.GetPixel(first.X, first.Y).ToArgb());
        }

        [Fact]
        public void BadPortTextIsLoggedAndTheWindowStaysUsable()
        {
            Find("textPort").Text = "port";
            ((Button)Find("buttonConnect")).PerformClick();
            // "port" can't be parsed as a number, and the test waits for the resulting
            // FormatException text on the console.
            WaitFor(() => output.ToString().Contains("FormatException"));

            Application.DoEvents();
            Assert.True(form.Visible);
        }
    }
}
