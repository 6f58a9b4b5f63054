using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the scene that the example builds, with the save file in a folder of the test's own.
/// </summary>
public abstract class SceneTest : IDisposable
{
    readonly string m_DataPath = Path.Combine(Path.GetTempPath(), "maingame-test-" + Guid.NewGuid());

    protected SceneTest()
    {
        Application.persistentDataPath = m_DataPath;
        XmlStageManager.inst().Load();
    }

    public void Dispose()
    {
        CPacketSender.DisConnect();
        Engine.quitRequested = false;
        Directory.Delete(m_DataPath, true);
    }

    protected static MainGame Play(int stage, int port = 0)
    {
        SceneManager.LoadScene(2);
        Engine.requestedScene = -1;
        Time.timeScale = 1;
        StartHeroMgr.iStageNum = stage;
        return StageScene.Build("127.0.0.1", port);
    }

    // Frames of a quarter second, which add up exactly.
    protected static void Run(float seconds)
    {
        for (int i = 0; i < seconds * 4; ++i)
            Engine.RunFrame(0.25f);
    }

    protected static List<GameObject> Units()
    {
        return Engine.sceneObjects.Where(obj => Enum.TryParse(obj.name.Split('_')[0], out UNITTYPE _)).ToList();
    }

    protected static GameComplate Result(MainGame game)
    {
        Assert.True(game.ComplateWindow.activeSelf);
        return game.ComplateWindow.GetComponent<GameComplate>();
    }
}
