using UnityEngine;

public class StartHeroMgr : MonoBehaviour
{
    // The stage to play: 1-105 single play, 0 the network match.
    public static int iStageNum;
}
