using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using DG.Tweening;
using DG.Tweening.Plugins;
public class ButtJoint : MonoBehaviour
{
    private float y = 0;
    public Transform[] points;
    public GameObject failed;
    public GameObject successful;
    private bool duijie = true;
    private Vector3 startPos;
     bool startRot = false;
    public Transform player;
    public Transform point;
    public GameObject chahua;
    // Use this for initialization
    void Start()
    {
        startPos = transform.localPosition;

    }

    // Update is called once per frame
    void Update()
    {
        if (startRot)
        {
            // Turns 90 degrees per second during the final flight tween.
            player.Rotate(Vector3.forward, Time.deltaTime * 90);
        }

        if (duijie)
        {         
            // Tilt accumulates into a vertical velocity, so holding a tilt keeps speeding the ship
            // up or down; reaching a limit stops it.
            y += Input.acceleration.y * 0.05f;
            // Always drifts right one unit per frame while docking.
            transform.localPosition += new Vector3(1, y, 0);
            // points[0] is the top limit and points[1] the bottom limit.
            if (transform.localPosition.y > points[0].localPosition.y)
            {
                transform.localPosition = new Vector3(transform.localPosition.x, points[0].localPosition.y, transform.localPosition.z);
                y = 0;
            }
            if (transform.localPosition.y < points[1].localPosition.y)
            {
                transform.localPosition = new Vector3(transform.localPosition.x, points[1].localPosition.y, transform.localPosition.z);
                y = 0;
            }
            // Passing x 355 without docking counts as a miss; the shown failure keeps the reset
            // from starting again until it has run a second later.
            if (transform.localPosition.x > 355 && !failed.activeSelf)
            {
                failed.SetActive(true);
                StartCoroutine(RecoverPos());
            }
        }
    }
    void OnTriggerEnter(Collider other)
    {
        // Only an object named "one" docks; it is pinned 75.5 units left of the ship and input
        // stops.
        if (other.gameObject.name == "one")
        {
            other.transform.SetParent(transform);
            other.transform.localPosition = new Vector3(-75.5f, 0, 0);
            successful.SetActive(true);
            GameObject.Find("Voice3").GetComponent<AudioSource>().Play();
            duijie = false;
        }
    }

    IEnumerator RecoverPos()
    {
        yield return new WaitForSeconds(1f);
        transform.localPosition = startPos;
        y = 0;
        failed.SetActive(false);
    }

    public void LoadScene()
    {
        if (!GameObject.Find("Voice3").GetComponent<AudioSource>().isPlaying)
        {
            StartCoroutine(StartRotate());
        }
    }

    /// <summary>
    /// Flies and spins for 3.5 seconds to match the tween, then pauses 0.5 s before loading build
    /// index 5.
    /// </summary>
    IEnumerator StartRotate()
    {
        chahua.SetActive(true);
        startRot = true;
        player.DOMove(point.position, 3.5f);   
        yield return new WaitForSeconds(3.5f);
        startRot = false;
        yield return new WaitForSeconds(0.5f);
        SceneManager.LoadScene(5);
    }
}
