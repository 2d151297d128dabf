/*
 * Switches the scene between day, night and rain presets. Each preset sets the skybox, ambient
 * colour, directional light, crows and rain object. It then rewrites the sideways grip of every
 * listed wheel collider through one shared friction curve. Awake only hides the rain, so other
 * code must call a preset to set the look.
 */
using UnityEngine;
using UnityEngine.UI;

public class WeatherManager : MonoBehaviour
{
    public WheelCollider[] wheelsCollders;
    /// <summary>
    /// This struct is reused across calls, and every field that changeSlip sets is overwritten each
    /// time.
    /// </summary>
    private WheelFrictionCurve friction;
    public Color dayTimeColor;
    public GameObject crows;
    public GameObject Rain;
    public Material DaySkyBox;
    public Material NightSkyBox;
    public Material RainSkyBox;
    public Light DirectionLight;

    void Awake()
    {

        Rain.SetActive(false);

    }



    public void DayTime()
    {
        RenderSettings.skybox = DaySkyBox;
        crows.SetActive(true);
        Rain.SetActive(false);
        RenderSettings.ambientIntensity = 1.0f;
        RenderSettings.ambientSkyColor = dayTimeColor;
        DirectionLight.intensity = 1.2f;
        // A grip value of 1 gives full peak sideways grip. Day and night share this value, and
        // only rain lowers it.
        changeSlip(1);


    }

    public void NightTime()
    {
        RenderSettings.skybox = NightSkyBox;
        // Night and rain use the same ambient colour.
        RenderSettings.ambientSkyColor = Color.HSVToRGB(0.1349481f, 0.1747524f, 0.1764706f);
        crows.SetActive(false);
        Rain.SetActive(false);
        // NightTime never sets ambientIntensity, so it keeps the value from the previous preset,
        // such as 0 after rain.
        DirectionLight.intensity = 0.0f;
        changeSlip(1);

    }

    public void itsRaining()
    {

        Rain.SetActive(true);
        RenderSettings.skybox = RainSkyBox;
        RenderSettings.ambientSkyColor = Color.HSVToRGB(0.1349481f, 0.1747524f, 0.1764706f);
        RenderSettings.ambientIntensity = 0.0f;
        crows.SetActive(false);
        DirectionLight.intensity = 0.0f;
        // A value of 0.1 lowers the peak sideways grip to a tenth of the day value, so wheels
        // slide much more easily in rain.
        changeSlip(0.1f);

    }

    void changeSlip(float value)
    {
        // Grip (friciton) between tires and surface
        friction.extremumSlip = 0.3f;
        // Only the peak value depends on the preset; the slip points, asymptote and stiffness stay
        // fixed.
        friction.extremumValue = value;

        friction.asymptoteSlip = 0.5f;
        friction.asymptoteValue = 0.8f;
        friction.stiffness = 1.5f;

        // Only sideways friction is replaced; forward friction on each wheel stays as configured.
        for (int i = 0; i < wheelsCollders.Length; i++)
        {
            wheelsCollders[i].sidewaysFriction = friction;
        }
    }



}
