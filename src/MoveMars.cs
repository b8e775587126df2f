/*
 * Tweens this object to point while scaling it to 0.3 over 3 seconds. It then shows player and
 * startMarsGame, stops the player's Animator and deactivates its own parent.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class MoveMars : MonoBehaviour
{
    // Start is called before the first frame update
    public Transform point;

    public GameObject player;
    public GameObject startMarsGame;

    void Start()
    {
        StartCoroutine(MoveToMars());
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    IEnumerator MoveToMars() {
        transform.DOMove(point.position,3);
        transform.DOScale(0.3f, 3);
        yield return new WaitForSeconds(3);
        player.SetActive(true);
        startMarsGame.SetActive(true);
        player.GetComponent<Animator>().enabled = false;

        // Done last because deactivating the parent also deactivates this object and stops the
        // coroutine.
        transform.parent.gameObject.SetActive(false);
    }
}
