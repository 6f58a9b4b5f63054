/*
 * Runs one match. It picks a stage's enemy roster, spawns blue units on a timer, counts down a
 * three-minute clock kept in step with a server time, and tracks two team scores, bread and
 * diamond resources, and upgrade levels. Awake reads the stage number; for a nonzero stage it
 * calls GameStart, which fills the roster through InsertType and starts TimerLoop, and then
 * SingleGameStart, which launches StageRandUnit to read that roster. Update advances the clock,
 * scales Time.timeScale toward the server time, accrues diamonds and checks for time-out. AddScore
 * ends the match early when a score reaches zero. Either ending opens ComplateWindow, whose active
 * state Update, AddScore and EndTimeCheck test before doing more work.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Scene controller reached through the static current reference. Its public methods are the entry
/// points for spending bread and diamonds, buying upgrades, reporting scores, reading or setting
/// the clock, and leaving the scene.
/// </summary>
public class MainGame : MonoBehaviour
{
    /// <summary>
    /// Holds the first instance that runs Awake. A later instance only logs an error and leaves
    /// this pointing at the first one.
    /// </summary>
    public static MainGame current;
    public GameObject LoadingWindow;
    /// <summary>
    /// Fetched in Awake and shared by every feedback sound. Each sound swaps the clip and calls
    /// Play, so a new sound cuts off the one already playing.
    /// </summary>
    AudioSource m_Audio;
    public AudioClip FailAudio;
    public AudioClip CreateAudio;

    [HideInInspector]
    public TEAM m_Team = TEAM.RED;
    /// <summary>
    /// Copied from StartHeroMgr.iStageNum in Awake. 0 takes the title path; 1 to 105 have rosters
    /// in InsertType, and any other value leaves the roster empty.
    /// </summary>
    int m_iStage;

    /// <summary>
    /// One roster entry: a unit type and its star number. Create writes both fields and returns
    /// this, which for a struct is a copy, so one scratch value can be reused for every Add without
    /// the stored entries sharing state.
    /// </summary>
    struct UNITCREATEINFO
    {
        public UNITCREATEINFO Create(UNITTYPE _eUnit, byte _byStar) { eUnit = _eUnit; byStar = _byStar; return this; }
        public UNITTYPE eUnit; // 유닛 종류
        public byte byStar; // 유닛 스타 번호
    }

    /// <summary>
    /// Filled by InsertType and read by index in StageRandUnit, which picks entries with equal
    /// odds, so a type listed twice is twice as likely. Stage 2 lists BOXMAN and FROGMAN twice
    /// each, which keeps the two at even odds.
    /// </summary>
    List<UNITCREATEINFO> m_ObTypeList = new List<UNITCREATEINFO>();

    /// <summary>
    /// Base seconds between enemy spawns. InsertType resets it to 7 and some stages lower it to 6,
    /// 5, 4 or 3. StageRandUnit reads it once when it starts and never lets the interval begin
    /// below 3.
    /// </summary>
    float m_SpawnLoopTime = 0;

    public Text m_TimerText;
    /// <summary>
    /// Starts at 180 seconds, shown as 3:0 by TimerLoop. Update lowers it by scaled deltaTime, so
    /// it runs faster or slower than real time depending on the scale chosen there.
    /// </summary>
    private float m_fTimer = 180.0f; // 게임타이머
    /// <summary>
    /// Reference clock replaced through SetTimer and lowered in Update by deltaTime divided by the
    /// time scale. The ratio m_fTimer / m_fServerTime decides that scale.
    /// </summary>
    private float m_fServerTime = 180.0f;// 서버타이머
    
    public Text m_AtkLevelTxt;
    public Text m_DefLevelTxt;
    /// <summary>
    /// Raised by OnAttackUp for 8 diamonds a step and capped at 5.
    /// </summary>
    public byte m_byAttackLevel = 1;// 레벨업에 따른 HP,공격력 % 변화
    /// <summary>
    /// Raised by OnDefenseUp for 8 diamonds a step and capped at 5.
    /// </summary>
    public byte m_byDefenseLevel = 1;// 방어력 퍼센트 변화

    /// <summary>
    /// Bread currently in use, changed only through SetBread. BreadCheck compares it plus a request
    /// against m_iBreadMax.
    /// </summary>
    private int m_iBread;
    public Text m_iBreadTxt;
    public Slider m_iBreadSlider;
    /// <summary>
    /// Starts at 10 and gains 5 with each OnBreadMaxUp. Four upgrades take the level from 1 to 5
    /// and the cap to 30.
    /// </summary>
    private int m_iBreadMax = 10;
    public Text m_iBreadLevelTxt;
    /// <summary>
    /// Capped at 5 by OnBreadMaxUp, which checks it before spending. SetBreadMax raises it with no
    /// limit of its own.
    /// </summary>
    private int m_iBreadLevel = 1;

    /// <summary>
    /// Kept as a float so it can fill by a fraction each frame. The counter text truncates it with
    /// an int cast.
    /// </summary>
    private float m_fDia;
    public Text m_iDiaTxt;
    public Slider m_iDiaSlider;
    /// <summary>
    /// Starts at 6 and gains 3 per OnDiaMaxUp. Four upgrades give 18. At 6 the 8-, 9- and
    /// 12-diamond purchases cannot be afforded until the cap is raised.
    /// </summary>
    private float m_fDiaMax = 6;
    public Text m_DiaMaxLevelText;

    /// <summary>
    /// Diamonds gained per scaled second. OnDiaSpeedUp multiplies it by 1.1 up to four times: 1.2 ×
    /// 1.1^4 ≈ 1.757.
    /// </summary>
    private float m_fDiaSpeed = 1.2f;
    public Text m_DiaSpeedLevelText;
    private int m_iDiaLevel = 1;
    private int m_iDiaSpeedLevel = 1;

    /// <summary>
    /// Accumulates unscaled seconds between TIME_UPDATE_SEND calls in Update and is reset to 0
    /// after each send.
    /// </summary>
    private float m_fTimeUpdateTimer;
    /// <summary>
    /// Set at the end of GameStart. Until then Update skips the clock, time scaling and diamond
    /// gain.
    /// </summary>
    private bool m_bStartGame = false;
    /// <summary>
    /// Grows by three times each amount passed to AddBonusCoin and is read back through
    /// GetBonusCoin.
    /// </summary>
    private int m_iBonuseCoin = 0;
    public Text m_iBonuseCoinTxt;

    /// <summary>
    /// Both scores start at 100 and only go down, through AddScore. ProBarUpdate and the end checks
    /// read them.
    /// </summary>
    private int iRed = 100;
    private int iBlue = 100;
    public Text RedText;
    public Text BlueText;
    public Slider ProgressBar;
    public GameObject ShakeCam;
    public GameObject ScoreEffectPrefab;

    public GameObject ComplateWindow;
    public SceneLoader sceneLoader;

    void Awake()
    {
        // The first instance claims the static slot; later ones leave it untouched.
        if (current == null)
        {
            current = this;
        }
        else
        {
            Debug.LogError("MainGame NonSingle");
        }

        // Shows the starting scores before any AddScore call updates them.
        RedText.text = iRed.ToString();
        BlueText.text = iBlue.ToString();

        m_Audio = GetComponent<AudioSource>();

        // Read here, before GameStart, because InsertType chooses the roster from this value.
        m_iStage = StartHeroMgr.iStageNum;

        // Stage 0 takes the title path and does not start a match here.
        if (m_iStage != 0)
        {
            // GameStart must run before SingleGameStart: it fills m_ObTypeList and sets
            // m_SpawnLoopTime, both of which StageRandUnit reads when it begins.
            GameStart();
            SingleGameStart();
            // The loading window is hidden only after both start calls have run.
            LoadingWindow.SetActive(false);
        }
        else 
        {
            // For stage 0 the CMainTitle component on this object is enabled instead.
            GetComponent<CMainTitle>().enabled = true;
        }
    }

    // Single Game Start
    public void SingleGameStart()
    {
        // Started by its string name, which lets EndTimeCheck and AddScore stop it with
        // StopCoroutine("StageRandUnit"). That form of StopCoroutine only stops coroutines started
        // by name.
        StartCoroutine("StageRandUnit");
    }

    void InsertType()
    {
        // Clearing first means a repeated GameStart rebuilds the roster instead of appending to
        // the old one.
        m_ObTypeList.Clear();
        // Reused for every Add below. Each Create call returns a copy, so changing the scratch
        // value does not alter entries already stored.
        UNITCREATEINFO TMPObInfo = new UNITCREATEINFO();

        // Default interval for stages whose case does not set its own.
        m_SpawnLoopTime = 7;

        // The stage number chooses unit types, star numbers and sometimes a shorter interval.
        // Stages outside 1 to 105 fall to default with an empty roster and the 7-second interval.
        switch (m_iStage)
        {
            case 1:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.BOXMAN, 0));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.FROGMAN, 0));
                break;
            case 2:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.BOXMAN, 0));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.BOXMAN, 0));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.FROGMAN, 0));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.FROGMAN, 0));
                break;
            case 3:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.FROGMAN, 0));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.BOXMAN, 0));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.ARCHER, 0));
                break;
            case 4:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.FROGMAN, 0));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.BOXMAN, 0));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.ARCHER, 0));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.AXE, 0));
                break;
            case 5:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.VAM, 0));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.BEAR, 0));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.ARCHER, 0));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.AXE, 0));
                break;
            case 6:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.VAM, 0));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.AXE, 0));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.ARCHER, 0));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.ELF, 0));
                break;
            case 7:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.FRANKY, 0));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.CKNIGHT, 0));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.KING, 0));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.ELF, 0));
                break;
            case 8:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.FRANKY, 0));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.VAM, 0));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.NURSE, 0));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.KING, 0));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.ELF, 0));
                break;
            case 9:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.FRANKY, 0));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.NURSE, 0));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.KING, 0));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.ELF, 0));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.MARCHER, 0));
                break;
            case 10:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.FRANKY, 0));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.NURSE, 0));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.KING, 0));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.ELF, 0));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.MARCHER, 0));
                // From here several later stages shorten the interval to 6. Stages 90 to 97 use 5,
                // 98 to 104 use 4, and stage 105 uses 3.
                m_SpawnLoopTime = 6;
                break;
            case 11:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.BOXMAN, 0));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.BKNIGHT, 0));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.ELF, 0));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.MARCHER, 0));
                m_SpawnLoopTime = 6;
                break;
            case 12:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.FRANKY, 0));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.GOLEM, 0));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.DEVIL, 0));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.MARCHER, 0));
                m_SpawnLoopTime = 6;
                break;
            case 13:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.ROMAN, 0));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.KNIGHT, 0));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.DEVIL, 0));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.MARCHER, 0));
                m_SpawnLoopTime = 6;
                break;
            case 14:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.ROMAN, 0));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.AXE, 0));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.THIEF, 0));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.MARCHER, 0));
                m_SpawnLoopTime = 6;
                break;
            case 15:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.FROGMAN, 0));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.AXE, 0));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.THIEF, 0));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.MARCHER, 0));
                m_SpawnLoopTime = 6;
                break;
            case 16:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.GOST, 0));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.KING, 1));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.MUMMY, 0));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.AXE, 0));
                break;
            case 17:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.GOST, 1));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.KING, 1));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.MUMMY, 0));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.AXE, 0));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.WIZARD, 0));
                break;
            case 18:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.GOST, 0));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.BOXMAN, 1));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.MUMMY, 1));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.ELF, 0));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.PIRATE, 0));
                break;
            case 19:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.BKNIGHT, 1));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.NURSE, 1));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.ORC, 0));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.PIRATE, 0));
                break;
            case 20:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.BOXMAN, 1));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.MUMMY, 1));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.FRANKY, 1));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.SURGEON, 0));
                break;
            case 21:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.BKNIGHT, 1));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.MUMMY, 1));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.ROMAN, 1));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.SANTA, 0));
                break;
            case 22:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.BKNIGHT, 1));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.PUMPKIN, 1));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.ORC, 1));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.SANTA, 0));
                break;
            case 23:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.WARRIOR, 1));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.VAM, 1));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.SNOWMAN, 1));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.SANTA, 0));
                break;
            case 24:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.MKNIGHT, 1));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.SNOWWOMAN, 1));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.SNOWMAN, 1));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.SANTA, 0));
                break;
            case 25:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.DEVIL, 1));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.SNOWWOMAN, 1));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.SNOWMAN, 1));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.SANTA, 0));
                break;
            case 26:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.KNIGHT, 1));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.GOLEM, 1));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.GOST, 1));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.MPLANT, 1));
                m_SpawnLoopTime = 6; break;
            case 27:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.FROGMAN, 1));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.AXE, 1));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.BEAR, 1));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.CKNIGHT, 1));
                m_SpawnLoopTime = 6;
                break;
            case 28:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.FROGMAN, 1));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.AXE, 1));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.BEAR, 1));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.CKNIGHT, 1));
                m_SpawnLoopTime = 6;
                break;
            case 29:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.SURGEON, 1));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.ORC, 1));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.SANTA, 1));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.CKNIGHT, 1));
                m_SpawnLoopTime = 6;
                break;
            case 30:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.SURGEON, 1));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.ORC, 1));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.ELF, 1));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.CKNIGHT, 1));
                m_SpawnLoopTime = 6;
                break;

            case 31:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.DEVIL, 2));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.ARCHER, 1));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.GOST, 1));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.KING, 2));
                break;
            case 32:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.FROGMAN, 2));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.FRANKY, 1));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.BEAR, 1));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.WIZARD, 2));
                break;
            case 33:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.ARCHER, 2));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.FRANKY, 1));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.BEAR, 1));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.WOOPA, 2));
                break;
            case 34:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.SURGEONZ, 2));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.ELF, 1));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.MKNIGHT, 1));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.MPLANT, 2));
                break;
            case 35:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.GOLEM, 2));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.CKNIGHT, 1));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.MKNIGHT, 1));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.MPLANT, 2));
                break;
            case 36:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.GOLEM, 2));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.CKNIGHT, 1));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.MKNIGHT, 1));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.MPLANT, 2));
                break;
            case 37:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.GOLEM, 2));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.PIRATE, 1));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.WARRIOR, 1));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.POLICE, 2));
                break;
            case 38:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.REINDEER, 2));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.PIRATE, 1));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.WARRIOR, 2));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.KNIGHT, 2));
                break;
            case 39:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.BEAR, 2));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.PIRATE, 1));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.POLICE, 2));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.KNIGHT, 2));
                break;
            case 40:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.SHAMAN, 2));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.ROMAN, 1));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.KNIGHT, 2));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.SNOWWOMAN, 2));
                break;
            case 41:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.SHAMAN, 2));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.KNIGHT, 2));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.BEAR, 2));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.AXE, 2));
                m_SpawnLoopTime = 6;
                break;
            case 42:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.BOXMAN, 2));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.KNIGHT, 2));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.BEAR, 2));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.SURGEON, 2));
                m_SpawnLoopTime = 6;
                break;
            case 43:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.BOXMAN, 2));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.MARCHER, 2));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.BEAR, 2));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.SURGEON, 2));
                m_SpawnLoopTime = 6;
                break;
            case 44:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.WIZARD, 2));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.MARCHER, 2));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.BEAR, 2));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.SURGEON, 2));
                m_SpawnLoopTime = 6;
                break;
            case 45:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.BKNIGHT, 2));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.PUMPKIN, 2));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.ORC, 3));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.SANTA, 2));
                m_SpawnLoopTime = 6;
                break;
            case 46:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.FRANKY, 3));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.GOLEM, 3));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.DEVIL, 2));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.MARCHER, 2));
                break;
            case 47:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.ROMAN, 3));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.KNIGHT, 2));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.DEVIL, 2));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.SNOWWOMAN, 3));
                break;
            case 48:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.ROMAN, 3));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.AXE, 3));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.THIEF, 2));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.MARCHER, 2));
                break;
            case 49:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.FROGMAN, 3));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.AXE, 2));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.THIEF, 3));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.MARCHER, 2));
                break;
            case 50:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.GOST, 3));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.KING, 2));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.MUMMY, 3));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.AXE, 2));
                break;
            case 51:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.BKNIGHT, 2));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.KING, 2));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.POLICE, 2));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.AXE, 3));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.WIZARD, 3));
                break;
            case 52:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.GOST, 3));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.BOXMAN, 2));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.MUMMY, 3));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.ELF, 2));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.PIRATE, 2));
                break;
            case 53:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.GOST, 3));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.NURSE, 2));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.ORC, 3));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.PIRATE, 2));
                break;
            case 54:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.BOXMAN, 3));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.MUMMY, 2));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.FRANKY, 2));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.SURGEON, 3));
                break;
            case 55:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.SURGEON, 2));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.ORC, 2));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.ELF, 3));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.CKNIGHT, 3));
                m_SpawnLoopTime = 6;
                break;
            case 56:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.SNOWWOMAN, 3));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.ARCHER, 3));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.GOST, 3));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.KING, 2));
                m_SpawnLoopTime = 6;
                break;
            case 57:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.FROGMAN, 3));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.FRANKY, 2));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.BEAR, 2));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.WIZARD, 3));
                m_SpawnLoopTime = 6;
                break;
            case 58:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.ARCHER, 3));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.FRANKY, 3));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.BEAR, 3));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.WOOPA, 3));
                m_SpawnLoopTime = 6;
                break;
            case 59:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.SURGEONZ, 3));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.ELF, 3));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.MKNIGHT, 3));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.MPLANT, 3));
                m_SpawnLoopTime = 6;
                break;
            case 60:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.GOLEM, 3));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.CKNIGHT, 3));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.MKNIGHT, 3));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.MPLANT, 3));
                break;
            case 61:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.GOLEM, 4));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.DEVIL, 3));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.BOXMAN, 3));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.MPLANT, 3));
                break;
            case 62:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.AXE, 3));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.THIEF, 3));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.WARRIOR, 3));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.POLICE, 4));
                break;
            case 63:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.REINDEER, 3));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.ORC, 3));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.WARRIOR, 4));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.KNIGHT, 4));
                break;
            case 64:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.BEAR, 3));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.PIRATE, 4));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.SURGEONZ, 3));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.KNIGHT, 4));
                break;
            case 65:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.SHAMAN, 3));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.SNOWWOMAN, 4));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.POLICE, 3));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.ROMAN, 4));
                break;
            case 66:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.SHAMAN, 4));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.PIRATE, 4));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.POLICE, 3));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.ROMAN, 4));
                break;
            case 67:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.SHAMAN, 4));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.PIRATE, 4));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.THIEF, 3));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.VAM, 4));
                break;
            case 68:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.CKNIGHT, 4));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.PUMPKIN, 4));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.ELF, 3));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.VAM, 4));
                break;
            case 69:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.FRANKY, 4));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.GOLEM, 4));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.DEVIL, 3));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.MARCHER, 4));
                break;
            case 70:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.ROMAN, 4));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.KNIGHT, 4));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.DEVIL, 4));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.SNOWWOMAN, 3));
                break;
            case 71:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.ELF, 4));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.AXE, 4));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.THIEF, 3));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.MARCHER, 4));
                m_SpawnLoopTime = 6;
                break;
            case 72:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.FROGMAN, 4));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.AXE, 4));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.THIEF, 3));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.MARCHER, 4));
                m_SpawnLoopTime = 6;
                break;
            case 73:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.GOST, 4));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.KING, 4));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.MUMMY, 4));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.AXE, 4));
                m_SpawnLoopTime = 6;
                break;
            case 74:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.WOOPA, 4));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.GOLEM, 4));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.DEVIL, 4));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.MARCHER, 4));
                m_SpawnLoopTime = 6;
                break;
            case 75:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.ROMAN, 4));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.KNIGHT, 4));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.DEVIL, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.SNOWWOMAN, 4));
                m_SpawnLoopTime = 6;
                break;
            case 76:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.FRANKY, 4));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.GOLEM, 4));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.DEVIL, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.MARCHER, 4));
                break;
            case 77:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.ROMAN, 4));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.KNIGHT, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.DEVIL, 4));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.SNOWWOMAN, 4));
                break;
            case 78:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.ROMAN, 4));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.AXE, 4));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.THIEF, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.MARCHER, 4));
                break;
            case 79:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.FROGMAN, 4));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.AXE, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.THIEF, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.MARCHER, 4));
                break;
            case 80:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.GOST, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.KING, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.MUMMY, 4));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.AXE, 4));
                break;
            case 81:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.GOST, 4));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.KING, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.POLICE, 4));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.AXE, 4));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.WIZARD, 4));
                break;
            case 82:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.GOST, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.BOXMAN, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.MKNIGHT, 4));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.ELF, 4));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.PIRATE, 4));
                break;
            case 83:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.WOOPA, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.NURSE, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.ORC, 4));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.PIRATE, 4));
                break;
            case 84:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.BOXMAN, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.MUMMY, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.FRANKY, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.SURGEON, 4));
                break;
            case 85:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.SURGEON, 4));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.ORC, 4));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.ELF, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.CKNIGHT, 4));
                m_SpawnLoopTime = 6;
                break;
            case 86:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.SNOWWOMAN, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.ARCHER, 4));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.GOST, 4));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.KING, 5));
                m_SpawnLoopTime = 6;
                break;
            case 87:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.FROGMAN, 4));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.FRANKY, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.BEAR, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.WIZARD, 5));
                m_SpawnLoopTime = 6;
                break;
            case 88:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.ARCHER, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.FRANKY, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.BEAR, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.WOOPA, 5));
                m_SpawnLoopTime = 6;
                break;
            case 89:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.SURGEONZ, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.ELF, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.MKNIGHT, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.MPLANT, 5));
                m_SpawnLoopTime = 6;
                break;
            case 90:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.ROMAN, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.KNIGHT, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.DEVIL, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.SNOWWOMAN, 5));
                m_SpawnLoopTime = 5;
                break;
            case 91:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.FRANKY, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.GOLEM, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.DEVIL, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.MARCHER, 5));
                m_SpawnLoopTime = 5;
                break;
            case 92:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.ROMAN, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.KNIGHT, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.DEVIL, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.SNOWWOMAN, 5));
                m_SpawnLoopTime = 5;
                break;
            case 93:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.ROMAN, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.AXE, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.THIEF, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.MARCHER, 5));
                m_SpawnLoopTime = 5;
                break;
            case 94:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.FROGMAN, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.AXE, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.THIEF, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.MARCHER, 5));
                m_SpawnLoopTime = 5;
                break;
            case 95:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.GOST, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.KING, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.MUMMY, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.AXE, 5));
                m_SpawnLoopTime = 5;
                break;
            case 96:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.GOST, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.KING, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.POLICE, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.AXE, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.WIZARD, 5));
                m_SpawnLoopTime = 5;
                break;
            case 97:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.GOST, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.BOXMAN, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.MUMMY, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.ELF, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.PIRATE, 5));
                m_SpawnLoopTime = 5;
                break;
            case 98:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.GOST, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.NURSE, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.ORC, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.PIRATE, 5));
                m_SpawnLoopTime = 4;
                break;
            case 99:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.BOXMAN, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.MUMMY, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.FRANKY, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.SURGEON, 5));
                m_SpawnLoopTime = 4;
                break;
            case 100:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.SURGEON, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.ORC, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.ELF, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.CKNIGHT, 5));
                m_SpawnLoopTime = 4;
                break;
            case 101:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.SNOWWOMAN, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.ARCHER, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.GOST, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.KING, 5));
                m_SpawnLoopTime = 4;
                break;
            case 102:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.FROGMAN, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.FRANKY, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.BEAR, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.WIZARD, 5));
                m_SpawnLoopTime = 4;
                break;
            case 103:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.ARCHER, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.FRANKY, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.BEAR, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.WOOPA, 5));
                m_SpawnLoopTime = 4;
                break;
            case 104:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.SURGEONZ, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.ELF, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.MKNIGHT, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.MPLANT, 5));
                m_SpawnLoopTime = 4;
                break;
            case 105:
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.SURGEONZ, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.ELF, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.CKNIGHT, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.DEVIL, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.REINDEER, 5));
                m_ObTypeList.Add(TMPObInfo.Create(UNITTYPE.BEAR, 5));
                // Stage 105 is the only case with six entries and the shortest interval, 3
                // seconds.
                m_SpawnLoopTime = 3;
                break;
            // Leaves m_ObTypeList empty. StageRandUnit's Random.Range(0, 0) then returns 0, and
            // indexing the empty list throws, which ends that coroutine.
            default:
                break;
        }
    }

    /// <summary>
    /// Spawns enemy units for the blue team for the rest of the match. It loads each roster prefab,
    /// pauses, and then loops: pick a random entry and lane, create it, and wait the interval. It
    /// runs until EndTimeCheck or AddScore stops it by name.
    /// </summary>
    IEnumerator StageRandUnit()
    {
        // The interval is captured once here. Changing m_SpawnLoopTime after the coroutine starts
        // has no effect on it.
        float fTimer = m_SpawnLoopTime;

        // The floor of 3 applies only to this starting value. The later one-second reduction can
        // still bring it to 2, as in stage 105.
        if (fTimer < 3)
        {
            fTimer = 3;
        }

        // WaitForSeconds uses scaled time, so this delay and the ones below stretch or shrink with
        // the Time.timeScale set in Update.
        yield return new WaitForSeconds(1);

        // Loads each entry's prefab before the first spawn. A type listed twice, as in stage 2, is
        // loaded twice.
        for (int i = 0; i < m_ObTypeList.Count; ++i)
        {
            SpawnByn.current.LoadPrefab(m_ObTypeList[i].eUnit);
        }

        // A further five scaled seconds pass after loading before the first unit appears.
        yield return new WaitForSeconds(5);

        bool bFast = false;

        while (true)
        {

            // bFast makes this happen only once. When fewer than 60 seconds remain, the interval
            // drops by one second for the rest of the match, for example from 7 to 6 in stage 1.
            if (m_fTimer < 60 && !bFast)
            {
                bFast = true;
                fTimer--;
            }

            // Integer Random.Range excludes the upper bound, so every index from 0 to Count - 1 is
            // possible.
            int iRand = Random.Range(0, m_ObTypeList.Count);
            // The +1 makes OBJTYPE.RIGHT reachable, since the int upper bound is exclusive. Every
            // value from LEFT to RIGHT can be chosen.
            int iPos = Random.Range((int)OBJTYPE.LEFT, (int)OBJTYPE.RIGHT+1);


            // Enemies are always created for TEAM.BLUE, with the chosen entry's star number.
            SpawnByn.current.OnCreateUnit(m_ObTypeList[iRand].eUnit, TEAM.BLUE, (OBJTYPE)iPos, m_ObTypeList[iRand].byStar);

            // Waits the current interval in scaled time before the next spawn.
            yield return new WaitForSeconds(fTimer);
        }
    }

    /// <summary>
    /// Builds the roster, starts the clock display, and draws the score bar and bread counter with
    /// their starting values. m_bStartGame is set last, so Update begins ticking only after this
    /// setup.
    /// </summary>
    public void GameStart()
    {
        InsertType();
        // Started by name so AddScore can stop it with StopCoroutine("TimerLoop").
        StartCoroutine("TimerLoop");

        ProBarUpdate();
        BreadUIUpdate();

        m_bStartGame = true;
    }

    /// <summary>
    /// Sends a time update only when CPacketSender reports a network manager. Otherwise it does
    /// nothing.
    /// </summary>
    public void StartNetTimer()
    {
        if (CPacketSender.isNetManager())
        {
            CPacketSender.TIME_UPDATE_SEND();
        }
    }
    
    IEnumerator NetWorkTimeUpdate()
    {
        while (m_fTimer > 0)
        {
            yield return new WaitForSeconds(1);
        }
    }

    /// <summary>
    /// Maps the two scores to a 0–1 bar value so that equal scores sit at 0.5 and the leader pulls
    /// the bar toward their end.
    /// </summary>
    void ProBarUpdate()
    {
        if (iRed < iBlue)
        {
            // Red is behind, so the value lies below 0.5. With red 40 and blue 80, (40 / 80) / 2 =
            // 0.25.
            ProgressBar.value = (((float)iRed / iBlue) / 2);
        }
        else
        {
            // Covers equal scores and a red lead. At 100 each it gives 1 - 0.5 = 0.5; with red 80
            // and blue 40 it gives 1 - 0.25 = 0.75.
            ProgressBar.value = 1 - (((float)iBlue / iRed) / 2);
        }
    }

    /// <summary>
    /// Replaces only the reference clock. The displayed m_fTimer is not set directly; it drifts
    /// toward this value through the time scale chosen in Update.
    /// </summary>
    public void SetTimer(float _fTimer)
    {
        m_fServerTime = _fTimer;
    }

    public float GetTimer()
    {
        return m_fTimer;
    }

    /// <summary>
    /// Finishes the match when the clock has run out. It is called every frame from Update and from
    /// TimerLoop.
    /// </summary>
    void EndTimeCheck()
    {
        if (m_fTimer <= 0)
        {
            // An open ComplateWindow shows the result has already been handled, so repeated calls
            // after time-out do nothing.
            if (ComplateWindow.activeSelf)
                return;

            ComplateWindow.SetActive(true);
            // Stops enemy spawning. TimerLoop keeps running, but Update returns early from now on.
            StopCoroutine("StageRandUnit");

            if (CPacketSender.isNetManager())
            {
                if (iRed == 0)
                {
                    CPacketSender.GAME_OVER_SEND();
                }
            }

            // On time-out the win flag passed is whether red's score is above blue's. The third
            // argument is 0 here, whereas AddScore passes iRed.
            ComplateWindow.GetComponent<GameComplate>().OnResult(StartHeroMgr.iStageNum, (iRed > iBlue), 0);
        }
    }

    /// <summary>
    /// Refreshes the clock text about once per scaled second and calls EndTimeCheck once the time
    /// is up. It has no exit condition and ends only when stopped by name.
    /// </summary>
    IEnumerator TimerLoop()
    {
        while (true)
        {
            // The yield here pauses one frame while the result window is open, then continues to
            // the rest of the loop.
            if (ComplateWindow.activeSelf)
                yield return null;

            // Splits the remaining seconds into minutes and seconds without zero padding. 125.7
            // gives iMinute 2 and (int)(125.7 - 120) = 5, shown as 2:5.
            int iMinute = (((int)m_fTimer) / 60);
            m_TimerText.text = iMinute.ToString() + ":" + ((int)(m_fTimer - iMinute * 60)).ToString();

            // The clock can go below zero between refreshes, so the end check runs on any value at
            // or below 0.
            if (m_fTimer <= 0)
            {
                EndTimeCheck();
                yield return null;
            }

            // WaitForSeconds counts scaled time, so under a scale of 5 the text refreshes about
            // five times per real second.
            yield return new WaitForSeconds(1);
        }
    }

    /// <summary>
    /// Buys one attack level for 8 diamonds, up to level 5. DiaSpend plays the success or failure
    /// sound, so this method plays audio itself only at the cap.
    /// </summary>
    public void OnAttackUp()
    {
        // At the cap the failure sound plays and no diamonds are taken.
        if (m_byAttackLevel >= 5)
        {
            m_Audio.clip = FailAudio;
            m_Audio.Play();
            return;
        }
        // With the starting diamond cap of 6 this cannot succeed until OnDiaMaxUp has raised the
        // cap to at least 9.
        if (DiaSpend(8))
        {
            ++m_byAttackLevel;
            m_AtkLevelTxt.text = "LV." + m_byAttackLevel.ToString();
            PunchScale(m_AtkLevelTxt.gameObject);
        }
    }

    /// <summary>
    /// Buys one defense level for 8 diamonds, up to level 5, on the same terms as OnAttackUp.
    /// </summary>
    public void OnDefenseUp()
    {
        if (m_byDefenseLevel >= 5)
        {
            m_Audio.clip = FailAudio;
            m_Audio.Play();
            return;
        }
        if (DiaSpend(8))
        {
            ++m_byDefenseLevel;
            m_DefLevelTxt.text = "LV." + m_byDefenseLevel.ToString();
            PunchScale(m_DefLevelTxt.gameObject);
            // DiaSpend has already played CreateAudio on success; this plays it again from the
            // start.
            m_Audio.clip = CreateAudio;
            m_Audio.Play();
        }
    }

    /// <summary>
    /// Buys five more bread capacity for 9 diamonds while the bread level is below 5. Like the
    /// other upgrades, it needs the diamond cap raised above the starting 6 first.
    /// </summary>
    public void OnBreadMaxUp()
    {
        if (m_iBreadLevel >= 5)
        {
            m_Audio.clip = FailAudio;
            m_Audio.Play();
            return;
        }
        if (DiaSpend(9))
        {
            // SetBreadMax also raises the level, refreshes the counter and plays the create sound.
            SetBreadMax(5);
        }
    }

    /// <summary>
    /// Shows used bread over the cap and fills the slider with their ratio. With 4 of 10 it shows
    /// 4/10 and a value of 0.4.
    /// </summary>
    void BreadUIUpdate()
    {
        m_iBreadTxt.text = m_iBread.ToString() + "/" + m_iBreadMax.ToString();
        m_iBreadSlider.value = ((float)m_iBread / m_iBreadMax);
    }
    /// <summary>
    /// True when adding Value stays within the cap; reaching the cap exactly is allowed. With 8
    /// used and a cap of 10, a request of 2 passes and a request of 3 fails.
    /// </summary>
    public bool BreadCheck(int Value)
    {
        if (m_iBreadMax < m_iBread + Value) return false;
        return true;
    }
    /// <summary>
    /// Adds Value to the cap and raises the level with no limit of its own; the level-5 limit is
    /// checked only in OnBreadMaxUp.
    /// </summary>
    public void SetBreadMax(int Value)
    {
        m_iBreadMax += Value;
        ++m_iBreadLevel;
        m_iBreadLevelTxt.text = "LV." + m_iBreadLevel.ToString();
        PunchScale(m_iBreadLevelTxt.gameObject);
        BreadUIUpdate();
        m_Audio.clip = CreateAudio;
        m_Audio.Play();
    }
    /// <summary>
    /// Adds Value to the bread in use, whatever its sign, with no bound check of its own.
    /// BreadCheck performs the comparison against the cap.
    /// </summary>
    public void SetBread(int Value)
    {
        m_iBread += Value;
        BreadUIUpdate();
    }

    /// <summary>
    /// The same affordability test as DiaSpend, but with no deduction and no sound.
    /// </summary>
    public bool DiaCheck(int Value)
    {
        if (m_fDia < Value) return false;
        return true;
    }
    /// <summary>
    /// Deducts Value when at least that much is available and plays the create sound; otherwise it
    /// plays the failure sound and takes nothing. The result tells the caller whether to apply its
    /// upgrade.
    /// </summary>
    public bool DiaSpend(int Value)
    {
        if (m_fDia < Value)
        {
            m_Audio.clip = FailAudio;
            m_Audio.Play();
            return false;
        }
        else
        {
            m_fDia -= Value;
            m_Audio.clip = CreateAudio;
            m_Audio.Play();
            return true;
        }
    }
    /// <summary>
    /// Buys three more diamond capacity for 6 diamonds while the diamond-cap level is below 5.
    /// Since the starting cap is 6, the first purchase needs a full bar.
    /// </summary>
    public void OnDiaMaxUp()
    {
        if (m_iDiaLevel >= 5)
        {
            m_Audio.clip = FailAudio;
            m_Audio.Play();
            return;
        }
        // Spending comes first, so the purchase empties whatever was saved above 6 before the cap
        // grows. Update then refills toward the new cap.
        if (DiaSpend(6))
        {
            SetDiaMax(3);
        }
    }
    /// <summary>
    /// Raises the diamond cap and level with no limit of its own; the level-5 limit is checked only
    /// in OnDiaMaxUp.
    /// </summary>
    public void SetDiaMax(int Value)
    {
        m_fDiaMax += Value;
        ++m_iDiaLevel;
        m_DiaMaxLevelText.text = "LV." + m_iDiaLevel.ToString();
        PunchScale(m_DiaMaxLevelText.gameObject);
    }
    /// <summary>
    /// Buys a 10% faster diamond gain for 12 diamonds, up to level 5. A cap of 12 needs at least
    /// two OnDiaMaxUp purchases first (6 → 9 → 12).
    /// </summary>
    public void OnDiaSpeedUp()
    {
        if (m_iDiaSpeedLevel >= 5)
        {
            m_Audio.clip = FailAudio;
            m_Audio.Play();
            return;
        }
        if (DiaSpend(12))
        {
            // Compounds rather than adds: 1.2, 1.32, 1.452, about 1.597, about 1.757.
            m_fDiaSpeed *= 1.1f;
            ++m_iDiaSpeedLevel;
            m_DiaSpeedLevelText.text = "LV." + m_iDiaSpeedLevel.ToString();
            PunchScale(m_DiaSpeedLevelText.gameObject);
        }
    }

    /// <summary>
    /// Requests a time update when the application regains focus and a network manager exists, so
    /// the server clock can be refreshed after time spent in the background.
    /// </summary>
    private void OnApplicationFocus(bool focusStatus)
    {
        if (focusStatus)
        {
            if (CPacketSender.isNetManager())
            {
                CPacketSender.TIME_UPDATE_SEND();
            }
        }
    }

    /// <summary>
    /// Per-frame match tick. It keeps the reference clock running, chooses Time.timeScale so the
    /// local clock converges on it, counts the local clock down, checks for time-out, and fills the
    /// diamond bar.
    /// </summary>
    void Update()
    {
        // After either ending nothing here runs, so the clock, time scale and diamonds stay where
        // they were.
        if (ComplateWindow.activeSelf)
            return;

        if (m_bStartGame)
        {
            // Periodic resends happen only in a networked game.
            if (CPacketSender.isNetManager())
            {
                // This counts unscaled time, so the 5-second resend period does not change with
                // the catch-up scaling below. It divides by timeScale and assumes the scale is
                // never 0.
                m_fTimeUpdateTimer += Time.deltaTime / Time.timeScale;
                // Resends about every five unscaled seconds and starts counting again from 0.
                if (m_fTimeUpdateTimer > 5)
                {
                    m_fTimeUpdateTimer = 0;
                    CPacketSender.TIME_UPDATE_SEND();
                }
            }

            // The exponent 100 makes small gaps act strongly. A local clock 1% ahead of the
            // reference in remaining time (ratio 1.01) gives about 2.70, so it speeds up; 1%
            // behind (0.99) gives about 0.366, so it slows down; equal clocks give 1.
            float fTimeScale = Mathf.Pow(m_fTimer / m_fServerTime, 100);

            // Caps the speed-up at 5. Ratio 1.02 would give about 7.24.
            if (fTimeScale > 5)
            {
                fTimeScale = 5;
            }
            else if (fTimeScale == 0)
	        {

                // A zero result, such as m_fTimer at 0 or a small ratio whose power underflows the
                // float range, is also treated as the maximum scale of 5.
                fTimeScale = 5;
            }

            // This scale applies to the whole game, including unit movement and every
            // WaitForSeconds in the coroutines.
            Time.timeScale = fTimeScale;

            // Divides by the scale just set, so the reference clock advances at about real-time
            // speed while the local clock below runs at the scaled rate.
            m_fServerTime -= Time.deltaTime / Time.timeScale;

            // Scaled time: at scale 5 the local clock loses five seconds per real second until it
            // meets the reference.
            m_fTimer -= Time.deltaTime;

            // Runs every frame so time-out is caught as soon as the clock reaches zero.
            EndTimeCheck();

            // Gains m_fDiaSpeed per scaled second, so the time scale also speeds up or slows down
            // diamond income.
            m_fDia += Time.deltaTime*m_fDiaSpeed;

            // Clamps to the cap each frame, so income above the cap is lost.
            if (m_fDia > m_fDiaMax)
                m_fDia = m_fDiaMax;

            // The count is truncated for display while the cap prints as a float, for example 4/6
            // when holding 4.9.
            m_iDiaTxt.text = ((int)m_fDia).ToString() + "/" + m_fDiaMax.ToString();
            m_iDiaSlider.value = m_fDia / m_fDiaMax;
        }
    }

    /// <summary>
    /// Grants one diamond immediately, clamped to the cap like the per-frame gain, and pulses the
    /// counter.
    /// </summary>
    public void AddOneDia()
    {
        m_fDia += 1;
        if (m_fDia > m_fDiaMax)
            m_fDia = m_fDiaMax;

        PunchScale(m_iDiaTxt.gameObject);
    }

    public int GetBonusCoin()
    {
        return m_iBonuseCoin;
    }

    /// <summary>
    /// Adds three times the given amount, so AddBonusCoin(5) adds 15, then updates and pulses the
    /// text.
    /// </summary>
    public void AddBonusCoin(int _Coin)
    {
        m_iBonuseCoin += _Coin * 3;
        m_iBonuseCoinTxt.text = m_iBonuseCoin.ToString();

        PunchScale(m_iBonuseCoinTxt.gameObject);
    }
    #region Effects
    /// <summary>
    /// Shakes the camera object on Y once per score change.
    /// </summary>
    void PosMove()
    {
        // The camera goes back to its resting height before each punch on Y, so repeated calls do
        // not compound.
        ShakeCam.transform.position = new Vector3(ShakeCam.transform.position.x, 5.12f, ShakeCam.transform.position.z);

        // Tweens the camera's Y toward 0.3 over 0.3 seconds with LeanTween's punch ease.
        LTDescr descr = LeanTween.moveY(ShakeCam, 0.3f, 0.3f);
        descr.setEase(LeanTweenType.punch);
        descr.setDelay(0);
    }

    /// <summary>
    /// Pulses a UI element's scale to draw attention to a changed value.
    /// </summary>
    void PunchScale(GameObject _Target)
    {
        // Resetting to one first keeps overlapping pulses from starting at a scale left by an
        // earlier tween.
        _Target.transform.localScale = Vector3.one;
        LTDescr descr = LeanTween.scale(_Target, new Vector3(0.8f, 0.8f, 0.8f), 0.8f);
        descr.setEase(LeanTweenType.punch);
        descr.setDelay(0);
    }
    #endregion

    /// <summary>
    /// Lowers the named team's score by Score at ExPos and ends the match when either score reaches
    /// zero or below. The Team argument names the side that loses points.
    /// </summary>
    public void AddScore(TEAM Team, int Score, Vector3 ExPos)
    {
        // Score changes after the match has ended are ignored, including the effect spawn.
        if (ComplateWindow.activeSelf)
            return;

        // The effect is placed at a fixed height of 0.4 whatever the y passed in.
        ExPos.y = 0.4f;
        Instantiate(ScoreEffectPrefab, ExPos, Quaternion.identity);

        // Two separate checks: a TEAM value other than RED or BLUE changes no score but still
        // spawns the effect and redraws the bar.
        if (Team == TEAM.RED)
        {
            iRed -= Score;
            RedText.text = iRed.ToString();
            PunchScale(RedText.gameObject);
            PosMove();
        }

        if (Team == TEAM.BLUE)
        {
            iBlue -= Score;
            BlueText.text = iBlue.ToString();
            PunchScale(BlueText.gameObject);
            PosMove();
        }

        // Redraws the bar after every call, even when no score changed.
        ProBarUpdate();

        // Either score at or below zero ends the match. Both coroutines are stopped here, unlike
        // the time-out path, which leaves TimerLoop running.
        if (iRed <= 0 || iBlue <= 0)
        {
            ComplateWindow.SetActive(true);
            StopCoroutine("StageRandUnit");
            StopCoroutine("TimerLoop");

            if (CPacketSender.isNetManager())
            {
                if (iRed == 0)
                {
                    CPacketSender.GAME_OVER_SEND();
                }
            }

            // The win flag is whether blue's score has run out, and red's remaining score is
            // passed as the third argument.
            ComplateWindow.GetComponent<GameComplate>().OnResult(StartHeroMgr.iStageNum, (iBlue <= 0), iRed);
        }
    }

    /// <summary>
    /// Disconnects, then loads scene 1 through sceneLoader.
    /// </summary>
    public void OnBack()
    {
        CPacketSender.DisConnect();
        sceneLoader.OnPlay(1);
    }

    /// <summary>
    /// Reloads the stage scene (2) for a numbered stage, or scene 1 for stage 0, after
    /// disconnecting.
    /// </summary>
    public void OnRestart()
    {
        CPacketSender.DisConnect();
        if (StartHeroMgr.iStageNum == 0)
            sceneLoader.OnPlay(1);
        else
            sceneLoader.OnPlay(2);
    }

    /// <summary>
    /// After a blue defeat it loads scene 2 and may move to the next stage; any other outcome
    /// returns to scene 1. Stage 0 also goes to scene 1.
    /// </summary>
    public void OnNextLevel()
    {
        CPacketSender.DisConnect();
        if (StartHeroMgr.iStageNum == 0)
            sceneLoader.OnPlay(1);
        else
        {
            if (iBlue <= 0)
            {
                // The stage number is raised only while the first stage entry's iClearIndex is
                // greater than it. Otherwise the same stage loads again.
                if (XmlStageManager.inst().Stages[0].iClearIndex > StartHeroMgr.iStageNum)
                    StartHeroMgr.iStageNum++;

                sceneLoader.OnPlay(2);
            }
            else
            {
                sceneLoader.OnPlay(1);
            }
        }
    }

    /// <summary>
    /// Requests application exit and then disconnects.
    /// </summary>
    public void OnQuit()
    {
        Application.Quit();
        CPacketSender.DisConnect();
    }
}
