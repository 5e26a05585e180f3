using UnityEngine;

// The player's settings and progress flags, kept in PlayerPrefs. Made on first use; making it loads
// the saved sound and voice settings (on by default) into GlobalVariable.
public class GameManager
{
	private static GameManager instance;

	public static GameManager Instance()
	{
		if (instance == null) {
			instance = new GameManager();
		}
		return instance;
	}

	private GameManager()
	{
		GlobalVariable.canSound = GetSoundOnOff();
		GlobalVariable.canSpeaker = PlayerPrefs.GetInt("SpeakerOnOff", 1);
	}

	public int GetSoundOnOff()
	{
		return PlayerPrefs.GetInt("SoundOnOff", 1);
	}

	public void SaveSoundOnOff()
	{
		SaveInt("SoundOnOff", GlobalVariable.canSound);
	}

	public void SaveSpeakerOnOff()
	{
		SaveInt("SpeakerOnOff", GlobalVariable.canSpeaker);
	}

	public void SaveOsLanguage()
	{
		PlayerPrefs.SetString("OsLanguage", GlobalVariable.osLanguage.ToString());
		PlayerPrefs.Save();
	}

	// With nothing saved yet, the language found on this device stands.
	public string GetUserSaveOsLanguage()
	{
		return PlayerPrefs.GetString("OsLanguage", GlobalVariable.osLanguage.ToString());
	}

	public bool GetHasGoneToMapFlag()
	{
		return PlayerPrefs.GetInt("HasGoneToMap", 0) == 1;
	}

	public void SaveHasGoneToMapFlag()
	{
		SaveInt("HasGoneToMap", 1);
	}

	public bool GetHasGoneToNewGameFlag(string gameName)
	{
		return PlayerPrefs.GetInt("HasGoneToNewGame" + gameName, 0) == 1;
	}

	public void SaveHasGoneToNewGameFlag(string gameName)
	{
		SaveInt("HasGoneToNewGame" + gameName, 1);
	}

	public void SaveHasGoneToD5Flag()
	{
		SaveInt("HasGoneToD5", 1);
	}

	public bool GetParentsZoneNewMsgHasRead()
	{
		return PlayerPrefs.GetInt("ParentsZoneNewMsgRead", 0) == 1;
	}

	public void SaveParentsZoneNewMsgFlag()
	{
		SaveInt("ParentsZoneNewMsgRead", 1);
	}

	// 1: the level is open.
	public int GetLevelOnOff(string levelKey)
	{
		return PlayerPrefs.GetInt(levelKey, 0);
	}

	public void SaveLevelOnOff(string levelKey, int onOff)
	{
		SaveInt(levelKey, onOff);
	}

	// 0 big cloud, 1 rain, 2 lightning.
	public int GetWeatherId()
	{
		return PlayerPrefs.GetInt("WeatherId", 0) % 3;
	}

	// Stores the next of the three weathers, so each visit brings another one.
	public void SaveWeatherId()
	{
		SaveInt("WeatherId", (GetWeatherId() + 1) % 3);
	}

	private void SaveInt(string key, int value)
	{
		PlayerPrefs.SetInt(key, value);
		PlayerPrefs.Save();
	}
}
