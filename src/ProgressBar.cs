using UnityEngine;
using UnityEngine.UI;
public class ProgressBar : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (BGMove.instance.startGame)
        {
            // Drains 0.1 per second, so a full bar empties in about 10 seconds.
            transform.GetComponent<Image>().fillAmount -= Time.deltaTime * 0.1f;
        }
    }
}
