/*
 * Exposes the most recently awakened instance through the static instance field, so other code can
 * call Hide, which deactivates every stone and hole, or LoadScene, which loads scene 7.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class MoveDeepSpace : MonoBehaviour
{
    // Start is called before the first frame update
    public Transform[] stones;
    public Transform[] holes;
    public Transform movePoint;
    public Transform marsProbe;
    public GameObject moveDeepSpace;
    public Transform player;
    public Transform Mfloor;
    public static MoveDeepSpace instance;
    private void Awake()
    {
        // Set in Awake so it is ready before any Start that reads it.
        instance = this;
    }
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void Hide() {
        for (int i = 0; i < stones.Length; i++)
        {
            stones[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < holes.Length; i++)
        {
            holes[i].gameObject.SetActive(false);
        }


    }

    public void LoadScene() {
        SceneManager.LoadScene(7);
    }
}
