using UnityEngine;
using System.Collections;

/// <summary>
/// The story save, kept in PlayerPrefs: the level of the last checkpoint and the score reached
/// there. hasLevel, levelToLoad and scoreToApply mirror what is stored, so the menu, the level's
/// LoadParameters and the continue screen read them by name.
/// </summary>
[System.Serializable]
public class SaveGame : MonoBehaviour
{
	public bool hasLevel;
	public string levelToLoad = "";
	public float scoreToApply;

	public virtual void Awake()
	{
		ReadSave();
	}

	public virtual void Update()
	{
		ReadSave();
	}

	/// <summary>
	/// What this component held of an earlier session is dropped and read again from the store.
	/// </summary>
	public virtual void DeleteSavedSession()
	{
		hasLevel = false;
		levelToLoad = "";
		scoreToApply = 0;
		ReadSave();
	}

	public virtual void SaveParameters(string level, float score)
	{
		PlayerPrefs.SetString("Saved Level", level);
		PlayerPrefs.SetFloat("Saved Score", score);
		PlayerPrefs.Save();
		ReadSave();
	}

	public virtual void LoadGame()
	{
		Application.LoadLevel(hasLevel ? levelToLoad : "scene_1_extended");
	}

	public virtual void ClearData()
	{
		PlayerPrefs.DeleteKey("Saved Level");
		PlayerPrefs.DeleteKey("Saved Score");
		PlayerPrefs.Save();
		ReadSave();
	}

	private void ReadSave()
	{
		hasLevel = PlayerPrefs.HasKey("Saved Level");
		levelToLoad = PlayerPrefs.GetString("Saved Level", "");
		scoreToApply = PlayerPrefs.GetFloat("Saved Score", 0);
	}
}
