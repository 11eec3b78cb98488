/*
 * SoundOn and SoundOff store a volume of 1 or 0 under the "Volume" PlayerPrefs key and apply it to
 * the global AudioListener by reading it back. soundCheck swaps to the off button only when the
 * listener is muted and never reactivates the on button.
 */
using System;

/// <summary>
/// This handles the sound control buttons.
/// </summary>
[Serializable]
public class UI_soundControl_script : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject soundOnButton;
    public UnityEngine.GameObject soundOffButton;

    public virtual void SoundOn()
    {
        UnityEngine.PlayerPrefs.SetFloat("Volume", 1f);
        UnityEngine.AudioListener.volume = UnityEngine.PlayerPrefs.GetFloat("Volume");
    }
    public virtual void SoundOff()
    {
        UnityEngine.PlayerPrefs.SetFloat("Volume", 0);
        UnityEngine.AudioListener.volume = UnityEngine.PlayerPrefs.GetFloat("Volume");
    }
    public virtual void soundCheck()
    {
        // The exact comparison with 0 matches because SoundOff stores exactly 0.
        if (UnityEngine.AudioListener.volume == 0)
        {
            soundOnButton.SetActive(false);
            soundOffButton.SetActive(true);
        }
    }
    public virtual void Main()
    {
    }
}
