// Stand-in for the SuperBuscaServer installer: it only says that it ran.
class Program
{
    static void Main()
    {
        System.Console.WriteLine("Instalador do SuperBuscaServer executado.");
    }
}
