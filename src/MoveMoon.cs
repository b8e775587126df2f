using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
/// <summary>
/// Same flight as MoveMars, then shows the moon and plays the "Voice" source.
/// </summary>
public class MoveMoon : MonoBehaviour
{
    // Start is called before the first frame update
    public Transform point;

    public GameObject moon;

    void Start()
    {
        StartCoroutine(MoveToMoon());
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    IEnumerator MoveToMoon() {
        transform.DOMove(point.position,3);
        transform.DOScale(0.3f, 3);
        yield return new WaitForSeconds(3);
        // Playback starts after the parent is turned off; the lines after it still run in this
        // frame.
        transform.parent.gameObject.SetActive(false);
        moon.SetActive(true);
        GameObject.Find("Voice").GetComponent<AudioSource>().Play();
    }
}
