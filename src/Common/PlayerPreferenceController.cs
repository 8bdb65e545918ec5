/*
 * Keeps the player's audio setting in a JSON file under the persistent data path and mirrors it
 * onto the global listener volume. Awake loads the file. When the file is missing or unparsable,
 * Load falls back to audio on and writes that default back. SetIsAudioEnabled updates the model,
 * the volume and the event manager, then saves, and quitting the application saves again. The
 * shared playerData instance is replaced wholesale on a successful load.
 */
using System;
using System.IO;
using UnityEngine;

namespace Common
{
    public class PlayerPreferenceController : SingletonManager<PlayerPreferenceController>
    {
        /// <summary>
        /// When set, Load deletes any saved file first, so the defaults are rebuilt and saved.
        /// </summary>
        public bool clearFile;
        [HideInInspector]
        public PlayerDataModel playerData;

        string dataFile = "PlayerPreferenceController.dat";

        System.Type myType;

        public void SetIsAudioEnabled(bool isEnabled)
        {
            playerData.isAudioEnabled = isEnabled;

            if (isEnabled)
            {
                AudioListener.volume = 1.0f;
                
                PlayerPreferenceEventManager.Instance.AudioEnabled();
            }
            else
            {
                AudioListener.volume = 0.0f;
                
                PlayerPreferenceEventManager.Instance.AudioDisabled();
            }

            Save();
        }
        
        public bool GetIsAudioEnabled()
        {
            if(g.mute)
            {
                return false;
            }
            
            return true;
        }
        
        /// <summary>
        /// The model exists before Load runs, so the fallback branch can set its flag directly.
        /// </summary>
        protected PlayerPreferenceController() 
        { 
            playerData = new PlayerDataModel();
        }
        
        private void Awake()
        {
            Debug.LogFormat("dataFile = {0}", dataFile);
            
            Load ();
        }

        private void OnApplicationQuit()
        {
            Save ();

            Debug.LogFormat ("{0}: OnApplicationQuit - Save()", dataFile);
        }

        public void Save()
        {
            File.WriteAllText(Application.persistentDataPath + "/" + dataFile, JsonUtility.ToJson(playerData));

            Debug.LogFormat ("{0} save complete", dataFile);
        }

        public void Load()
        {
            if (clearFile == true) 
            {
                if (File.Exists(Application.persistentDataPath + "/" + dataFile))
                {
                    File.Delete (Application.persistentDataPath + "/" + dataFile);
                }
            }

            PlayerDataModel loadedData = null;

            if(File.Exists(Application.persistentDataPath + "/" + dataFile))
            {
                try
                {
                    loadedData = JsonUtility.FromJson<PlayerDataModel>(File.ReadAllText(Application.persistentDataPath + "/" + dataFile));
                }
                catch (ArgumentException)
                {
                    loadedData = null;
                }
            }

            if (loadedData != null)
            {
                playerData = loadedData;
            }
            else
            {
                // Audio defaults to on and is written straight back, so the next launch finds a
                // valid file.
                playerData.isAudioEnabled = true;
                Save();
            }

            // Applied on every load so the volume matches the stored flag: 1 for on, 0 for off.
            AudioListener.volume = playerData.isAudioEnabled ? 1.0f : 0.0f;

            Debug.LogFormat ("{0} load complete", dataFile);
            Debug.LogFormat ("playerData.isAudioEnabled = {0}", playerData.isAudioEnabled);
        }
    }
}
