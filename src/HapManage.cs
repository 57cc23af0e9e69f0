/*
 * Keeps a single instance that survives scene loads, with Scene_num set to 1 and Level_index
 * copied from ChineseSceneHelper.LevelId; Read_Config loads that level's Config/<level>/config.txt
 * JSON and splits its words field on commas into ReadList.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class ConfigInfo
{
	public string words;
}

public class HapManage : MonoBehaviour
{

	private static HapManage _instance;

	public int Scene_num;
	public int Level_index;
	public List<string> ReadList;

	void Awake()
	{
		// The last created instance wins; an earlier one kept across scene loads is destroyed.
		if (_instance != null && _instance != this)
			Destroy(_instance.gameObject);
		_instance = this;
		DontDestroyOnLoad(_instance.gameObject);
		Scene_num = 1;
		Level_index = ChineseSceneHelper.LevelId;
		Debug.Log(Level_index + "--Level_index");
		Debug.Log(ChineseSceneHelper.ChineseIndex + "--ChineseIndex");
	}

	public static HapManage Instance
	{
		get { return _instance; }
	}

	private void Read_Config()
	{
		Level_index = ChineseSceneHelper.LevelId;
		Debug.Log(Level_index + "--Level_index");

		TextAsset textAsset = ResourcesUtil.Load<TextAsset>("Config/" + Level_index + "/config.txt");
		ConfigInfo config = JsonUtility.FromJson<ConfigInfo>(textAsset.text);
		// Split keeps empty entries, so words "a,,b" gives three items with an empty middle one.
		ReadList = new List<string>(config.words.Split(','));
	}
}
