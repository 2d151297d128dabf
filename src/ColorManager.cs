/*
 * Applies a car body color picked from a palette and chooses the next scene by
 * SocailManager.MODE_NAME. SELECTED_COLOR is static, so it outlives scene loads, and Awake paints
 * bodyMaterial with it on each load.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class ColorManager : MonoBehaviour
{
    public Color[] colors;
    public static Color SELECTED_COLOR = Color.white;
    public GameObject colorHolder, rimHolder;
    private string rewardVideoAD;
    public Material bodyMaterial;
    public GameObject loading;

    void Awake()
    {
        loading.SetActive(false);
        colorHolder.SetActive(true);
        rimHolder.SetActive(false);
        bodyMaterial.color = SELECTED_COLOR;
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {


    }

    public void setColor(int colorNumber)
    {
        // colorNumber must be a valid index into colors; for example, 2 picks colors[2].
        SELECTED_COLOR = colors[colorNumber];
        bodyMaterial.color = SELECTED_COLOR;
    }

    public void backToMain()
    {
        Application.LoadLevel("startMenu");
    }

    /// <summary>
    /// levelName is used only in "myOffroad" mode. Challenge mode goes to clevelSelection without
    /// showing the loading object, and every other mode loads newLoading.
    /// </summary>
    public void gotoLevel(string levelName)
    {
        if (SocailManager.MODE_NAME == "myOffroad")
        {


            loading.SetActive(true);

            Application.LoadLevel(levelName);
        }
        else if (SocailManager.MODE_NAME == "chanllageMode")
        {
            Application.LoadLevel("clevelSelection");


        }
        else
        {

            loading.SetActive(true);
            Application.LoadLevel("newLoading");
        }



    }















}
