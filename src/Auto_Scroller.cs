/*
 * Scrolls the ScrollRect on this object forward once and then back once. OnEnable starts the
 * forward pass from 0 to 1, which waits 0.5 s, runs for 1.5 s and ends about 2 s in. Start waits
 * 1.5 s and then launches the backward pass, whose own 0.5 s wait makes it begin roughly when the
 * forward pass ends. IsVerticle picks which normalized position is driven.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Auto_Scroller : MonoBehaviour
{


    public bool IsVerticle;
    void OnEnable()
    {
        StartCoroutine(AutoScroll(gameObject.GetComponent<ScrollRect>(), 0f, 1f, 1.5f));
    }

    IEnumerator Start()
    {
        yield return new WaitForSeconds(1.5f);
        StartCoroutine(AutoScrollBack(gameObject.GetComponent<ScrollRect>(), 1f, 0f, 1.5f));

    }
    IEnumerator AutoScroll(ScrollRect scrollrect, float startPosition, float endPosition, float duration)
    {
        yield return new WaitForSeconds(0.5f);
        var to = 0f;
        while (to < 1f)
        {
            // Mathf.Lerp clamps its t, so a last frame that pushes `to` past 1 still lands exactly
            // on endPosition.
            to += Time.deltaTime / duration;
            if (IsVerticle)

                scrollrect.verticalNormalizedPosition = Mathf.Lerp(startPosition, endPosition, to);
            else
                scrollrect.horizontalNormalizedPosition = Mathf.Lerp(startPosition, endPosition, to);
            yield return null;
        }
    }
    IEnumerator AutoScrollBack(ScrollRect scrollrect, float startPosition, float endPosition, float duration)
    {
        yield return new WaitForSeconds(0.5f);
        var to = 0f;
        while (to < 1f)
        {
            to += Time.deltaTime / duration;
            if (IsVerticle)
                scrollrect.verticalNormalizedPosition = Mathf.Lerp(startPosition, endPosition, to);
            else
                scrollrect.horizontalNormalizedPosition = Mathf.Lerp(startPosition, endPosition, to);
            yield return null;
        }
    }


}
