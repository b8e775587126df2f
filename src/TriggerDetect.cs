/*
 * Runs the claw of the clean-up game. While isUp is set, the top offset of the claw's parent grows
 * by 10 and the claw climbs 3.6 each frame. Touching an object named trigger grabs that object's
 * parent, stops its spin and reverses to isDown; touching point reverses it empty-handed. Once the
 * claw is back at or below its start height with isShow set, carried items are shown on same-named
 * objects under Canvas and movement resumes. After four delivered items the success panel shows
 * and clip plays through Voice.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TriggerDetect : MonoBehaviour
{
    public static bool isUp = false;
    public static bool isDown = false;
    private Vector3 startPos;
    private int count = 0;
    public static bool isShow = false;
    public AudioClip clip;
    public GameObject successful;
   

    // Use this for initialization
    void Start()
    {
        startPos = transform.parent.localPosition;
    }

    // Update is called once per frame
    void Update()
    {
        if (isUp)
        {
            // Changing offsetMax stretches the rope's RectTransform in step with the claw, 10
            // units for every 3.6 of claw travel.
            transform.parent.GetComponent<RectTransform>().offsetMax += new Vector2(0, 10);
            transform.localPosition += new Vector3(0,3.6f,0);
        }
        if (isDown)
        {
            transform.parent.GetComponent<RectTransform>().offsetMax -= new Vector2(0, 10);
            transform.localPosition -= new Vector3(0, 3.6f, 0);
        }

        // This runs every frame while the claw rests low with isShow on, so these flags are set
        // again each frame.
        if (transform.localPosition.y <= startPos.y && isShow)
        {
            transform.GetComponent<BoxCollider>().enabled = true;
            RobotMove.clickCount = 0;
            isDown = false;
            RobotMove.isMove = true;
            if (transform.childCount > 0)
            {
                for (int i = 0; i < transform.childCount; i++)
                {
                    if (transform.GetChild(i).gameObject.activeSelf)
                    {
                        // Each carried item needs an object of the same name under Canvas to show;
                        // the held copy is hidden.
                        GameObject.Find("Canvas").transform.Find(transform.GetChild(i).name).gameObject.SetActive(true);
                        transform.GetChild(i).gameObject.SetActive(false);
                        // count carries over between grabs and grows only for active children, so
                        // an empty return adds nothing and four single grabs reach 4.
                        count++;
                    }
                }
            }

            if (count == 4 && isShow)
            {
                successful.SetActive(true);
                GameObject.Find("Voice").GetComponent<AudioSource>().clip = clip;
                GameObject.Find("Voice").GetComponent<AudioSource>().Play();
                RobotMove.isMove = false;
                isShow = false;
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.transform.name == "trigger")
        {
            isUp = false;
            isDown = true;
            // The grabbed object's parent must have a RoundSelf component.
            other.transform.parent.GetComponent<RoundSelf>().isRot = false;  
            other.transform.parent.SetParent(transform);
            other.transform.parent.localPosition = Vector3.zero; 
        }
        
        if (other.transform.name == "point")
        {
            // The collider stays off until the claw returns, so nothing is picked up on the way
            // down.
            transform.GetComponent<BoxCollider>().enabled = false;
            isUp = false;
            isDown = true;
        }
    }

    public void LoadScene()
    {
        // Scene 6 loads only once the Voice clip has finished.
        if (!GameObject.Find("Voice").GetComponent<AudioSource>().isPlaying)
        {
            successful.SetActive(false);
            SceneManager.LoadScene(6);
        }

    }
}
