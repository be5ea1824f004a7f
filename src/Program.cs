using System;

namespace SelbeBex.BigData.FileSystem
{
    class Program
    {
        static void Main(string[] args)
        {
            // Prints each line's value followed by its index, for lines 0 to 999.
            for (int i = 0; i < 1000; i++)
            {
                Console.WriteLine(File.ReadLine("demo", i));
                Console.WriteLine(i);
            }
            Console.ReadKey();
        }
    }
}
