using UnityEngine;

public class RoundSelf : MonoBehaviour
{
    public bool isRot = true;

    // Update is called once per frame
    void Update()
    {
        if (isRot)
        {
            // Turns one degree per frame while isRot is set; the claw clears it on grab.
            transform.Rotate(Vector3.forward, 1f);
        }
    }
}
