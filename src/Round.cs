/*
 * Drives an orbit-change challenge. The ship circles point at 1 degree a frame on the first orbit.
 * Trigger contacts with objects named guidao2 and guidao3 set flags saying the ship is at a
 * transfer spot. ChangePathWay is the player's press. A press inside guidao2 switches to the path
 * guidao[0] and tweens through its children. A press inside guidao3 stops the tweens, starts
 * circling at 0.5 degrees a frame, shows success and plays Voice2. A press elsewhere shows the
 * explosion and failure, and RecoverPos restores the ship after half a second.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.SceneManagement;

/// <summary>
/// Which round is in the game juan2.
/// </summary>
public class Round : MonoBehaviour
{
    private bool guidao2 = false;
    private bool guidao3 = false;
    public GameObject failed;
    public GameObject successful;
    private Color startColor;
    public GameObject boom;
    private bool guidao2boom =true;
    private bool guidao3boom = false;
    private bool isguidao2 = true;
    private bool isguidao3 = false;
    private bool guidao1 = true;
    public Transform point;
    private Transform startTrans;
    public Transform[] guidao;
    public Transform trigger;
    public GameObject panel;
    public GameObject duijie;
    public GameObject biangui;

    // Use this for initialization
    void Start()
    {
        // Holds the Transform that point refers to at start, so point can later go back to the
        // original orbit centre.
        startTrans = point;
        startColor = transform.GetComponent<UnityEngine.UI.Image>().color; 
    }

    // Update is called once per frame
    void Update()
    {
        if (guidao1)
        {
           // Resetting transform.right every frame keeps the icon upright while it orbits.
           transform.RotateAround(point.position, transform.forward, 1);
           transform.right = Vector3.right;
        }
        if (guidao3)
        {
            transform.RotateAround(point.position, transform.forward, 0.5f);
            transform.right = Vector3.right;
        }

    }

    /// <summary>
    /// Make something move.
    /// </summary>
    /// <returns></returns>
    IEnumerator Move()
    {
        // Tweens toward point's children from the last one down to index 1, a new target every 0.1
        // seconds over 0.6 seconds each, skipping child 0. With 5 children it visits 4, 3, 2 and
        // 1, the last starting 0.3 seconds in.
        if (point.childCount > 0)
        {
            for (int i = point.childCount - 1; i > 0; i--)
            {
                transform.DOMove(point.GetChild(i).position, 0.6f);
                yield return new WaitForSeconds(0.1f);
            }
        }
    }

    /// <summary>
    /// Do something while the object contact with another object.
    /// </summary>
    /// <param name="other"></param>
    void OnTriggerEnter(Collider other)
    {
        
        if (other.gameObject.name == "guidao2")
        {
            guidao2 = true;
            // Once guidao1 is off and the ship is on the transfer path, entering guidao2 again
            // restarts the path tweens.
            if(!guidao1)
            StartCoroutine(Move());
        }
        if (other.gameObject.name == "guidao3")
        {
            isguidao3 = true;
        }	
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == "guidao2")
        {
            guidao2 = false;
        }
        if (other.gameObject.name == "guidao3")
        {
            isguidao3 = false;
        }   
    }

    /// <summary>
    /// Change the path way to go to another round.
    /// </summary>
    public void ChangePathWay()
    {
        if (guidao2boom)
        {
            // isguidao2 lets the switch to the transfer path happen only once.
            if (guidao2 && isguidao2)
            {
                isguidao2 = false;
                guidao1 = false;
                point = guidao[0];
                StartCoroutine(Move());
                guidao2boom = false;
                guidao3boom = true;
            }
            else
            {
                // A transparent colour and a disabled collider hide the ship and stop triggers
                // while the explosion shows.
                transform.GetComponent<UnityEngine.UI.Image>().color = new Color(0, 0, 0, 0);
                transform.GetComponent<BoxCollider>().enabled = false;
                boom.SetActive(true);
                failed.SetActive(true);
                guidao3boom = false;
                StartCoroutine(RecoverPos());
            }
        }
        else if (guidao3boom)
        {
            if (isguidao3)
            {
                // Stopping coroutines ends Move so no new path targets start, and point goes back
                // to the original centre for the final orbit.
                StopAllCoroutines();
                guidao3 = true;
                point = startTrans;
                guidao3boom = false;
                successful.SetActive(true);
                GameObject.Find("Voice2").GetComponent<AudioSource>().Play();
            }
            else
            {
                // A miss here leaves guidao3boom set, so the player can press again after the
                // recovery.
                transform.GetComponent<UnityEngine.UI.Image>().color = new Color(0, 0, 0, 0);
                transform.GetComponent<BoxCollider>().enabled = false;
                boom.SetActive(true);
                failed.SetActive(true);
                StartCoroutine(RecoverPos());
            }
        }
    }

    IEnumerator RecoverPos()
    {
        yield return new WaitForSeconds(0.5f);
        transform.GetComponent<UnityEngine.UI.Image>().color = startColor;
        transform.GetComponent<BoxCollider>().enabled = true;
        boom.SetActive(false);
        failed.SetActive(false);
    }

    public void BianGui()
    {
        // BianGui hides the panel only once Voice1 has finished; DuiJie below waits for Voice2 in
        // the same way.
        if (!GameObject.Find("Voice1").GetComponent<AudioSource>().isPlaying)
        {
            panel.SetActive(false);
        }
    }

    public void DuiJie()
    {
        if (!GameObject.Find("Voice2").GetComponent<AudioSource>().isPlaying)
        {
            biangui.SetActive(false);
            duijie.SetActive(true);
        }
    }
}
