using System.IO;
using EazyTools.SoundManager;
using UnityEngine;

/// <summary>
/// Loads the player's data when the scene wakes and saves or loads it on request, as a JSON file
/// under the persistent data folder. With no file the defaults stand.
/// </summary>
public class PlayerProfile : MonoBehaviour
{
    public PlayerData playerData = new PlayerData();

    private string m_filePath => Path.Combine(Application.persistentDataPath, "playerData.json");

    void Awake()
    {
        Load();
    }

    void OnEnable()
    {
        this.AddEventListenerGlobal<PlayerProfileDataEvent>(OnPlayerProfileDataEvent);
    }

    void OnDisable()
    {
        this.RemoveEventListenerGlobal<PlayerProfileDataEvent>(OnPlayerProfileDataEvent);
    }

    void OnPlayerProfileDataEvent(PlayerProfileDataEvent e)
    {
        if (e.profileAction == PlayerProfileDataEnums.Save)
            File.WriteAllText(m_filePath, JsonUtility.ToJson(playerData));
        else if (e.profileAction == PlayerProfileDataEnums.Load)
            Load();
    }

    void Load()
    {
        if (File.Exists(m_filePath))
            JsonUtility.FromJsonOverwrite(File.ReadAllText(m_filePath), playerData);

        // Nothing else applies the saved sound setting at start.
        SoundManager.globalSoundsVolume = playerData.sfxOn ? 1f : 0f;
    }
}
