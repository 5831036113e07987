/*
 * Holds state shared across scripts: dough rolling progress, stage flags, the topping flag and a
 * timer.
 */
using UnityEngine;

public class GameManager
{
    private static GameManager instance;
    
    public float f_Rolling;
    public float f_RollingY;
    public float f_yRollSave;

    public bool b_OnX;
    public bool b_OnY;

	public float f_Mask;

	public bool b_Topping;


	public bool b_Switch1;
	public bool b_Switch2;

	public float TimerObject = 60;

    public bool isAdReady;

    private int Counter;

    private GameManager()
    {

    }

    public static GameManager Instance
    {
        get
        {
            // The single instance is created on first access and reused; the private constructor
            // blocks any other instance.
            if (instance == null)
            {
                instance = new GameManager();
            }
            return instance;
        }
    }

}
