/*
 * Runs a vertical scrolling flight scene that shows a distance count and swaps between rising and
 * falling. PlayGame sets startGame. Update then counts distance up while moveForwoard is true and
 * moves two background tiles down by playerSpeed each frame, wrapping them in a loop. At 1000 it
 * releases the parachute and slows the scroll. When moveForwoard is false, the count falls and the
 * tiles scroll up until the failure panel shows at 0. The static fields and
 * PlayerController.shutDown are shared with other scripts, and the voice clips are found by object
 * name.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class BGMove : MonoBehaviour
{
    public Transform player;
    public Transform parachute;
    public Text distanceText;
    public GameObject package;
    public static float playerSpeed = 5;
    /// <summary>
    /// Distance at which scrolling stops and the text is pinned.
    /// </summary>
    public static float totalDistance = 1100;
    public Transform BG;
    public Transform BG1;
    public Transform earth;
    public Transform point;
    public Transform downPoint;
    public static Vector3 startBG1Pos;
    public static Vector3 startBGPos;
    public static float distance;
    public static float distanceSpeed;
    public static Vector3 stayPos;
    public static Vector3 stayPos1;
    public GameObject failed;
    public static bool moveForwoard = true;
    public static bool isShow = true;
    public Image progressBar;
    bool isPlay = true;
    public static BGMove instance { get; private set; }
    private void Awake()
    {
        instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {

        startBG1Pos = BG1.localPosition;
        startBGPos = BG.localPosition;

    }
    public bool startGame;
    public GameObject message;
    private void OnEnable()
    {
        // OnEnable runs before Start, so distanceText must already hold an integer here or
        // int.Parse throws a FormatException.
        playerSpeed = 25;
        distanceSpeed = 20;
        distance = int.Parse(distanceText.text);

    }
    bool isOver = true;
    // Update is called once per frame
    void Update()
    {
        // Starts Voice1 once, as soon as Voice stops; isPlay blocks any repeat. If an object with
        // that name is missing, this line throws every frame.
        if (!GameObject.Find("Voice").GetComponent<AudioSource>().isPlaying && isPlay)
        {
            GameObject.Find("Voice1").GetComponent<AudioSource>().Play();
            isPlay = false;
        }
        if (startGame)
        {
            if (moveForwoard)
            {
                playerSpeed = 25;
                // Distance is scaled by time, so 20 per second takes 50 seconds to go from 0 to
                // 1000. The tiles below move playerSpeed units per frame, so their speed depends
                // on frame rate.
                distance += Time.deltaTime * distanceSpeed;
                distanceText.text = ((int)distance).ToString();
                // This runs on every frame past 1000. The player rises 1 unit per frame and the
                // parachute tween restarts each time, while isOver lets Voice2 play only once.
                if (distance >= 1000)
                {
                    PlayerController.shutDown = false;
                    playerSpeed = 10;
                    parachute.DOLocalMoveY(150, 3f, false);
                    player.localPosition += new Vector3(0, 1, 0);
                    package.SetActive(false);
                    if (isOver)
                    {
                        GameObject.Find("Voice2").GetComponent<AudioSource>().Play();
                        isOver = false;
                    }
                }
                // This check comes after the one at 1000, so its speed of 0 overrides the 10 set
                // above. The tiles stop, but distance keeps growing behind the pinned text.
                if (distance >= totalDistance)
                {
                    distanceText.text = "1100";
                    playerSpeed = 0;
                }

                earth.DOLocalMoveY(-833, 4, false);
                BG.localPosition -= new Vector3(0, playerSpeed, 0);
                BG1.localPosition -= new Vector3(0, playerSpeed, 0);
                // A tile that passes below point jumps to startBG1Pos, the position BG1 was given
                // in Start. Both tiles use it.
                if (BG.localPosition.y < point.localPosition.y)
                {
                    BG.localPosition = startBG1Pos;
                }
                if (BG1.localPosition.y < point.localPosition.y)
                {
                    BG1.localPosition = startBG1Pos;
                }
            }
            else
            {
                // The negative speed turns the subtractions below into upward movement.
                playerSpeed = -25;
                player.GetChild(0).gameObject.SetActive(false);
                // Falls 5 per second in the float; the text shows it truncated.
                distance -= Time.deltaTime * 5;
                distanceText.text = ((int)distance).ToString();
                // Distance is clamped at 0. isShow makes the failure panel open only once, until
                // ChangeState sets it back to true.
                if (distance <= 0)
                {
                    distanceText.text = "0";
                    distance = 0;
                    playerSpeed = 0;
                    if (isShow)
                    {
                        failed.SetActive(true);
                        package.SetActive(false);
                        isShow = false;
                        PlayerController.shutDown = false;
                    }
                }

                // Under 100 the earth is tweened up into view, and the tween restarts every frame.
                if (distance <= 100)
                {
                    earth.DOLocalMoveY(-306, 4, false);
                }
                BG.localPosition -= new Vector3(0, playerSpeed, 0);
                BG1.localPosition -= new Vector3(0, playerSpeed, 0);
                // The upward wrap is the mirror of the forward one: a tile above downPoint snaps
                // to point.
                if (BG.localPosition.y > downPoint.localPosition.y)
                {
                    BG.localPosition = point.localPosition;
                }
                if (BG1.localPosition.y > downPoint.localPosition.y)
                {
                    BG1.localPosition = point.localPosition;
                }
            }
        }
    }

    /// <summary>
    /// Loads build index 4 only if Voice2 is not playing at that moment; otherwise the call does
    /// nothing.
    /// </summary>
    public void AssembleRockets()
    {
        if (!GameObject.Find("Voice2").GetComponent<AudioSource>().isPlaying)
        {
            SceneManager.LoadScene(4);

        }

    }

    /// <summary>
    /// Returns to forward flight and makes the failure panel able to show again. Distance is left
    /// unchanged, so the count resumes from its current value.
    /// </summary>
    public void ChangeState()
    {
        progressBar.fillAmount = 1;

        package.SetActive(true);
        player.GetChild(0).gameObject.SetActive(true);
        moveForwoard = true;
        playerSpeed = 25;
        isShow = true;
        failed.SetActive(false);
        PlayerController.shutDown = true;
    }

    public void PlayGame()
    {
        // Starting only works once both intro clips are silent.
        if (!GameObject.Find("Voice").GetComponent<AudioSource>().isPlaying && !GameObject.Find("Voice1").GetComponent<AudioSource>().isPlaying)
        {
            startGame = true;
            message.SetActive(false);
        }
    }
}
