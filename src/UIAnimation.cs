using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Moves UI objects and plays tips. A new animation of an object stops the one it was playing.
/// </summary>
public class UIAnimation : MonoBehaviour
{
    public static UIAnimation Instance;
    private readonly Dictionary<RectTransform, Coroutine> playing = new Dictionary<RectTransform, Coroutine>();

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Shows the object and moves it from from to to over time seconds after delay seconds, hiding
    /// it at the end when hideAtEnd is set.
    /// </summary>
    public void TransfromPosition(RectTransform rt, Vector3 from, Vector3 to, float time, float delay, bool hideAtEnd = false)
    {
        Play(rt, Move(rt, from, to, time, delay, hideAtEnd));
    }

    /// <summary>
    /// Grows the tip in and hides it after a short while.
    /// </summary>
    public void TipViewAni(RectTransform rt)
    {
        Play(rt, Tip(rt));
    }

    private void Play(RectTransform rt, IEnumerator animation)
    {
        Coroutine old;
        if (playing.TryGetValue(rt, out old))
        {
            StopCoroutine(old);
        }
        playing[rt] = StartCoroutine(animation);
    }

    private IEnumerator Move(RectTransform rt, Vector3 from, Vector3 to, float time, float delay, bool hideAtEnd)
    {
        rt.gameObject.SetActive(true);
        rt.localPosition = from;
        yield return new WaitForSeconds(delay);
        for (float t = 0; t < time; t += Time.deltaTime)
        {
            rt.localPosition = Vector3.Lerp(from, to, t / time);
            yield return null;
        }
        rt.localPosition = to;
        if (hideAtEnd)
        {
            rt.gameObject.SetActive(false);
        }
    }

    private IEnumerator Tip(RectTransform rt)
    {
        for (float t = 0; t < 0.2f; t += Time.deltaTime)
        {
            rt.localScale = Vector3.Lerp(new Vector3(0.5f, 0.5f, 1), Vector3.one, t / 0.2f);
            yield return null;
        }
        rt.localScale = Vector3.one;
        yield return new WaitForSeconds(1.5f);
        rt.gameObject.SetActive(false);
    }
}
