/*
 * Runs the menus' UI animations from the object kept across scenes: moving a RectTransform between
 * two local positions, and popping a tip in and hiding it again.
 */
using System.Collections;
using UnityEngine;

public class UIAnimation : MonoBehaviour
{
    public static UIAnimation Instance;

    void Awake()
    {
        if (!Instance)
            Instance = this;
    }

    /// <summary>
    /// Moves rect's localPosition from `from` to `to` over time seconds, starting after delay
    /// seconds, and ends at `to`. With flag set rect is placed at `from` at once; without it rect
    /// stays where it is until the move starts.
    /// </summary>
    public void TransformPosition(RectTransform rect, Vector3 from, Vector3 to, float time, float delay = 0, bool flag = true)
    {
        if (flag)
            rect.localPosition = from;
        StartCoroutine(Move(rect, from, to, time, delay));
    }

    IEnumerator Move(RectTransform rect, Vector3 from, Vector3 to, float time, float delay)
    {
        if (delay > 0)
            yield return new WaitForSeconds(delay);
        float timer = 0;
        while (timer < time)
        {
            rect.localPosition = Vector3.Lerp(from, to, timer / time);
            yield return null;
            timer += Time.deltaTime;
        }
        rect.localPosition = to;
    }

    /// <summary>
    /// Grows the tip from nothing to full size in 0.2 seconds, then hides it 1.5 seconds later; a
    /// new tip restarts the animation.
    /// </summary>
    public void TipViewAni(RectTransform ui)
    {
        StopCoroutine("PopTip");
        StartCoroutine("PopTip", ui);
    }

    IEnumerator PopTip(RectTransform ui)
    {
        float timer = 0;
        while (timer < 0.2f)
        {
            ui.localScale = Vector3.one * (timer / 0.2f);
            yield return null;
            timer += Time.deltaTime;
        }
        ui.localScale = Vector3.one;
        yield return new WaitForSeconds(1.5f);
        ui.gameObject.SetActive(false);
    }
}
