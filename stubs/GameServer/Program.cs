// Stand-in for the game's server, not the server: listens on 127.0.0.1 at the port given and keeps
// a match clock for each connection. The clock starts from the first time the game sends and
// counts down in real time; every TIME_UPDATE is answered with "TIME <remaining seconds>".
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

int port = int.Parse(args[0]);
TcpListener listener = new TcpListener(IPAddress.Loopback, port);
listener.Start();
Console.WriteLine("game server on 127.0.0.1:" + port);
while (true)
{
    TcpClient client = listener.AcceptTcpClient();
    new Thread(() => Serve(client)).Start();
}

static void Serve(TcpClient client)
{
    string peer = client.Client.RemoteEndPoint.ToString();
    Console.WriteLine(peer + " connected");
    using (client)
    {
        StreamReader reader = new StreamReader(client.GetStream());
        StreamWriter writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\n" };
        Stopwatch clock = null;
        double start = 0;
        try
        {
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                Console.WriteLine(peer + ": " + line);
                if (!line.StartsWith("TIME_UPDATE "))
                    continue;
                if (clock == null)
                {
                    start = double.Parse(line.Substring(12), CultureInfo.InvariantCulture);
                    clock = Stopwatch.StartNew();
                }
                writer.WriteLine("TIME " + (start - clock.Elapsed.TotalSeconds).ToString("0.###", CultureInfo.InvariantCulture));
            }
        }
        catch (IOException)
        {
            // The game closed with answers still unread.
        }
    }
    Console.WriteLine(peer + " closed");
}
