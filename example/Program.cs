// The example host: builds MainGame's stage scene for the stage given (0 is the network match,
// then the game server's address and port), runs it at 60 frames a second and takes each line
// typed as a click on MainGame's handler of that name.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

// Only these handler names are passed on to MainGame; any other typed line is answered with this
// list and dropped.
string[] buttons = { "OnAttackUp", "OnDefenseUp", "OnBreadMaxUp", "OnDiaMaxUp", "OnDiaSpeedUp", "OnBack", "OnRestart", "OnNextLevel", "OnQuit" };
// The stage, server address and server port are each optional; a stage or port that is not a
// number makes int.Parse throw before anything is built.
StartHeroMgr.iStageNum = args.Length > 0 ? int.Parse(args[0]) : 1;
string serverIP = args.Length > 1 ? args[1] : "127.0.0.1";
int serverPort = args.Length > 2 ? int.Parse(args[2]) : 7777;

// Lines typed on the console arrive on a background thread, so they wait in this queue until the
// frame loop takes them; as a background thread it lets the process end while it still waits on
// ReadLine.
ConcurrentQueue<string> clicks = new ConcurrentQueue<string>();
new Thread(() =>
{
    string line;
    while ((line = Console.ReadLine()) != null)
        clicks.Enqueue(line.Trim());
}) { IsBackground = true }.Start();

// State of the scene in play; Build sets it again each time the stage scene is made.
MainGame game = null;
string clicked = null;
int known = 0, nextSecond = 0;
float gameTime = 0;
bool resultShown = false;
Build();

Stopwatch clock = Stopwatch.StartNew();
for (long frame = 1; ; ++frame)
{
    Engine.RunFrame(1 / 60f);
    gameTime += Time.deltaTime;
    // Status raises nextSecond by one, so with timeScale 1 and 1/60 s frames a status line comes
    // about every 60 frames; at timeScale 0 the game clock stops and so do these lines.
    if (gameTime >= nextSecond)
        Status();
    ReportSpawns();
    // A click shows once the next frame has updated the texts.
    if (clicked != null)
        Console.WriteLine($"{clicked}: dia {game.m_iDiaTxt.text}, supply {game.m_iBreadTxt.text}, attack {game.m_AtkLevelTxt.text}, defense {game.m_DefLevelTxt.text}, supply cap {game.m_iBreadLevelTxt.text}, dia cap {game.m_DiaMaxLevelText.text}, dia speed {game.m_DiaSpeedLevelText.text}, sound {game.GetComponent<AudioSource>().lastPlayed?.name}");
    clicked = null;
    // The flag keeps the result to one print per build.
    if (game.ComplateWindow.activeSelf && !resultShown)
    {
        resultShown = true;
        GameComplate result = game.ComplateWindow.GetComponent<GameComplate>();
        Console.WriteLine($"result: {result.m_ResultText.text}, score {result.m_ScoreText.text} (OnBack, OnRestart, OnNextLevel, OnQuit)");
    }
    // Every line queued since the last frame is handled now; if several are clicks, only the last
    // is reported on the next frame.
    while (clicks.TryDequeue(out string click))
    {
        if (Array.IndexOf(buttons, click) < 0)
        {
            Console.WriteLine("no button " + click + ": " + string.Join(", ", buttons));
            continue;
        }
        // Calls the method of that name on each component of the MainGame object.
        game.gameObject.SendMessage(click);
        clicked = click;
    }
    if (Engine.quitRequested)
    {
        Console.WriteLine("Application.Quit: the example ends");
        break;
    }
    // Build index 2, the stage scene, is answered by building it again in place; any other
    // requested index ends the run, and -1 means no load was asked.
    if (Engine.requestedScene == 2)
        Build();
    else if (Engine.requestedScene >= 0)
    {
        Console.WriteLine($"scene {Engine.requestedScene} (the lobby) loaded: the example ends");
        break;
    }
    // Frame n is due n*1000/60 ms after the start, so frame 60 ends at 1000 ms; a late frame gets
    // no sleep, so the loop runs flat out until it is back on time.
    long wait = frame * 1000 / 60 - clock.ElapsedMilliseconds;
    if (wait > 0)
        Thread.Sleep((int)wait);
}

void Build()
{
    // Cleared first, so the loop does not answer the same load request again on the next frame.
    Engine.requestedScene = -1;
    Console.WriteLine("stage scene, stage " + StartHeroMgr.iStageNum);
    game = StageScene.Build(serverIP, serverPort);
    // Objects made while building count as known, so ReportSpawns looks only at objects made
    // later.
    known = Engine.sceneObjects.Count;
    gameTime = 0;
    nextSecond = 0;
    resultShown = false;
    clicked = null;
    // Prints the state at once and moves the next status to game second 1.
    Status();
}

// Once a game second while the match is on.
void Status()
{
    ++nextSecond;
    if (game.LoadingWindow.activeSelf)
        Console.WriteLine("loading window up");
    else if (!game.ComplateWindow.activeSelf)
        Console.WriteLine($"clock {game.m_TimerText.text}  dia {game.m_iDiaTxt.text}  supply {game.m_iBreadTxt.text}  RED {game.RedText.text} BLUE {game.BlueText.text}");
}

// A new scene object counts as a spawn when its position equals, field by field, that of a red or
// blue spawn point, as it does for units SpawnByn.OnCreateUnit places at a point; each object is
// checked once, as known moves past it.
void ReportSpawns()
{
    for (; known < Engine.sceneObjects.Count; ++known)
    {
        GameObject obj = Engine.sceneObjects[known];
        foreach (Transform[] points in new[] { SpawnByn.current.m_RedSpawnPos, SpawnByn.current.m_BlueSpawnPos })
        {
            foreach (Transform point in points)
            {
                if (point.position.Equals(obj.transform.position))
                    Console.WriteLine($"clock {game.m_TimerText.text}: {obj.name} spawns at {point.gameObject.name}");
            }
        }
    }
}
