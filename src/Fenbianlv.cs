/*
 * On wake, picks how the CanvasScaler fits the screen. It matches height when the device is at
 * least as wide as 1920 by 1080, and width when it is narrower.
 */
using UnityEngine;
using UnityEngine.UI;

public class Fenbianlv : MonoBehaviour
{
    public float device_width = 0f;
    public float device_height = 0f;
    public float standard_width = 1920f;
    public float standard_height = 1080f;
    public float adjustor = 0f;

    void Awake()
    {
        device_width = Screen.width;
        device_height = Screen.height;

        float standard_aspect = standard_width / standard_height;
        float device_aspect = device_width / device_height;

        CanvasScaler canvasScaler = transform.GetComponent<CanvasScaler>();
        // A 1440x1080 screen gives 1.33 against 1.78, so adjustor becomes about 1.33 and match is
        // set to 0; a 2340x1080 screen leaves adjustor at 0 and match is set to 1.
        if (device_aspect < standard_aspect)
        {
            adjustor = standard_aspect / device_aspect;
        }
        if (adjustor == 0)
        {
            canvasScaler.matchWidthOrHeight = 1f;
        }
        else
        {
            canvasScaler.matchWidthOrHeight = 0f;
        }
    }

    // Update is called once per frame
    void Update()
    {
  
    }

}
