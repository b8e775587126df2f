using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// While the mouse is held the object follows the cursor in screen pixels; on release it snaps back
/// to its local start.
/// </summary>
public class test : MonoBehaviour
{
    Vector3 startPos;
    // Start is called before the first frame update
    void Start()
    {
        startPos = transform.localPosition;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButton(0))
        {
            transform.position = Input.mousePosition;
        }
        else
        {
            transform.localPosition = startPos;

        }
    }
    /// <summary>
    /// Only reacts to a 2D collider named "Image (1)".
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.name == "Image (1)")
        {
            print(111);
        }
    }
}
