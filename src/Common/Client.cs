/*
 * Sends one request object as PObject XML to a TCP server and returns the reply it gets back, if
 * any. Each ConnectToServer call opens its own connection. It writes the request, closes its
 * sending side, and buffers everything the server sends until the server closes. Returns null when
 * there is no reply or the connection fails.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Xml.Serialization;

namespace SelbeBex.BigData.Common.Communication.Transfer
{
    public class Client
    {
        private static XmlSerializer serializer = new XmlSerializer(typeof(PObject));

        private IPAddress address;

        private int port;

        public Client(IPAddress address, int port)
        {
            this.address = address;
            this.port = port;
        }

        public object ConnectToServer(object obj)
        {
            try
            {
                using (TcpClient tcpClient = new TcpClient())
                {
                    tcpClient.Connect(address, port);
                    NetworkStream stream = tcpClient.GetStream();
                    serializer.Serialize(stream, obj);
                    tcpClient.Client.Shutdown(SocketShutdown.Send);
                    MemoryStream reply = new MemoryStream();
                    // Reading into memory first lets an empty reply return null instead of making
                    // Deserialize fail on an empty stream.
                    stream.CopyTo(reply);
                    if (reply.Length == 0)
                    {
                        return null;
                    }
                    // CopyTo leaves the position at the end, so it must be rewound before reading.
                    reply.Position = 0;
                    return serializer.Deserialize(reply);
                }
            }
            catch (IOException)
            {
                return null;
            }
            catch (SocketException)
            {
                return null;
            }
        }
    }
}
