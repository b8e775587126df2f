using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Copies the inspector sprites into a static list that FallingStone reads by index.
/// </summary>
public class StoneSprites : MonoBehaviour
{
    // Start is called before the first frame update
    public Sprite[] stone;
    public static List<Sprite> stoneList = new List<Sprite>();
    void Start()
    {
        // Adds to the static list on every Start and never clears it, so entries pile up if the
        // scene loads again.
        for (int i = 0; i < stone.Length; i++)
        {
            stoneList.Add(stone[i]);
        }
    }

   
}
