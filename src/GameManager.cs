/*
 * Singleton holding shared game state in public fields; being a plain class with a static
 * instance, it persists across scene loads. Instance creates it on first read, and fields start at
 * their declared values, such as questionCounter 1 and _CounterCircle 100.
 */
using UnityEngine;

public class GameManager
{
    private static GameManager instance;
    public bool check;
    public bool b_isRateCall;

    public string currentBoxName, currentRibbonName,sceneName;
    public int questionCounter = 1;
    public Vector2 oldPos;

    public int _CounterCircle = 100;
	public int i;
	public string clickedObjectName;
	public bool s1,s2,s3;
	public int counter_3_2;
public int giftNumber;
	public int fact;
	public bool set_prefab;
    

    GameManager()
    {
    }

    public static GameManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameManager();
            }
            return instance;
        }
    }

   
}
