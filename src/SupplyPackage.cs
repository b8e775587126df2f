/*
 * Drives two falling packages. While the game runs, both drop 10 local units each frame. When one
 * passes below point, its position, visibility and scale are reset and its tweens restart. Start
 * records the spawn positions the resets return to. Each package grows to scale 3 over 2 s and
 * makes one sideways trip: package goes to x 604 then back to 104, and package1 goes to -817 then
 * back to -217.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class SupplyPackage : MonoBehaviour
{
    public Transform point;
    public Transform package;
    public Transform package1;
    private Vector3 startPos;
    private Vector3 startPos1;
    // Start is called before the first frame update
    void Start()
    {
        // Captured before any tween runs, so each respawn reuses the placed starting positions.
        startPos = package.localPosition;
        startPos1 = package1.localPosition;
        StartCoroutine(ChangeScale());
        StartCoroutine(ChangeScale1());
        StartCoroutine(ChangePos());
        StartCoroutine(ChangePos1());
    }

    // Update is called once per frame
    void Update()
    {
        // The step is per frame rather than per second, so fall speed follows the frame rate.
        if (BGMove.instance.startGame)
        {
            package.localPosition -= new Vector3(0, 10, 0);
            package1.localPosition -= new Vector3(0, 10, 0);
            // Example: with start y 800 and point y -1200, the package respawns after about 200
            // frames.
            if (package.localPosition.y < point.localPosition.y)
            {
                package.localPosition = startPos;
                package.gameObject.SetActive(true);
                package.localScale = Vector3.one;
                // Scale is set back to one first, so the restarted tween grows it from 1 to 3
                // again.
                StartCoroutine(ChangeScale());
                StartCoroutine(ChangePos());
            }
            if (package1.localPosition.y < point.localPosition.y)
            {
                package1.localPosition = startPos1;
                package1.gameObject.SetActive(true);
                package1.localScale = Vector3.one;
                StartCoroutine(ChangeScale1());
                StartCoroutine(ChangePos1());
            }
        }
    }
    IEnumerator ChangeScale()
    {

        package.DOScale(3f, 2f);
        // The scale tween keeps running after this coroutine ends.
        yield return new WaitForSeconds(0.1f);
    }
    IEnumerator ChangeScale1()
    {

        package1.DOScale(3f, 2f);
        yield return new WaitForSeconds(0.1f);
    }
    /// <summary>
    /// One move out and back, then the coroutine ends; the other package's keep running.
    /// </summary>
    IEnumerator ChangePos()
    {
        while (true)
        {
            package.DOLocalMoveX(604, 1f);
            yield return new WaitForSeconds(1f);
            package.DOLocalMoveX(104, 1f);
            yield return new WaitForSeconds(1f);
            yield break;
        }

    }
    IEnumerator ChangePos1()
    {
        while (true)
        {
            // Mirrors ChangePos on the opposite side, moving out to -817 and back to -217.
            package1.DOLocalMoveX(-817, 1f);
            yield return new WaitForSeconds(1f);
            package1.DOLocalMoveX(-217, 1f);
            yield return new WaitForSeconds(1f);
            yield break;
        }

    }
}
