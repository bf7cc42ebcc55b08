/// <summary>
/// The state that all screens share: made on first use, it lives for the whole run.
/// </summary>
public class GameManager
{
    static GameManager instance;

    public static GameManager Instance
    {
        get
        {
            if (instance == null)
                instance = new GameManager();
            return instance;
        }
    }

    public bool char1, char2, truck1, truck2;
    public bool tool1, tool2, tool3, tool4, tool5, tool6;
    public bool weld1, weld2, weld3;
    public bool tyre1air, tyre2air, tyre3air;
    public bool tyre1aircomplete, tyre2aircomplete, tyre3aircomplete;
    public bool scratch1, scratch2, scratch3;
    public bool scratch1complete, scratch2complete, scratch3complete;
}
