/*
 * Lets a rocket part be dragged across the UI and snap back when released. Dropping it onto a
 * collider whose tag equals the part's object name hides the part and turns on the target's first
 * child. After every trigger contact, ShowAll checks the assembleRockets container: once children
 * 1 through 5 each have an active first child, readyassemebleship is shown. The part's position is
 * restored before it is hidden, so it sits at its start if shown again.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;

/// <summary>
/// AssembleRocket.cs receives touch input to assemble rocket.
/// </summary>
public class AssembleRocket : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler
{
    private Vector3 startPos;
    private Transform assembleRocket;
    private List<Transform> listTrans = new List<Transform>();

    // Use this for initialization
    void Start()
    {
        // Looked up once, so the object must exist under Canvas at start, and children 1 to 5 must
        // each have a child for ShowAll's check.
        assembleRocket = GameObject.Find("Canvas").transform.Find("assembleRockets");
    }

    /// <summary>
    /// Remember the start position when dragging begins.
    /// </summary>
    /// <param name="eventData"></param>
    public void OnBeginDrag(PointerEventData eventData)
    {
        startPos = transform.localPosition;
    }

    public void OnDrag(PointerEventData eventData)
    {
        // Sets the world position directly to the pointer's screen pixels, so the part follows the
        // pointer only on a screen-space canvas.
        transform.position = Input.mousePosition;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        transform.localPosition = startPos;
    }

    /// <summary>
    /// Do something while the rocket contact a certain object.
    /// </summary>
    /// <param name="other"></param>
    void OnTriggerEnter(Collider other)
    {
        // The tag must equal this GameObject's name exactly; any other contact skips this block
        // but still runs ShowAll.
        if (other.CompareTag(transform.name))
        {
            transform.localPosition = startPos;
            transform.gameObject.SetActive(false);
            // The target's first child is the placed-part image that is turned on.
            if (other.transform.GetChild(0) != null)
            {
                other.transform.GetChild(0).gameObject.SetActive(true);
            }
        }
        ShowAll();
    }

    /// <summary>
    /// Show gameobject to next duty.
    /// </summary>
    private void ShowAll()
    {
        if (assembleRocket.GetChild(1).GetChild(0).gameObject.activeSelf && assembleRocket.GetChild(2).GetChild(0).gameObject.activeSelf && assembleRocket.GetChild(3).GetChild(0).gameObject.activeSelf && assembleRocket.GetChild(4).GetChild(0).gameObject.activeSelf && assembleRocket.GetChild(5).GetChild(0).gameObject.activeSelf)
        {
            GameObject.Find("Canvas").transform.Find("readyassemebleship").gameObject.SetActive(true);
        }
        // Contains keeps each placed part in the list only once, however many contacts happen.
        for (int i = 0; i < assembleRocket.childCount; i++)
        {
            if (assembleRocket.GetChild(i).childCount != 0)
            {
                if (assembleRocket.GetChild(i).GetChild(0).gameObject.activeSelf)
                {
                    if (!listTrans.Contains(assembleRocket.GetChild(i).GetChild(0)))
                    {
                        listTrans.Add(assembleRocket.GetChild(i).GetChild(0));
                    }
                }
            }
        }
    }
}
