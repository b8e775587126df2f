using DG.Tweening;
using UnityEngine;

public class Test11 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Logs the local position once at startup.
        print(transform.localPosition);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
