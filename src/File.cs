/*
 * Gives static access to a remote file store through Client. Appends are queued and sent to the
 * master's write port on background threads, while reads block on a request to its read port. Both
 * use one Config, loaded from disk when the class is first used.
 */
using SelbeBex.BigData.Common;
using SelbeBex.BigData.Common.Communication.Transfer;

namespace SelbeBex.BigData.FileSystem
{
    public class File
    {
        public static void AppendText(string fileName, object obj)
        {
            // Each append runs on its own thread, so the caller gets no result or error; the
            // appends are sent in the order of the calls.
            PObject pobj = new PObject(fileName, obj);
            lock (pending)
            {
                pending.Enqueue(pobj);
            }
            System.Threading.Thread thread = new System.Threading.Thread(appendText);
            thread.Start();
        }

        private static void appendText()
        {
            lock (pending)
            {
                // Each thread dequeues the oldest pending append, not necessarily its own, and
                // holds the lock while sending, so only one append is in flight at a time.
                PObject pobj = pending.Dequeue();
                Client client = new Client(Config.MasterIP, Config.WritePort);
                client.ConnectToServer(pobj);
            }
        }

        public static object ReadLine(string fileName, int lineNum)
        {
            if (lineNum < 0)
            {
                return null;
            }
            else
            {
                PObject pobj = new PObject(fileName, lineNum);
                Client client = new Client(Config.MasterIP, Config.ReadPort);
                object result = client.ConnectToServer(pobj);
                // A null reply becomes a boxed -1, and any other reply must be a PObject or the
                // cast throws.
                return result != null ? ((PObject)result).value : -1;
            }
        }

        private static Config Config = new Config();

        private static System.Collections.Generic.Queue<PObject> pending = new System.Collections.Generic.Queue<PObject>();
    }
}
