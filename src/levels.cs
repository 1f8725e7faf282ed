using UnityEngine;

/// <summary>
/// Sound and vibration for every mode: the modes set a static flag, and Update plays its sound once
/// and clears it. A sounders value of 0 means sound is on.
/// </summary>
public class levels : MonoBehaviour
{
    public static int sounders;
    public static bool isClkOn;
    public static bool uWinOn;
    public static bool uLoseOn;
    public AudioSource clicksound;
    public AudioSource winsound;
    public AudioSource losesound;

    void Update()
    {
        if (isClkOn)
        {
            clicksound.Play();
            isClkOn = false;
        }
        if (uWinOn)
        {
            winsound.Play();
            uWinOn = false;
        }
        if (uLoseOn)
        {
            losesound.Play();
            uLoseOn = false;
        }
    }

    public void vibrateing()
    {
        Handheld.Vibrate();
    }
}
