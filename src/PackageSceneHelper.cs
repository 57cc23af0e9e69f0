/*
 * Static helpers that load package scenes through the LoadingCtrl singleton with
 * LoadPackageSceneCtrl loaders, with a flag that chooses whether shared resources are cleared.
 * LoadMainScene returns to LevelScene without clearing them.
 */
using UnityEngine;

public class PackageSceneHelper
{
	/// <summary>
	/// 加载视频
	/// </summary>
	/// <param name="videoPath">Video path.</param>
	public static void LoadVideo (string videoPath, string videoName)
	{
        string path = PathHelper.AddFileProtocol(videoPath);
    }

	/// <summary>
	/// 加载场景
	/// </summary>
	/// <param name="sceneName">场景名称</param>
	/// <param name="clearResource">是否清除Traffic程序集、公共Bundle等资源</param>
	public static void LoadScene(string sceneName,bool clearResource=false)
	{
		// The registered entry is removed first, and loading then starts at once through
		// GoLoading.
		LoadingCtrl.getInstance().RemoveScene();
		var loadMainPackageScene=new LoadPackageSceneCtrl();
		loadMainPackageScene.sceneName = sceneName;
		loadMainPackageScene.LoadSceneType=LoadingType.Loading1;
		loadMainPackageScene.clearResources=clearResource;
		LoadingCtrl.getInstance().AddScene(loadMainPackageScene);
		GoLoading();
    }

    public static void GoLoading()
    {
        LoadingCtrl.getInstance().GoLoading();
    }

	public static void LoadMainScene()
	{
		LoadingCtrl.getInstance().RemoveScene();
		LoadScene("LevelScene");
	}
}
