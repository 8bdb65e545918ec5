/*
 * Broadcasts an audio switch by scanning the scene's behaviours and calling the handler of each
 * one that implements the matching interface.
 */
using UnityEngine;

namespace Common
{
    // Tells the scene's behaviours that audio was turned on or off.
    public class PlayerPreferenceEventManager : SingletonManager<PlayerPreferenceEventManager>
    {
        public void AudioEnabled()
        {
            // FindObjectsOfType skips inactive objects, so those miss the call.
            foreach (MonoBehaviour b in FindObjectsOfType<MonoBehaviour>())
            {
                if (b is IAudioEnabled) ((IAudioEnabled)b).HandleAudioEnabledDelegate();
            }
        }

        public void AudioDisabled()
        {
            foreach (MonoBehaviour b in FindObjectsOfType<MonoBehaviour>())
            {
                if (b is IAudioDisabled) ((IAudioDisabled)b).HandleAudioDisabledDelegate();
            }
        }
    }
}
