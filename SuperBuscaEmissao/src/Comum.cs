using System;

namespace Scripts
{
    public class Comum
    {
        /// <summary>
        /// Writes one line to the console.
        /// </summary>
        public static void log(string texto)
        {
            Console.WriteLine(texto);
        }
    }
}
