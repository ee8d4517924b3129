/*
 * Lazily created, process-wide holder of game state. Its private constructor leaves Instance as
 * the only way in, and because it is a plain class rather than a scene object, fields such as
 * Character, the level flags and FruitEatCount keep their values across scene loads.
 */
using UnityEngine;


public class GameManager
{
    static GameManager instance = null;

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

    public bool isBody;
    public int point;
    public int Myhome;
    public int SizzerCount;
    public bool MiniGameComp;
    public int Character;
    public int  BabyNo;
    public bool Injection, ThermaMeter, Stetho, Mask, EcgScreen, Tissue, Tube, Spray;
	public bool isFromMain, Home;
	public bool half;
	public bool  Cp;
    public int level;
    public bool level1, level2, level3, level4,level5,level6,level7;
	public bool replay;
	public bool  Cotton;
	public int FruitEatCount;
}
