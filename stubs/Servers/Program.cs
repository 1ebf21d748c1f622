// Starts the server stand-ins: the game servers on 127.0.0.1:9590 and :9591 and the web stand-in on
// 127.0.0.1:8090. A line "activities" on standard input pushes the open activities to every client.
using System;
using System.Threading;

static class Program
{
    static void Main()
    {
        GameServer[] servers = { new GameServer(9590), new GameServer(9591) };
        foreach (GameServer server in servers) server.Start();
        new WebServer(8090).Start();
        Console.WriteLine("game servers on 127.0.0.1:9590 and :9591, web on 127.0.0.1:8090; type 'activities' to push the open activities");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim() == "activities")
                foreach (GameServer server in servers) server.PushActivities();
        }
        Thread.Sleep(Timeout.Infinite);
    }
}
