/*
 * Drag-and-drop assembly of the shuttle. A part follows the pointer, returns to its start on
 * release, and on touching a collider tagged with its own name is hidden while the target's first
 * child is shown. ShowAll then records each airship slot whose first child is active; at three, it
 * shows the rocket, hides the parts' parent and opens assembleover.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;
/// <summary>
/// Assemble shuttle game juan1.
/// </summary>
public class AssembleShip : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler
{
    public GameObject rocket;
    private Vector3 startPos;
    private Transform airShip;
    private List<Transform> listTrans = new List<Transform>();

    // Use this for initialization
    void Start()
    {
        // Every child of the airship needs at least one child, as ShowAll reads GetChild(0) of
        // each.
        airShip = GameObject.Find("Canvas/assembleairship/airship").transform;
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
        transform.position = Input.mousePosition;
    }



    public void OnEndDrag(PointerEventData eventData)
    {
        transform.localPosition = startPos;
    }

    /// <summary>
    /// Do something while assembling shuttle.
    /// </summary>
    /// <param name="other"></param>
    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag(transform.name))
        {
            transform.localPosition = startPos;
            transform.gameObject.SetActive(false);
            if (other.transform.GetChild(0) != null)
            {
                other.transform.GetChild(0).gameObject.SetActive(true);

            }
        }
        ShowAll();
    }

    private void ShowAll()
    {
        for (int i = 0; i < airShip.childCount; i++)
        {
            if (airShip.GetChild(i).GetChild(0).gameObject.activeSelf)
            {
                if (!listTrans.Contains(airShip.GetChild(i).GetChild(0)))
                {
                    listTrans.Add(airShip.GetChild(i).GetChild(0));
                }
            }
        }
        // Each part keeps its own list but scans every slot, so whichever part is dropped third
        // sees all three slots filled and the count goes from 2 to 3.
        if (listTrans.Count == 3)
        {
            rocket.SetActive(true);
            // Hides the parent holding the draggable parts, which takes this object with it.
            transform.parent.gameObject.SetActive(false);
            GameObject.Find("Canvas").transform.Find("assembleover").gameObject.SetActive(true);
        }
    }
}
