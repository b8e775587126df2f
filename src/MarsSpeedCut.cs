using UnityEngine;

/// <summary>
/// While the button is held for more than 0.1 s, sets the Mars floor speed to 5; releasing gives
/// back 8.
/// </summary>
public class MarsSpeedCut : MonoBehaviour
{
    // Start is called before the first frame update
    float lastInvokeTime;
    float interval =0.1f;
    bool isPointDown;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Time.time is compared with the press time, so short taps leave the speed as it was.
        if (isPointDown &&Time.time - lastInvokeTime > interval)
        {
          
            MarsFloorMove.marsFloorSpeed = 5f;

        }
    }
    public void ClickDown() {
        lastInvokeTime = Time.time;
        isPointDown = true;
    }

    public void ClickUp() {

        isPointDown = false;
        MarsFloorMove.marsFloorSpeed = 8f;


    }

    public void ClickExit() {

        // Leaving the button counts as a release.
        isPointDown = false;

    }
}
