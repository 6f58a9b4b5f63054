/*
 * Plays a networked match with a loopback TcpListener acting as the server, reading the lines the
 * game writes and writing time lines back. It checks the refused-port case, the remaining-time
 * reports, the effect of server times on Time.timeScale, and what a lost match and leaving send.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

public class NetworkTests : SceneTest
{
    /// <summary>
    /// Port 0 lets the OS pick an unused port, read back from LocalEndpoint; the listener holds it
    /// until the caller stops it.
    /// </summary>
    static int FreePort(out TcpListener listener)
    {
        listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        return ((IPEndPoint)listener.LocalEndpoint).Port;
    }

    // Frames go on until the server's answer has come through.
    static void RunUntil(System.Func<bool> done)
    {
        // The 200-pass cap limits the wait to about 2 s of sleep, so a missing reply fails the
        // next assert instead of hanging.
        for (int i = 0; i < 200 && !done(); ++i)
        {
            Thread.Sleep(10);
            Engine.RunFrame(0.25f);
        }
    }

    [Fact]
    public void NetworkMatchSyncsTheClockAndReportsGameOver()
    {
        int iClosed = FreePort(out TcpListener closed);
        // Stopping the listener at once leaves a port that refuses the game's connection.
        closed.Stop();
        MainGame game = Play(0, iClosed);
        Run(1);
        Assert.True(game.LoadingWindow.activeSelf);
        Assert.Equal("", game.m_TimerText.text);

        game = Play(0, FreePort(out TcpListener listener));
        Assert.True(game.LoadingWindow.activeSelf);
        Run(0.25f);
        Assert.False(game.LoadingWindow.activeSelf);
        using TcpClient server = listener.AcceptTcpClient();
        listener.Stop();
        // With the timeout set, ReadLine throws if the game stops writing, rather than blocking
        // the test forever.
        server.ReceiveTimeout = 5000;
        StreamReader reader = new StreamReader(server.GetStream());
        StreamWriter writer = new StreamWriter(server.GetStream()) { AutoFlush = true };
        Assert.Equal("TIME_UPDATE 180", reader.ReadLine());
        Run(5);
        Assert.Equal("TIME_UPDATE 175", reader.ReadLine());
        game.gameObject.SendMessage("OnApplicationFocus", true);
        Assert.Equal("TIME_UPDATE 174.75", reader.ReadLine());
        Assert.Empty(SpawnByn.current.m_PrefabList);

        writer.WriteLine("TIME 170");
        RunUntil(() => Time.timeScale == 5);
        Assert.Equal(5, Time.timeScale);
        writer.WriteLine("TIME 200");
        RunUntil(() => Time.timeScale < 1);
        Assert.True(Time.timeScale < 1);

        game.AddScore(TEAM.RED, 100, new Vector3());
        Assert.Equal("GAME_OVER", reader.ReadLine());
        Assert.Equal("LOSE", Result(game).m_ResultText.text);
        game.OnBack();
        Assert.False(CPacketSender.isNetManager());
        // A null line means the game closed its end of the connection.
        Assert.Null(reader.ReadLine());
        Assert.Equal(1, Engine.requestedScene);
    }
}
