/*
 * Drives the buttons of the recommendation list. On start, a button shows its app's thumbnail. A
 * click either opens the installed app, or records the chosen type and level in static helper
 * fields and then loads the "AppRecommendDetails" scene, which reads them from there.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class AppRecommendListButClick : MonoBehaviour
{
    public AppRecommendType appRecommendType;

    void Start()
    {
        AppInfo info = AppListService.getInstance().GetInfo(appRecommendType);
        // With no info or an empty thumbnail, the image stays as laid out in the scene; otherwise
        // a child named "imgTitle" with an Image must exist, or the calls below throw.
        if (info == null || string.IsNullOrEmpty(info.Thumb))
            return;
        var title = gameObject.transform.Find("imgTitle");
        Image titleImage = title.GetComponent<Image>();
        AsyncImageBehaviour.GetInstance().SetImage(info.Thumb, titleImage);
    }

    public void ClickMath()
    {
        AppRecommendType type = AppRecommendType.Math;
        // An installed app is opened directly and no scene state is changed.
        if (AppListService.getInstance().CheckAppInstall(type))
        {
            AppRecommendHelper.GoToApp(type);
            return;
        }
        AppRecommendHelper.appType = type;
        // Each subject has a fixed level id (Chinese 1, Math 2, English 3, Spell 4, Paradise 5).
        // It is written here and, except for Paradise, also into that subject's own scene helper.
        AppRecommendHelper.LevelId = 2;
        MathSceneHelper.LevelId = 2;
        SceneManager.LoadScene("AppRecommendDetails");
    }
    public void ClickEnglish()
    {
        AppRecommendType type = AppRecommendType.English;
        if (AppListService.getInstance().CheckAppInstall(type))
        {
            AppRecommendHelper.GoToApp(type);
            return;
        }
        AppRecommendHelper.appType = type;
        AppRecommendHelper.LevelId = 3;
        EnglishSceneHelper.LevelId = 3;
        SceneManager.LoadScene("AppRecommendDetails");
    }
    public void ClickChinese()
    {
        AppRecommendType type = AppRecommendType.Chinese;
        if (AppListService.getInstance().CheckAppInstall(type))
        {
            AppRecommendHelper.GoToApp(type);
            return;
        }
        AppRecommendHelper.appType = type;
        AppRecommendHelper.LevelId = 1;
        ChineseSceneHelper.LevelId = 1;
        SceneManager.LoadScene("AppRecommendDetails");
    }
    public void ClickSpell()
    {
        AppRecommendType type = AppRecommendType.Spell;
        if (AppListService.getInstance().CheckAppInstall(type))
        {
            AppRecommendHelper.GoToApp(type);
            return;
        }
        AppRecommendHelper.appType = type;
        AppRecommendHelper.LevelId = 4;
        SpellSceneHelper.LevelId = 4;
        SceneManager.LoadScene("AppRecommendDetails");
    }

    public void ClickParadise()
    {
        AppRecommendType type = AppRecommendType.Paradise;
        if (AppListService.getInstance().CheckAppInstall(type))
        {
            AppRecommendHelper.GoToApp(type);
            return;
        }
        // Unlike the other buttons, no subject scene helper is given the level here.
        AppRecommendHelper.appType = type;
        AppRecommendHelper.LevelId = 5;
        SceneManager.LoadScene("AppRecommendDetails");
    }

    // Update is called once per frame
    void Update()
    {

    }
}
