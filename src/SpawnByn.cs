/*
 * Places units: OnCreateUnit takes a unit type, team, lane and star count and clones that type's
 * prefab at the team's spawn point for that lane. It names the clone after the type and star. The
 * single instance registers itself as current when it wakes.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpawnByn : MonoBehaviour
{
    public static SpawnByn current;

    // Spawn points by lane: LEFT, RIGHT.
    public Transform[] m_RedSpawnPos;
    public Transform[] m_BlueSpawnPos;

    public Dictionary<UNITTYPE, GameObject> m_PrefabList = new Dictionary<UNITTYPE, GameObject>();

    void Awake()
    {
        if (current == null)
        {
            current = this;
        }
        else
        {
            Debug.LogError("SpawnByn NonSingle");
        }
    }

    /// <summary>
    /// Each unit's prefab is loaded once and kept by type.
    /// </summary>
    public GameObject LoadPrefab(UNITTYPE eUnit)
    {
        GameObject prefab;
        if (!m_PrefabList.TryGetValue(eUnit, out prefab))
        {
            prefab = Resources.Load<GameObject>(eUnit.ToString());
            m_PrefabList.Add(eUnit, prefab);
        }
        return prefab;
    }

    public void OnCreateUnit(UNITTYPE eUnit, TEAM eTeam, OBJTYPE ePos, byte byStar)
    {
        Transform spawnPos = (eTeam == TEAM.RED ? m_RedSpawnPos : m_BlueSpawnPos)[(int)ePos];
        GameObject unit = Instantiate(LoadPrefab(eUnit), spawnPos.position, Quaternion.identity);
        // KNIGHT at star 2 is named KNIGHT_2.
        unit.name = eUnit.ToString() + "_" + byStar.ToString();
    }
}
