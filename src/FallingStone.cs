/*
 * Moves a stone down by speed local units each frame once FallDown has run, two seconds after
 * Start, and sends it back to where it stood at that moment whenever it reaches point. The first
 * fall and each return pick a random sprite from StoneSprites.stoneList and size the
 * CircleCollider2D to match it, so that list needs at least four sprites.
 * AirShipController.StopGame halts a stone by setting speed to zero.
 */
using UnityEngine;
using UnityEngine.UI;
public class FallingStone : MonoBehaviour
{
    public float speed;
    int index;
    // Start is called before the first frame update
    Vector3 startPos;
    public Transform point;
    /// <summary>
    /// Stays false for the first two seconds, so the stone rests at its placed position until
    /// FallDown runs.
    /// </summary>
    bool startFall;
    void Start()
    {
        
        Invoke("FallDown",2f);
    }

    // Update is called once per frame
    void Update()
    {
        if (startFall)
        {
            transform.localPosition -= new Vector3(0,speed,0);
            if (transform.localPosition.y<= point.localPosition.y)
            {
                transform.localPosition = startPos;
                // Random.Range with ints leaves out the max, so 4 picks one of sprites 0 to 3.
                transform.GetComponent<Image>().sprite = StoneSprites.stoneList[Random.Range(0,4)];
                // Collider sizes follow the sprite: index 1 gives radius 28, index 2 gives radius
                // 23 with offset (0,6), and index 0 or 3 gives radius 34.
                if (transform.GetComponent<Image>().sprite == StoneSprites.stoneList[1]) {
                    transform.GetComponent<CircleCollider2D>().radius = 28;
                    transform.GetComponent<CircleCollider2D>().offset = Vector2.zero;

                }
                if (transform.GetComponent<Image>().sprite == StoneSprites.stoneList[2])
                {
                    transform.GetComponent<CircleCollider2D>().radius = 23;
                    transform.GetComponent<CircleCollider2D>().offset = new Vector2(0,6);

                }
                if (transform.GetComponent<Image>().sprite == StoneSprites.stoneList[0]|| transform.GetComponent<Image>().sprite == StoneSprites.stoneList[3])
                {
                    transform.GetComponent<CircleCollider2D>().radius = 34;
                    transform.GetComponent<CircleCollider2D>().offset = Vector2.zero;

                }

            }
        }
    }
    void FallDown() {
        startFall = true;
        // Captured once here; every later wrap in Update returns the stone to this position.
        startPos = transform.localPosition;
        // Uses the same sprite and collider choice as the wrap in Update, so the first fall
        // already has a collider that matches its sprite.
        transform.GetComponent<Image>().sprite = StoneSprites.stoneList[Random.Range(0, 4)];
        if (transform.GetComponent<Image>().sprite == StoneSprites.stoneList[1])
        {
            transform.GetComponent<CircleCollider2D>().radius = 28;
            transform.GetComponent<CircleCollider2D>().offset = Vector2.zero;

        }
        if (transform.GetComponent<Image>().sprite == StoneSprites.stoneList[2])
        {
            transform.GetComponent<CircleCollider2D>().radius = 23;
            transform.GetComponent<CircleCollider2D>().offset = new Vector2(0, 6);

        }
        if (transform.GetComponent<Image>().sprite == StoneSprites.stoneList[0] || transform.GetComponent<Image>().sprite == StoneSprites.stoneList[3])
        {
            transform.GetComponent<CircleCollider2D>().radius = 34;
            transform.GetComponent<CircleCollider2D>().offset = Vector2.zero;

        }
    }
 
}
