using UnityEngine;

public class LongPressRight : MonoBehaviour
{
    /// <summary>
    /// 上一次触发点击事件的时间
    /// </summary>
    private float lastInvokeTime;

    /// <summary>
    /// 是否在按住状态
    /// </summary>
    private bool isPointDown;

    /// <summary>
    /// 事件触发时间间隔
    /// </summary>
    private float interval = 0.1f;
    public Transform player;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Same hold rule as the left button: after 0.1 s, 15 units right per frame until release
        // or exit.
        if (isPointDown && (Time.time - lastInvokeTime > interval))
        {
            player.localPosition += new Vector3(15, 0, 0);
        }
    }
    public void ClickDown()
    {
        lastInvokeTime = Time.time;
        isPointDown = true;
    }

    public void ClickUp()
    {
        isPointDown = false;
    }

    /// <summary>
    /// Treats the pointer leaving the button like a release.
    /// </summary>
    public void ClickExit()
    {
        isPointDown = false;
    }
}
