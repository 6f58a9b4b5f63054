/*
 * Makes the stage's objects in an order that lets each Awake find what it needs. The spawn points
 * and SpawnByn come first, then the hidden result window. Last comes the MainGame object, which
 * gets an AudioSource, a CMainTitle holding the server address and a MainGame whose every
 * reference is filled in. Only the final SetActive(true) wakes that object's behaviours. The host
 * keeps the returned MainGame to read its texts and to send it clicks.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds MainGame's stage scene in code, as the Unity scene holds it, for StartHeroMgr.iStageNum.
/// </summary>
public static class StageScene
{
    public static MainGame Build(string serverIP, int serverPort)
    {
        // Made on an active object, so its Awake runs during AddComponent and SpawnByn.current is
        // set before MainGame wakes.
        SpawnByn spawn = new GameObject("SpawnByn").AddComponent<SpawnByn>();
        // Index 0 is the LEFT lane and 1 the RIGHT one, as OnCreateUnit indexes these arrays by
        // OBJTYPE; red stands at z -8, blue at z 8.
        spawn.m_RedSpawnPos = new[] { Point("RED LEFT", -2, -8), Point("RED RIGHT", 2, -8) };
        spawn.m_BlueSpawnPos = new[] { Point("BLUE LEFT", -2, 8), Point("BLUE RIGHT", 2, 8) };

        GameObject window = new GameObject("ComplateWindow");
        // Hidden until the match ends; the host prints the result on the first frame it finds this
        // window active.
        window.SetActive(false);
        GameComplate complate = window.AddComponent<GameComplate>();
        complate.m_ResultText = UI<Text>("ResultText");
        complate.m_ScoreText = UI<Text>("ScoreText");

        // Inactive while its fields are set, as a loading scene is: Awake comes on activation.
        GameObject obj = new GameObject("MainGame");
        obj.SetActive(false);
        obj.AddComponent<AudioSource>();
        CMainTitle title = obj.AddComponent<CMainTitle>();
        // Kept from running Start, which connects to the server, until something enables it.
        title.enabled = false;
        title.m_ServerIP = serverIP;
        title.m_ServerPort = serverPort;

        MainGame game = obj.AddComponent<MainGame>();
        game.LoadingWindow = new GameObject("LoadingWindow");
        game.FailAudio = new AudioClip { name = "Fail" };
        game.CreateAudio = new AudioClip { name = "Create" };
        game.m_TimerText = UI<Text>("TimerText");
        game.m_AtkLevelTxt = UI<Text>("AtkLevelTxt", "LV.1");
        game.m_DefLevelTxt = UI<Text>("DefLevelTxt", "LV.1");
        game.m_iBreadTxt = UI<Text>("BreadTxt");
        game.m_iBreadSlider = UI<Slider>("BreadSlider");
        game.m_iBreadLevelTxt = UI<Text>("BreadLevelTxt", "LV.1");
        game.m_iDiaTxt = UI<Text>("DiaTxt", "0/6");
        game.m_iDiaSlider = UI<Slider>("DiaSlider");
        game.m_DiaMaxLevelText = UI<Text>("DiaMaxLevelText", "LV.1");
        game.m_DiaSpeedLevelText = UI<Text>("DiaSpeedLevelText", "LV.1");
        game.m_iBonuseCoinTxt = UI<Text>("BonusCoinTxt", "0");
        game.RedText = UI<Text>("RedText");
        game.BlueText = UI<Text>("BlueText");
        game.ProgressBar = UI<Slider>("ProgressBar");
        game.ShakeCam = new GameObject("ShakeCam");
        game.ShakeCam.transform.position = new Vector3(0, 5.12f, -10);
        game.ScoreEffectPrefab = Resources.Load<GameObject>("ScoreEffect");
        game.ComplateWindow = window;
        game.sceneLoader = new GameObject("SceneLoader").AddComponent<SceneLoader>();
        obj.SetActive(true);
        return game;
    }

    static Transform Point(string name, float x, float z)
    {
        Transform point = new GameObject(name).transform;
        point.position = new Vector3(x, 0, z);
        return point;
    }

    /// <summary>
    /// Each part gets a game object of its own; only a Text takes the starting text, so a Slider
    /// keeps its value 0.
    /// </summary>
    static T UI<T>(string name, string text = "") where T : Component, new()
    {
        T part = new GameObject(name).AddComponent<T>();
        if (part is Text label)
            label.text = text;
        return part;
    }
}
