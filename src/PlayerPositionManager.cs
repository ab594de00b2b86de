/*
 * Sets up a level scene from the static currentLevel. The level's item group is kept and every
 * other group is destroyed, then after 0.2 seconds the player is placed at that level's spawn.
 */
using UnityEngine;

public class PlayerPositionManager : MonoBehaviour
{


    public bl_MiniMap miniMap;
    public GameManager mGameManager;
    public GameObject[] playerPositions;
    public GameObject[] levelItems;
    public GameObject playerHolder;
    public GameObject blockOut;
    /// <summary>
    /// Static so the choice made on level select or in nextLevel survives scene loads.
    /// </summary>
    public static int currentLevel;
    public int num;

    void Awake()
    {

    }

    // Use this for initialization
    void Start()
    {
        showHideLevelItems(currentLevel);
        Invoke("playerPosition", 0.2f);

    }

    void playerPosition()
    {
        setPlayerPosition(currentLevel);
    }

    void showHideLevelItems(int num)
    {

        for (int i = 0; i < levelItems.Length; i++)
        {
            // Only the group at index num is activated; every other one is removed for good.
            if (i == num)
            {
                levelItems[i].SetActive(true);

            }
            else
            {
                Destroy(levelItems[i]);
            }
        }
    }

    void setPlayerPosition(int num)
    {

        for (int i = 0; i < playerPositions.Length; i++)
        {
            if (i == num)
            {
                // The player is the first child of playerHolder. It takes the spawn's position and
                // rotation, and the minimap then follows it.
                playerHolder.transform.GetChild(0).gameObject.transform.position = playerPositions[i].transform.position;
                playerHolder.transform.GetChild(0).gameObject.transform.rotation = playerPositions[i].transform.rotation;
                miniMap.m_Target = playerHolder.transform.GetChild(0).gameObject;
            }
            else
            {
                // Spawn markers other than the chosen one are hidden.
                playerPositions[i].SetActive(false);
            }
        }
    }

}
