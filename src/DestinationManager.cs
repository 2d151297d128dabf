/*
 * Ends a level when an object with the configured Tag reaches this destination, reporting to
 * either ChallangeManager or GameManager as isChallageMode selects. A trigger hit switches
 * cameras, freezes the player after 1 second and completes after 3. A collision hit completes at
 * once. An object tagged "Oppo" reports an opponent win.
 */
using UnityEngine;


public class DestinationManager : MonoBehaviour
{
    public bool isChallageMode;
    private GameManager mGameManager;
    private ChallangeManager mChallangeManager;
    public GameObject carCamra, DestinationCamra;
    public string Tag;
    Rigidbody playerRigidbody;
    public GameObject player;



    void Awake()
    {
        DestinationCamra.SetActive(false);

    }
    // Use this for initialization
    void Start()
    {
        // Only the manager for the current mode is looked up, so isChallageMode must match the
        // scene or gameComplete and the opponent branch call a manager that was never assigned.
        if (isChallageMode)
        {
            mChallangeManager = FindObjectOfType<ChallangeManager>();

        }
        else
        {
            mGameManager = FindObjectOfType<GameManager>();
        }



    }

    /// <summary>
    /// This path skips the camera switch and the stop, and calls gameComplete immediately.
    /// </summary>
    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.CompareTag(Tag))
        {
            Debug.Log("inside the CollsionEnter" + col.gameObject.name);
            gameComplete();
        }
        else
        {
            return;
        }


    }

    void gameComplete()
    {
        if (isChallageMode)
        {
            mChallangeManager.levelComplete();
        }
        else
        {

            mGameManager.levelComplete();
        }





    }
    void showFireWorks()
    {


        DestinationCamra.SetActive(true);
        carCamra.SetActive(false);
    }

    void stopTheTruck()
    {

        playerRigidbody.isKinematic = true;
    }
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.CompareTag(Tag))
        {
            Debug.Log("inside the triggerEnter" + col.gameObject.name);
            showFireWorks();
            // Fetched here because stopTheTruck runs 1 second later and needs it. Invoke finds
            // methods by name, so these strings must match the method names.
            playerRigidbody = player.transform.GetComponent<Rigidbody>();
            Invoke("stopTheTruck", 1f);
            Invoke("gameComplete", 3);

        }
        else if (col.gameObject.CompareTag("Oppo"))
        {
            if (isChallageMode)
            {
                mChallangeManager.oppnentWon();
            }
            else
            {
                mGameManager.oppnentWon();
            }
        }
    }


}
