/*
 * Static helpers that drive level scene transitions through the LoadingCtrl singleton: each method
 * builds a loader object, registers it with AddScene and, except for a preload, starts it with
 * GoLoading. The scene, shared levelresources and level assembly paths are all derived from
 * GameId, so GameId must be set before LoadFirstScene or LoadScene. Level loaders carry ActionBack
 * as their callback, which swaps in a loader that returns to LevelScene.
 */
using UnityEngine;
using System.Collections;

public class LevelSceneHelper
{
	public static int GameId{ get; set;}
	public static bool ForbidPauseScene=false;
	public static int Star=0;
	public static bool isUpdateLevelStatus = false;

	/// <summary>
	/// 加载游戏第一个场景
	/// </summary>
	public static void LoadFirstScene()
	{
		string sceneName="scene_1";
		string scenePath=PathHelper.GetResourceFilePath(GameId,sceneName);
		string assetPath=PathHelper.GetResourceFilePath(GameId,"levelresources");
		string assemblyPath=PathHelper.GetLevelDllPath(GameId);
		var loadHotPatchCtrl=new LoadHotPatchCtrl();
		// Only the first scene sets clearMainResources to true, while LoadScene keeps it false for
		// later scenes of the same level.
		loadHotPatchCtrl.clearMainResources=true;
		loadHotPatchCtrl.LoadSceneType=LoadingType.Loading1;
		loadHotPatchCtrl.ScenePath=scenePath;
		loadHotPatchCtrl.AssetPath=assetPath;
		loadHotPatchCtrl.AssemblyPath=assemblyPath;
		loadHotPatchCtrl.SceneName=sceneName;
		loadHotPatchCtrl.ActionBack=ActionBack;
		LoadingCtrl.getInstance().AddScene(loadHotPatchCtrl);
		LoadingCtrl.getInstance().GoLoading();
	}

	/// <summary>
	/// 加载场景
	/// </summary>
	/// <param name="sceneName">Scene name.</param>
	/// <param name="immediately">如果为false，则预加载场景，不立即跳转到该场景.</param>
	public static void LoadScene(string sceneName,bool immediately=true)
	{
        string scenePath = PathHelper.GetResourceFilePath(GameId, sceneName);
        string assetPath = PathHelper.GetResourceFilePath(GameId, "levelresources");
        string assemblyPath = PathHelper.GetLevelDllPath(GameId);

        var loadHotPatchCtrl = new LoadHotPatchCtrl();
        loadHotPatchCtrl.clearMainResources = false;
        loadHotPatchCtrl.LoadSceneType = LoadingType.Loading1;
        loadHotPatchCtrl.ScenePath = scenePath;
        loadHotPatchCtrl.AssetPath = assetPath;
        loadHotPatchCtrl.AssemblyPath = assemblyPath;
        loadHotPatchCtrl.SceneName = sceneName;
        loadHotPatchCtrl.ActionBack = ActionBack;
        LoadingCtrl.getInstance().AddScene(loadHotPatchCtrl);
		// When immediately is false the loader stays registered and waits until a later GoLoading
		// call starts it.
		if(immediately)
        	LoadingCtrl.getInstance().GoLoading();
    }

	/// <summary>
	/// 点击返回按钮
	/// </summary>
	public static void ActionBack()
	{
        GameManager.Instance.HideBtnBack();
		var loadBackScene=new LoadBackSceneCtrl();
		loadBackScene.ClearResources=true;
		loadBackScene.LoadSceneType=LoadingType.Loading1;
		loadBackScene.BackSceneName="LevelScene";
		// RemoveScene is called before AddScene, so the back loader is added only after the
		// current entry has been removed.
		LoadingCtrl.getInstance().RemoveScene();
		LoadingCtrl.getInstance().AddScene(loadBackScene);
		GoLoading();
    }

    public static void GoLoading()
    {
        LoadingCtrl.getInstance().GoLoading();
    }

	/// <summary>
	/// 游戏完成
	/// </summary>
	public static void Complete()
	{
		Debug.Log("Complete");
        GameManager.Instance.HideBtnBack();
        // The coroutine is hosted on GameManager.Instance because this static class cannot run
        // coroutines itself, and the LevelEnd prefab appears after a one-second delay.
        GameManager.Instance.StartCoroutine(PlayLanbetro());
	}

	static IEnumerator PlayLanbetro()
	{
		yield return new WaitForSeconds(1f);
		// If Prefabs/LevelEnd is not in a Resources folder, Resources.Load returns null and
		// Instantiate then throws.
		GameObject.Instantiate((GameObject)Resources.Load("Prefabs/LevelEnd"));
	}

	public static void GoMainScene()
	{
		LoadingCtrl.getInstance().RemoveScene();
		// Progress for the current GameId is saved before LevelScene is loaded with clearResources
		// set to true.
		ProgressService.getInstance().UpdateProgressForGameId(GameId);
        LoadPackageSceneCtrl loadBackMainScene = new LoadPackageSceneCtrl();
        loadBackMainScene.LoadSceneType = LoadingType.Loading1;
        loadBackMainScene.sceneName = "LevelScene";
        loadBackMainScene.clearResources = true;
        LoadingCtrl.getInstance().AddScene(loadBackMainScene);
        LoadingCtrl.getInstance().GoLoading();
	}
}
