// Stand-in for the LeanTween library, not the library: moveY and scale tweens, linear or punch,
// run frame by frame on game time by a behaviour of their own, with only the members this project
// calls.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType
{
    linear,
    punch
}

public class LTDescr
{
    readonly GameObject m_Target;
    readonly bool m_bScale;
    readonly Vector3 m_From;
    readonly Vector3 m_To;
    readonly float m_fTime;
    float m_fPassed;
    LeanTweenType m_Ease = LeanTweenType.linear;

    internal LTDescr(GameObject target, bool bScale, Vector3 from, Vector3 to, float time)
    {
        m_Target = target;
        m_bScale = bScale;
        m_From = from;
        m_To = to;
        m_fTime = time;
    }

    public LTDescr setEase(LeanTweenType ease)
    {
        m_Ease = ease;
        return this;
    }

    public LTDescr setDelay(float delay)
    {
        m_fPassed = -delay;
        return this;
    }

    // Linear goes to the target value; punch goes out by the amount given and back to where it
    // began. Returns true once the tween is over.
    internal bool Step(float deltaTime)
    {
        if (m_Target == null)
            return true;
        m_fPassed += deltaTime;
        if (m_fPassed < 0)
            return false;

        float p = Math.Min(m_fPassed / m_fTime, 1);
        bool bPunch = m_Ease == LeanTweenType.punch;
        float k = bPunch ? (p < 1 ? (float)Math.Sin(Math.PI * p) : 0) : p;
        Vector3 value = m_From + (bPunch ? m_To : m_To - m_From) * k;
        if (m_bScale)
            m_Target.transform.localScale = value;
        else
            m_Target.transform.position.y = value.y;
        return p >= 1;
    }
}

public static class LeanTween
{
    static readonly List<LTDescr> s_Tweens = new List<LTDescr>();
    static GameObject s_Runner;

    public static LTDescr moveY(GameObject target, float to, float time)
    {
        return Add(new LTDescr(target, false, new Vector3(0, target.transform.position.y, 0), new Vector3(0, to, 0), time));
    }

    public static LTDescr scale(GameObject target, Vector3 to, float time)
    {
        return Add(new LTDescr(target, true, target.transform.localScale, to, time));
    }

    // The runner lives in the scene, so it is made again after a scene load.
    static LTDescr Add(LTDescr tween)
    {
        if (s_Runner == null)
        {
            s_Runner = new GameObject("~LeanTween");
            s_Runner.AddComponent<Runner>();
        }
        s_Tweens.Add(tween);
        return tween;
    }

    class Runner : MonoBehaviour
    {
        void Update()
        {
            s_Tweens.RemoveAll(tween => tween.Step(Time.deltaTime));
        }
    }
}
