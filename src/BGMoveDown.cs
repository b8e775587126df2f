/*
 * Scrolls two background tiles up by 25 units per frame and counts distance up at 5 per second,
 * showing the whole-number part in distanceText. A tile that rises past point snaps back to where
 * startPos was in Start. The speeds and distance are static, so other scripts share them.
 */
using UnityEngine;
using UnityEngine.UI;

public class BGMoveDown : MonoBehaviour
{
    public static float playerSpeed = 25;
    public static float distanceSpeed = 5;
    public static float totalDistance = 1100;
    public Text distanceText;
    public Transform BG;
    public Transform BG1;
    public Transform earth;
    public Transform point;
    public Transform startPos;
    Vector3 startBGPos;
    public static float distance;
    public static BGMoveDown instance { get; private set; }
    private void Awake()
    {
        instance = this;
    }
    void Start()
    {
        startBGPos = startPos.localPosition;
    }

    private void OnEnable()
    {
        // Update sets the speed to 25 on its first frame, so this 15 never moves a tile.
        playerSpeed = 15;
        // distanceText must hold an integer at enable time; Update keeps counting in the float.
        distance = int.Parse(distanceText.text);
    }

    // Update is called once per frame
    void Update()
    {
        playerSpeed = 25;

        // At 60 fps, deltaTime is about 0.0167, which adds about 0.083 per frame, so the shown
        // number goes up one step about every 0.2 seconds.
        distance += Time.deltaTime * distanceSpeed;
        distanceText.text = ((int)distance).ToString();

        BG.localPosition += new Vector3(0, playerSpeed, 0);
        BG1.localPosition += new Vector3(0, playerSpeed, 0);
        if (BG.localPosition.y > point.localPosition.y)
        {
            BG.localPosition = startBGPos;
        }
        if (BG1.localPosition.y > point.localPosition.y)
        {
            BG1.localPosition = startBGPos;
        }
    }
}
