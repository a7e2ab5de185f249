// The start: `dotnet run --project example`, then one command a line (see Host.Usage).
using System;

public static class Program
{
    public static void Main()
    {
        Host.Boot();
        Console.WriteLine(Host.Usage);
        Console.Write(Host.Screen());
        string line;
        // Reads until end of input or quit, so a piped command file runs to its end.
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            try
            {
                if (!Host.Run(line))
                {
                    break;
                }
            }
            catch (Exception e)
            {
                // A failed command prints its message, the loop goes on, and the screen is still
                // printed.
                Console.WriteLine("error: " + e.Message);
            }
            Console.Write(Host.Screen());
        }
        Console.WriteLine("bye");
    }
}
