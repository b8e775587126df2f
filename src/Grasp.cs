using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class Grasp : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(ChangeScale());
    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Loops forever while the object lives, pulsing the first child between scale 0.4 and 0.45;
    /// each tween lasts as long as the wait, so they don't overlap.
    /// </summary>
    IEnumerator ChangeScale()
    {
        while (true)
        {
            transform.GetChild(0).DOScale(0.4f, 1f);
            yield return new WaitForSeconds(1f);
            transform.GetChild(0).DOScale(0.45f, 1f);
            yield return new WaitForSeconds(1f);
        }
    }
}
