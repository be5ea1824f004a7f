/*
 * Loads the master IP address, the write port and the read port from FileSystem.config in the
 * working directory, by line position only. A missing file, fewer than three lines, or a line
 * without a colon or with unparseable text makes the constructor throw.
 */
using System;
using System.IO;
using System.Net;

namespace SelbeBex.BigData.FileSystem
{
    public class Config
    {
        private IPAddress masterIP;

        private int writePort;

        private int readPort;

        public Config()
        {
            string[] lines = System.IO.File.ReadAllLines(@"FileSystem.config");
            // Split(':')[1] keeps only the text between the first and second colon, so "a:9000"
            // gives "9000".
            MasterIP = IPAddress.Parse(lines[0].Split(':')[1]);
            WritePort = int.Parse(lines[1].Split(':')[1]);
            ReadPort = int.Parse(lines[2].Split(':')[1]);
        }

        public IPAddress MasterIP
        {
            get
            {
                return masterIP;
            }

            set
            {
                masterIP = value;
            }
        }

        public int WritePort
        {
            get
            {
                return writePort;
            }

            set
            {
                writePort = value;
            }
        }

        public int ReadPort
        {
            get
            {
                return readPort;
            }

            set
            {
                readPort = value;
            }
        }
    }
}
