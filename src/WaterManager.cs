/*
 * Picks scene detail from the RAM tier. Awake hides both water objects and the trees. Start then
 * enables either the high or the low set and sets the camera's far clip plane. Finally it hides
 * all water on early levels.
 */
using UnityEngine;

public class WaterManager : MonoBehaviour {

    public GameObject lowWater;
    public GameObject highWater;
    public GameObject trees;
    public GameObject crows;
    public GameObject BigBoat;
    public GameObject fisingBoat;
    public GameObject rock;
    public Camera hailCam;

   void Awake(){

        lowWater.SetActive(false);
        highWater.SetActive(false);
        trees.SetActive(false);

    }

	void Start () {

        // Only a highEnd value of exactly 1 selects the high profile; any other value falls to the
        // low one.
        if (RamManager.highEnd == 1)
        {

            highMemory();
        }
        else{

            lowMemory();
        }
        // This check runs after the profile is chosen, so on levels up to 2 it overrides whichever
        // water was just enabled.
        if (PlayerPositionManager.currentLevel <= 2)
        {
            hideWater();
        }

	}

    void lowMemory()
    {

        lowWater.SetActive(true);
        trees.SetActive(false);
        BigBoat.SetActive(false);
        fisingBoat.SetActive(false);
        crows.SetActive(false);
        rock.SetActive(false);
        // The low profile cuts the view distance to 200, against 500 in the high profile.
        hailCam.farClipPlane = 200;

    }

    void highMemory()
    {
        highWater.SetActive(true);
        trees.SetActive(true);
        // The high profile does not toggle the boats, crows or rock, so they keep their scene
        // state.
        hailCam.farClipPlane = 500;

    }

    void hideWater()
    {

        lowWater.SetActive(false);
        highWater.SetActive(false);
    }


}
