using UnityEngine;

public class LongPressLeft : MonoBehaviour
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
        // A and D keys steer here, so this object handles both directions for keyboard.
        if (Input.GetKey(KeyCode.A))
        {
            player.localPosition -= new Vector3(15, 0, 0);
        }
        if (Input.GetKey(KeyCode.D))
        {
            player.localPosition += new Vector3(15, 0, 0);
        }
        // The hold only moves the player once it has lasted over 0.1 s since ClickDown, then every
        // frame, 15 units per frame with no deltaTime scaling.
        if (isPointDown && (Time.time - lastInvokeTime > interval))
        {
            player.localPosition -= new Vector3(15, 0, 0);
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
    /// Leaving the button counts as release, so a drag off it stops movement.
    /// </summary>
    public void ClickExit()
    {
        isPointDown = false;
    }
}
