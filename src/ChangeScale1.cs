using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Hover scales to 1.68 and back to 1.48 over 0.2 s, so the object should rest at 1.48 for the exit
/// to return it to rest size.
/// </summary>
public class ChangeScale1 : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public void OnPointerEnter(PointerEventData eventData)
    {
        transform.DOScale(1.68f, 0.2f);
    }
    public void OnPointerExit(PointerEventData eventData)
    {
        transform.DOScale(1.48f, 0.2f);
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
