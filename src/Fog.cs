/*
 * Drives RenderSettings.fogColor. ChangeFogColor sets the colour immediately and sets the target.
 * After OnGameStart, every changeColorInterval seconds Update moves the current colour a small
 * fraction toward the target.
 */
using UnityEngine;

public class Fog : MonoBehaviour
{
    private Color colorCurrent;
    private Color colorEnd;
    private Color colorStart;
    private bool isWorking;

    [SerializeField] private float changeColorInterval = 2.0f;

    [SerializeField] private float colorChangeSpeed = 0.1f;
    /// <summary>
    /// Compared against Time.timeSinceLevelLoad.
    /// </summary>
    private float nextColorChangeTime;

    private void Start()
    {
        ChooChoo.GameController.Instance.OnGameStart += StartWorking;
    }


    private void Update()
    {
        if (!isWorking) return;

        if (Time.timeSinceLevelLoad < nextColorChangeTime)
        {
            return;
        }


        // Waits a full interval between steps, counted from this frame.
        nextColorChangeTime = Time.timeSinceLevelLoad + changeColorInterval;


        // The step uses only the current frame's deltaTime. At 60 fps with speed 0.1, that is
        // about 0.0017 of the remaining gap every 2 seconds.
        float step = Time.deltaTime * colorChangeSpeed;
        colorCurrent = Color.Lerp(colorCurrent, colorEnd, step);

        SetFogColor(colorCurrent);
    }

    private void StartWorking()
    {
        // The first change comes one full interval after the game starts.
        nextColorChangeTime = Time.timeSinceLevelLoad + changeColorInterval;

        isWorking = true;
    }

    /// <summary>
    /// Sets the fog colour at once to startColor and then drifts it toward endColor.
    /// </summary>
    public void ChangeFogColor(Color startColor, Color endColor)
    {
        colorStart = startColor;
        colorEnd = endColor;

        colorCurrent = colorStart;

        SetFogColor(colorCurrent);
    }

    private void SetFogColor(Color color)
    {
        RenderSettings.fogColor = color;
    }

    void OnDestroy()
    {
        // An error while unsubscribing, such as a missing controller, is swallowed.
        try
        {
            ChooChoo.GameController.Instance.OnGameStart -= StartWorking;
        }
        catch
        {
        }
    }
}
