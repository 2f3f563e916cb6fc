// The host example: loads the mod as the mod loader does and runs frames from commands typed on
// standard input (see HostSession.cs for the commands).
using System;

namespace Host;

public static class Program
{
    public static void Main()
    {
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        HostSession.LoadPlugin();
        string line;
        while ((line = Console.ReadLine()) != null)
            HostSession.Execute(line);
    }
}
