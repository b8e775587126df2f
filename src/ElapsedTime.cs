using UnityEngine;

/// <summary>
/// This script records total elapsed time during a game.
/// </summary>
public class ElapsedTime : MonoBehaviour
{
    /// <summary>
    /// Static, so the running total survives scene loads and is shared by every instance; second
    /// and minute stay in 0..59.
    /// </summary>
    public static int hour;
    public static int minute;
    public static int second;
    private float timer;
    public static bool startTime = true;
    static ElapsedTime instance;

    void Awake()
    {
        // A reloaded start scene brings a new clock: it replaces the kept one and counts the new
        // game from zero.
        if (instance != null)
        {
            Destroy(instance.gameObject);
            hour = minute = second = 0;
        }
        instance = this;
        // Keeps the counter object alive across scene changes so timing is not reset.
        DontDestroyOnLoad(gameObject);
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.A))
        {
            print(minute);
            print(second);
        }
        if (startTime)
        {
            timer += Time.deltaTime;
            // Resetting to 0 drops any overshoot past one second, so the count runs slightly slow
            // at low frame rates.
            if (timer >= 1)
            {
                timer = 0;
                second++;
                if (second >= 60)
                {
                    second = 0;
                    minute++;
                    if (minute >= 60)
                    {
                        minute = 0;
                        hour++;
                    }
                }
            }
        }
    }
}
