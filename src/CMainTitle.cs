using UnityEngine;
using System.Globalization;

/// <summary>
/// Starts the network match of stage 0. MainGame.Awake enables it; it connects to the server set
/// in the scene and then starts the match, and hands the server's time to MainGame.
/// </summary>
public class CMainTitle : MonoBehaviour
{
    public string m_ServerIP;
    public int m_ServerPort;

    void Start()
    {
        try
        {
            CPacketSender.Connect(m_ServerIP, m_ServerPort);
        }
        catch (System.Exception e)
        {
            // The loading window stays up.
            Debug.LogError("Game server " + m_ServerIP + ":" + m_ServerPort + " can't be reached: " + e.Message);
            return;
        }

        MainGame.current.LoadingWindow.SetActive(false);
        MainGame.current.GameStart();
        MainGame.current.StartNetTimer();
    }

    void Update()
    {
        foreach (string line in CPacketSender.RECEIVE())
        {
            if (line.StartsWith("TIME "))
                MainGame.current.SetTimer(float.Parse(line.Substring(5), CultureInfo.InvariantCulture));
        }
    }
}
