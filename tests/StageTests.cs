/*
 * Plays single stages without a server and checks the HUD: the score texts and bar, the countdown
 * clock, the dia and bread counters with their caps, the upgrade buttons and their audio, bonus
 * coins, the spawn waves, and the ends of the match at zero score or zero time. Time moves only in
 * quarter-second frames, so the expected values are exact.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StageTests : SceneTest
{
    [Fact]
    public void StageStartsLevelAndTheClockCounts()
    {
        MainGame game = Play(3);

        Assert.Equal("100", game.RedText.text);
        Assert.Equal("100", game.BlueText.text);
        Assert.False(game.LoadingWindow.activeSelf);
        // Equal scores of 100 each put the bar at its middle.
        Assert.Equal(0.5f, game.ProgressBar.value);
        Assert.Equal("0/10", game.m_iBreadTxt.text);
        Assert.Equal("3:0", game.m_TimerText.text);
        Run(1);
        Assert.Equal("2:59", game.m_TimerText.text);
    }

    [Fact]
    public void WavesLoadThePoolThenSpawnForBlueFasterInTheLastMinute()
    {
        Play(35);
        // The unit pool is still empty after three frames and filled by the fourth, at 1 s.
        Run(0.75f);
        Assert.Empty(SpawnByn.current.m_PrefabList);
        Run(0.25f);
        Assert.Equal(new[] { UNITTYPE.GOLEM, UNITTYPE.CKNIGHT, UNITTYPE.MKNIGHT, UNITTYPE.MPLANT }, SpawnByn.current.m_PrefabList.Keys);
        Run(4.75f);
        Assert.Empty(Units());
        Run(0.25f);
        Assert.Single(Units());

        // Every 7 s up to 118 s; at 125 s under 60 s are left, so the next comes at 131 s.
        Run(125);
        // By now 131 s have passed: spawns at 6, 13 … 118 s make 17, the one at 125 s is the 18th
        // and the one at 131 s the 19th.
        Assert.Equal(19, Units().Count);
        Vector3[] blue = SpawnByn.current.m_BlueSpawnPos.Select(point => point.position).ToArray();
        Assert.All(Units(), unit => Assert.Contains(unit.transform.position, blue));
        // Units appear only on blue spawn points, and only two distinct x positions occur among
        // them.
        Assert.Equal(2, Units().Select(unit => unit.transform.position.x).Distinct().Count());
        Assert.All(Units(), unit => Assert.Contains(unit.name, new[] { "GOLEM_2", "CKNIGHT_1", "MKNIGHT_1", "MPLANT_2" }));
    }

    [Fact]
    public void ClockShowsMinutesAndSecondsAndDiaRefillsToTheCap()
    {
        MainGame game = Play(3);

        Run(2);
        Assert.Equal("2/6", game.m_iDiaTxt.text);
        Assert.Equal(0.4f, game.m_iDiaSlider.value, 3);
        Run(53);
        // Taking 55 s off 180 leaves 125 s, shown as minutes and unpadded seconds.
        Assert.Equal("2:5", game.m_TimerText.text);
        Assert.Equal("6/6", game.m_iDiaTxt.text);
        Assert.Equal(1f, game.m_iDiaSlider.value);
    }

    static void Fill(MainGame game)
    {
        for (int i = 0; i < 30; ++i)
            game.AddOneDia();
    }

    [Fact]
    public void UpgradesSpendDiaUpToLevelFive()
    {
        MainGame game = Play(3);
        AudioSource audio = game.GetComponent<AudioSource>();

        Run(5);
        // The first raise succeeds; the second cannot be paid and only plays FailAudio, leaving
        // the level at 2.
        game.OnDiaMaxUp();
        Assert.Equal("LV.2", game.m_DiaMaxLevelText.text);
        game.OnDiaMaxUp();
        Assert.Same(game.FailAudio, audio.lastPlayed);
        Assert.Equal("LV.2", game.m_DiaMaxLevelText.text);
        Run(0.25f);
        // The cap is now 9, and the spend left nothing.
        Assert.Equal("0/9", game.m_iDiaTxt.text);

        game.SetDiaMax(9);
        // Thirty single additions are more than any cap reached in these tests, so Fill tops the
        // dia up to its cap.
        Fill(game);
        game.OnAttackUp();
        game.OnDefenseUp();
        Assert.Equal("LV.2", game.m_AtkLevelTxt.text);
        Assert.Equal("LV.2", game.m_DefLevelTxt.text);

        Fill(game);
        game.OnBreadMaxUp();
        // Raising the bread cap moves it from 10 to 15.
        Assert.Equal("0/15", game.m_iBreadTxt.text);
        Assert.Equal("LV.2", game.m_iBreadLevelTxt.text);

        // 6 left, refilling at 1.2 x 1.1 a second: 11.28 after 4 s.
        Fill(game);
        game.OnDiaSpeedUp();
        Assert.Equal("LV.2", game.m_DiaSpeedLevelText.text);
        Run(4);
        Assert.Equal("11/18", game.m_iDiaTxt.text);

        // At level 5 the upgrade fails with FailAudio, and the full 18 dia stay unspent.
        game.m_byAttackLevel = 5;
        Fill(game);
        game.OnAttackUp();
        Assert.Same(game.FailAudio, audio.lastPlayed);
        Assert.True(game.DiaCheck(18));
    }

    [Fact]
    public void SupplyIsCheckedAgainstTheCap()
    {
        MainGame game = Play(3);

        Assert.True(game.BreadCheck(10));
        Assert.False(game.BreadCheck(11));
        game.SetBread(8);
        Assert.Equal("8/10", game.m_iBreadTxt.text);
        Assert.Equal(0.8f, game.m_iBreadSlider.value, 3);
        // With 8 in use, 3 more would go past the cap of 10.
        Assert.False(game.BreadCheck(3));
        // The argument is not the new cap: 5 here gives a cap of 15 and level 2.
        game.SetBreadMax(5);
        Assert.Equal("8/15", game.m_iBreadTxt.text);
        Assert.Equal("LV.2", game.m_iBreadLevelTxt.text);
        Assert.True(game.BreadCheck(7));
    }

    [Fact]
    public void DiaIsCheckedSpentAndAddedUpToTheCap()
    {
        MainGame game = Play(3);
        AudioSource audio = game.GetComponent<AudioSource>();

        Assert.False(game.DiaCheck(1));
        game.AddOneDia();
        Assert.True(game.DiaCheck(1));
        Fill(game);
        Assert.True(game.DiaCheck(6));
        Assert.False(game.DiaCheck(7));
        // A failed spend keeps the dia and plays FailAudio; a paid one plays CreateAudio and
        // empties it.
        Assert.False(game.DiaSpend(7));
        Assert.Same(game.FailAudio, audio.lastPlayed);
        Assert.True(game.DiaSpend(6));
        Assert.Same(game.CreateAudio, audio.lastPlayed);
        Assert.False(game.DiaCheck(1));
    }

    [Fact]
    public void BonusCoinsCountThreeTimes()
    {
        MainGame game = Play(3);

        game.AddBonusCoin(2);
        game.AddBonusCoin(1);
        // Each coin is worth three: (2 + 1) × 3 = 9.
        Assert.Equal(9, game.GetBonusCoin());
        Assert.Equal("9", game.m_iBonuseCoinTxt.text);
    }

    [Fact]
    public void ScoringCountsDownShakesAndEndsAtZero()
    {
        MainGame game = Play(3);

        game.AddScore(TEAM.RED, 10, new Vector3(1, 3, 2));
        Assert.Equal("90", game.RedText.text);
        Assert.Equal(0.45f, game.ProgressBar.value, 3);
        // The score effect keeps x and z of the hit point but sits at height 0.4.
        Assert.Equal(new Vector3(1, 0.4f, 2), Engine.sceneObjects.Single(obj => obj.name == "ScoreEffect(Clone)").transform.position);

        // A second hit in the middle of the first shake: both settle where they began.
        Run(0.25f);
        game.AddScore(TEAM.RED, 10, new Vector3(1, 3, 2));
        Run(1);
        // Camera and text return to their resting values once both shakes finish.
        Assert.Equal(5.12f, game.ShakeCam.transform.position.y);
        Assert.Equal(Vector3.one, game.RedText.transform.localScale);

        game.AddScore(TEAM.BLUE, 100, new Vector3());
        Assert.Equal("WIN", Result(game).m_ResultText.text);
        Assert.Equal("80", Result(game).m_ScoreText.text);
        Assert.Equal(1f, game.ProgressBar.value);
    }

    [Fact]
    public void TimeoutWinsOnlyWithTheHigherScoreAndStopsTheWaves()
    {
        MainGame game = Play(3);

        game.AddScore(TEAM.BLUE, 10, new Vector3());
        // Blue leads by 10 when the 180 s run out, which is enough to win.
        Run(180);
        Assert.Equal("WIN", Result(game).m_ResultText.text);
        int iUnits = Units().Count;
        // Ten more seconds add no units, and the clock stays at zero.
        Run(10);
        Assert.Equal(iUnits, Units().Count);
        Assert.Equal("0:0", game.m_TimerText.text);
    }
}
