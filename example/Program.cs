// The game's start here: `dotnet run --project example [SCENE]` opens SCENE (GameLoader if none is
// given), then plays one command a line from standard input until its end.
using System;

public static class Program
{
    public static int Main(string[] args)
    {
        Host host = new Host();
        try
        {
            host.Load(args.Length > 0 ? args[0] : "GameLoader");
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                host.Run(line);
            }
            return 0;
        }
        catch (Exception e)
        {
            Console.WriteLine(e.Message);
            return 1;
        }
    }
}
