/*
 * Sets up a level scene from the static currentLevel. It keeps only that level's items, moves the
 * player to that level's spawn point, and shows logs, boxes and extra scenery only for certain
 * levels. blockOut is shown in Awake and hidden in Start once the player is placed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlayerPositionManager : MonoBehaviour
{
    /// <summary>
    /// Written by LevelLockManager.startLevel before the scene loads, and used as an index into
    /// levelItems and playerPositions.
    /// </summary>
    public static int currentLevel = 0;

    public GameObject logs;
    public GameObject boxes;
    public GameObject extra;

    public GameManager mGameManager;
    public GameObject[] playerPositions;
    public GameObject[] levelItems;
    public GameObject playerHolder;
    public GameObject blockOut;
    public bool isTesting;
    public int num;
   
    void Awake()
    {
        // In testing, the inspector value num replaces the stored level.
        if (isTesting)
        {
            currentLevel = num;
        }
        blockOut.SetActive(true);

        if (currentLevel >= 4) {
            extra.SetActive(true);
        }
        else
        {
            extra.SetActive(false);
        }
        

    }

    void Start()
    {
        
        showHideLevelItems(currentLevel);
        playerPosition();
        if (currentLevel == 5)
        {
            logs.SetActive(true);
        }
        else
        {
           Destroy(logs);
        }

        if (currentLevel == 8)
        {
            boxes.SetActive(true);
        }
        else
        {
            Destroy(boxes);
        }


    }

    void playerPosition()
    {
        setPlayerPosition(currentLevel);
        blockOut.SetActive(false);
    }

    void showHideLevelItems(int num)
    {

        // Every item except the one at index num is destroyed, so an out-of-range num leaves no
        // items.
        for (int i = 0; i < levelItems.Length; i++)
        {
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
        // If no index matches, playerHolder keeps its position in the scene.
        for (int i = 0; i < playerPositions.Length; i++)
        {
            if (i == num)
            {
                playerHolder.transform.position = playerPositions[i].transform.position;
                playerHolder.transform.rotation = playerPositions[i].transform.rotation;

                
            }
            else
            { }
        }
    }
}
