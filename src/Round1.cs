using UnityEngine;

public class Round1 : MonoBehaviour
{
    public Transform point;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Fixed 0.5 degrees per frame around point, kept upright like Round.
        transform.RotateAround(point.position, transform.forward, 0.5f);
            transform.right = Vector3.right;
    }
}
