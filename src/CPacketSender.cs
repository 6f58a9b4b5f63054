using System.Collections.Generic;
using System.Globalization;
using System.Net.Sockets;
using System.Text;

/// <summary>
/// The one TCP connection to the game server. Messages are text, one a line.
/// </summary>
public static class CPacketSender
{
    static TcpClient m_Client;
    static string m_Received = "";

    public static void Connect(string ip, int port)
    {
        m_Client = new TcpClient(ip, port);
    }

    public static bool isNetManager()
    {
        return m_Client != null;
    }

    public static void TIME_UPDATE_SEND()
    {
        Send("TIME_UPDATE " + MainGame.current.GetTimer().ToString(CultureInfo.InvariantCulture));
    }

    public static void GAME_OVER_SEND()
    {
        Send("GAME_OVER");
    }

    static void Send(string line)
    {
        m_Client.Client.Send(Encoding.UTF8.GetBytes(line + "\n"));
    }

    /// <summary>
    /// Hands back the whole lines that have arrived, without waiting. A connection that the
    /// server closed is let go.
    /// </summary>
    public static List<string> RECEIVE()
    {
        List<string> lines = new List<string>();
        if (m_Client == null)
            return lines;

        Socket socket = m_Client.Client;
        if (socket.Poll(0, SelectMode.SelectRead) && socket.Available == 0)
        {
            DisConnect();
            return lines;
        }
        if (socket.Available > 0)
        {
            byte[] buffer = new byte[socket.Available];
            m_Received += Encoding.UTF8.GetString(buffer, 0, socket.Receive(buffer));
        }

        int iEnd;
        while ((iEnd = m_Received.IndexOf('\n')) >= 0)
        {
            lines.Add(m_Received.Substring(0, iEnd).TrimEnd('\r'));
            m_Received = m_Received.Substring(iEnd + 1);
        }
        return lines;
    }

    /// <summary>
    /// Does nothing without a connection, as the single-player buttons call it too.
    /// </summary>
    public static void DisConnect()
    {
        if (m_Client == null)
            return;

        m_Client.Close();
        m_Client = null;
        m_Received = "";
    }
}
