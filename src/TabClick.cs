/*
 * Plays the BUTTON5 sound whenever this object receives OnClick.
 */
using UnityEngine;

public class TabClick : MonoBehaviour
{
    void OnClick()
    {
        Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON5);
    }
}
