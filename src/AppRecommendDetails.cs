/*
 * Shows the detail page for the selected app by spawning that app type's scroll prefab into the
 * container. The back button sends the user to the scene recorded in AppRecommendHelper.BackScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// 推荐应用详情页
/// </summary>
public class AppRecommendDetails : MonoBehaviour {

	public GameObject container;
	// Use this for initialization
	void Start () {
		// Defaults to ChineseScroll when appType matches none of the branches below.
		string prefabPath = "ChineseScroll";
		if (AppRecommendHelper.appType == AppRecommendType.Chinese) {
			prefabPath = "ChineseScroll";
		} else if (AppRecommendHelper.appType == AppRecommendType.Math) {
			prefabPath = "MathScroll";
		} else if (AppRecommendHelper.appType == AppRecommendType.English) {
			prefabPath = "EnglishScroll";
		} else if (AppRecommendHelper.appType == AppRecommendType.Spell) {
			prefabPath = "SpellScroll";
		} else if (AppRecommendHelper.appType == AppRecommendType.Paradise) {
			prefabPath = "ParadiseScroll";
		}
		RectTransform rectTransform = GameObject.Instantiate(Resources.Load<GameObject>("Prefabs/"+prefabPath)).GetComponent<RectTransform>();
		rectTransform.transform.parent = container.transform;
		rectTransform.anchoredPosition3D = new Vector3 (0, 0, 0);
		rectTransform.localScale = new Vector3 (1, 1, 1);
	} 
	public void ClickBack(){
		// An empty BackScene returns to the AppRecommend scene; "MainScene" uses its own loader,
		// and any other name goes through PackageSceneHelper.LoadScene.
		if (!string.IsNullOrEmpty(AppRecommendHelper.BackScene)) {
			if(AppRecommendHelper.BackScene == "MainScene"){
				PackageSceneHelper.LoadMainScene ();
				return;
			}
			PackageSceneHelper.LoadScene(AppRecommendHelper.BackScene,false);
		} else {
			SceneManager.LoadScene ("AppRecommend");
		}
	}
}
