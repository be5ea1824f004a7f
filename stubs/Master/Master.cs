// Stand-in for the master server, which is outside this program: it keeps each file as a text
// file in one folder.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml.Serialization;
using SelbeBex.BigData.Common;

namespace SelbeBex.BigData.Stubs
{
    public class Master
    {
        private static XmlSerializer serializer = new XmlSerializer(typeof(PObject));

        private string folder;

        private TcpListener listener;

        private bool reads;

        private Master(string folder, int port, bool reads)
        {
            this.folder = folder;
            this.reads = reads;
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Thread thread = new Thread(new ThreadStart(Serve));
            thread.IsBackground = true;
            thread.Start();
        }

        public static void Start(string folder)
        {
            FileSystem.Config config = new FileSystem.Config();
            Directory.CreateDirectory(folder);
            new Master(folder, config.WritePort, false);
            new Master(folder, config.ReadPort, true);
        }

        private void Serve()
        {
            while (true)
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    NetworkStream stream = client.GetStream();
                    PObject pobj = (PObject)serializer.Deserialize(stream);
                    string path = Path.Combine(folder, pobj.fileName);
                    if (!reads)
                    {
                        File.AppendAllText(path, pobj.value + Environment.NewLine);
                    }
                    else if (File.Exists(path))
                    {
                        string[] lines = File.ReadAllLines(path);
                        if ((int)pobj.value < lines.Length)
                        {
                            serializer.Serialize(stream, new PObject(pobj.fileName, lines[(int)pobj.value]));
                        }
                    }
                }
            }
        }

        static void Main(string[] args)
        {
            Start(args.Length > 0 ? args[0] : Directory.GetCurrentDirectory());
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
