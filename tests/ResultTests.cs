/*
 * Checks the saved stage progress. A win raises the clear index stored in StageData.xml, and
 * replaying an earlier stage leaves it alone. Stage 105 does not advance past itself. A loss on
 * time keeps the index, and the result buttons pick the scene to load.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class ResultTests : SceneTest
{
    /// <summary>
    /// Loading again re-reads the save, so the index shows what reached disk.
    /// </summary>
    static int ClearIndex()
    {
        XmlStageManager.inst().Load();
        return XmlStageManager.inst().Stages[0].iClearIndex;
    }

    [Fact]
    public void WinRecordsTheClearAndNextLevelGoesOn()
    {
        Assert.Equal(1, ClearIndex());
        MainGame game = Play(1);
        game.AddScore(TEAM.BLUE, 100, new Vector3());
        Assert.Equal("WIN", Result(game).m_ResultText.text);
        Assert.Equal("100", Result(game).m_ScoreText.text);
        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "StageData.xml")));
        Assert.Equal(2, ClearIndex());

        game.OnNextLevel();
        Assert.Equal(2, Engine.requestedScene);
        Assert.Equal(2, StartHeroMgr.iStageNum);
        Play(2).AddScore(TEAM.BLUE, 100, new Vector3());
        Assert.Equal(3, ClearIndex());
        // Stage 1 is already cleared, so winning it again keeps the index at 3.
        Play(1).AddScore(TEAM.BLUE, 100, new Vector3());
        Assert.Equal(3, ClearIndex());

        // 105 is the last stage: next level plays it again.
        game = Play(105);
        game.AddScore(TEAM.BLUE, 100, new Vector3());
        Assert.Equal(105, ClearIndex());
        game.OnNextLevel();
        Assert.Equal(105, StartHeroMgr.iStageNum);
    }

    [Fact]
    public void LossOnTimeRestartsTheStageOrGoesToTheLobby()
    {
        MainGame game = Play(1);
        Run(180);
        Assert.Equal("LOSE", Result(game).m_ResultText.text);
        Assert.Equal(1, ClearIndex());

        // After a loss, next level goes to scene 1 instead of advancing; only restart loads the
        // stage scene again, with the same stage number.
        game.OnNextLevel();
        Assert.Equal(1, Engine.requestedScene);
        game.OnRestart();
        Assert.Equal(2, Engine.requestedScene);
        Assert.Equal(1, StartHeroMgr.iStageNum);
        game.OnBack();
        Assert.Equal(1, Engine.requestedScene);
        game.OnQuit();
        Assert.True(Engine.quitRequested);
    }
}
