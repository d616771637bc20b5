// Stand-in for the skeleton server, the host program of a Kinect sensor: no sensor exists here.
// It listens on 127.0.0.1 and sends each client, in turn, the frames of a file (each non-empty
// line one frame, "X,Y,Z,screenX,screenY,JointType;" per joint, sent as one line ending in a
// line break), one a second, going round the file until the client leaves.
// Usage: dotnet run --project stubs/KinectServer -- <frames file> [port, default 12345]
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

byte[][] frames = File.ReadAllLines(args[0]).Select(line => line.Trim()).Where(line => line != "")
    .Select(line => Encoding.ASCII.GetBytes(line + "\n")).ToArray();
int port = args.Length > 1 ? int.Parse(args[1]) : 12345;
TcpListener listener = new TcpListener(IPAddress.Loopback, port);
listener.Start();
Console.WriteLine("Sending {0} frames on 127.0.0.1:{1}", frames.Length, port);

while (true)
{
    using (TcpClient client = listener.AcceptTcpClient())
    {
        Console.WriteLine("Client connected");
        NetworkStream stream = client.GetStream();
        try
        {
            for (int i = 0; ; i = (i + 1) % frames.Length)
            {
                stream.Write(frames[i], 0, frames[i].Length);
                Thread.Sleep(1000);
            }
        }
        catch (IOException)
        {
            Console.WriteLine("Client left");
        }
    }
}
