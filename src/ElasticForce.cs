/*
 * Counts collisions with the object named di. On the sixth, it turns off this body's physics
 * simulation and runs StartGame: after 4 seconds the player slides to startPoint's local x over 3
 * seconds, then the Voice source plays clip, the player's Animator stops and startGameMenu
 * appears.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
public class ElasticForce : MonoBehaviour
{
    // Start is called before the first frame update
    int collisionCount;
    public Transform startPoint;
    public Transform player;
    public GameObject startGameMenu;
    public AudioClip clip;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.name == "di")
        {
            collisionCount++;
            if (collisionCount >= 6)
            {
                // With simulation off no further collisions arrive, so the count stops at 6 and
                // StartGame starts only once.
                GetComponent<Rigidbody2D>().simulated = false;
                StartCoroutine(StartGame());
            }
        }
    }
    IEnumerator StartGame() {
        yield return new WaitForSeconds(4);
        player.DOLocalMoveX(startPoint.localPosition.x,3);
        yield return new WaitForSeconds(3);
        GameObject.Find("Voice").GetComponent<AudioSource>().clip = clip;
        GameObject.Find("Voice").GetComponent<AudioSource>().Play();
        player.GetComponent<Animator>().enabled = false;
        startGameMenu.SetActive(true);
    }
}
