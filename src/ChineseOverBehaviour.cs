/*
 * Plays the end-of-level screen. Start skins a DragonBones armature with three kinds of image:
 * five images downloaded for the level, a right or wrong mark for each of five positions taken
 * from ChineseSceneHelper.dicWrong, and the lesson image. It then starts a star animation and the
 * first narration clip. Armature completion events step through the star stages in
 * animationEventHandler, and the last stage sets showStarComplete. The narration callback sets
 * playDubComplete. ShowGold proceeds only once both flags are set, so whichever finishes second
 * reveals the gold animation, plays the second narration and scales in the return button.
 */
using System.Collections;
using System.Collections.Generic;
using DragonBonesDORSAVIK;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

public class ChineseOverBehaviour : MonoBehaviour
{
    public UnityArmatureComponent armatureAnim;
    public GameObject goldAnim;
    public GameObject tips;
    public GameObject obj;

    //声音
    public AudioSource audioEffects;
    public AudioSource audioStar;
    public AudioSource audioDub;

    //按钮
    public GameObject btnReturn;

    private int newStar;
    private int levelId;

    private UnityArmatureComponent armatureGold;
    private bool showStarComplete;//星星展示是否完成
    private bool playDubComplete;//旁白播放是否完成
    private bool isShowButton;

    void Start()
    {
        levelId = ChineseSceneHelper.LevelId;
        isShowButton = false;

        // Fallback that shows the return button after 5 seconds even if the star animation or
        // narration has not finished; the isShowButton guard makes the later call from ShowGold do
        // nothing.
        Invoke("ShowReturnButton", 5);

        // Each completed armature animation calls animationEventHandler, which picks the next star
        // stage.
        armatureAnim.AddEventListener("complete", animationEventHandler);
        AudioHelper.PlayAudio(audioEffects, "levelover_open");

        armatureGold = goldAnim.GetComponent<UnityArmatureComponent>();

        //加载五个字
        for (var i = 1; i <= 5; i++) {
            // Each image loads in its own coroutine, so the images may arrive in any order. The
            // callback gets the name back, so image "3" goes into slot "zi3". A failed download
            // never calls back, and that slot keeps its default display.
            StartCoroutine(LoadImage(i.ToString(), (name, texture) => {
                string slotName = "zi" + name;
                Slot slot = armatureAnim.armature.GetSlot(slotName);
                UnityFactory.factory.ReplaceSlotDisplay("levelover_star", armatureAnim.armatureName, slotName, slotName, slot, texture, null);
            }));
        }

        //添加错字皮肤
        IDictionary<int, int> dicWrong = ChineseSceneHelper.dicWrong;
        Texture2D textureWrong = Resources.Load<Texture2D>("Sprites/Level/levelover_wrong");
        Texture2D textureRight = Resources.Load<Texture2D>("Sprites/Level/levelover_right");
        List<ChineseInfo> chineseList = ChineseService.GetInstance().GetChineseByLevelId(levelId);
        for (var i = 1; i <= 5; i++) {
            string slotName = "a" + i;
            Slot slot = armatureAnim.armature.GetSlot(slotName);
            // A position missing from dicWrong counts as 0. Only values of 2 or more show the
            // wrong mark, so a position with value 1 still shows the right mark.
            int wordId = 0;
            if (dicWrong.ContainsKey(i)) {
                wordId = dicWrong[i];
            }
            if (wordId >= 2) {
                UnityFactory.factory.ReplaceSlotDisplay("levelover_star", armatureAnim.armatureName, slotName, slotName, slot, textureWrong, null);
            }
            else {
                UnityFactory.factory.ReplaceSlotDisplay("levelover_star", armatureAnim.armatureName, slotName, slotName, slot, textureRight, null);
            }

            if (chineseList.Count > i - 1) {
                int chineseId = chineseList[i - 1].wordId;
            }
        }

        //加载字节的图片
        Texture2D zjTexture = Resources.Load<Texture2D>("Sprites/LessonID/" + (10000 + levelId));
        Slot zjSlot = armatureAnim.armature.GetSlot("k");
        UnityFactory.factory.ReplaceSlotDisplay("levelover_star", armatureAnim.armatureName, "k", "k", zjSlot, zjTexture, null);

        newStar = 0;
        int nowStar = ChineseSceneHelper.Star;

        //星星动画
        if (newStar == 0) {
            // Animation "9" leads straight to "10", with no star stages. Animation "1" leads into
            // the chain "3", "5", "7", whose length depends on newStar.
            armatureAnim.animation.Play("9", -1);
        }
        else {
            armatureAnim.animation.Play("1", -1);
        }

        // The first narration clip finishing is one of the two conditions ShowGold waits for.
        AudioHelper.PlayAudio(audioDub, "Level/levelover_dub1", () => {
            playDubComplete = true;

            ShowGold();
        });
    }

    /// <summary>
    /// Trace with newStar = 2: "1" plays "3" with a star sound, then "5" with a star sound, then
    /// newStar is not above 2, so "6" plays and the flags are set. The final stages "4", "6", "8"
    /// and "10" are started with 0 play times, which loops them in DragonBones, and nothing chains
    /// after them.
    /// </summary>
    void animationEventHandler(string type, EventObject eventObject)
    {
        if (type == EventObject.COMPLETE) {
            string animationName = eventObject.animationState.name;
            if (animationName == "1") {
                armatureAnim.animation.Play("3", -1);
                AudioHelper.PlayAudio(audioStar, "Level/levelover_star");
            }
            else if (animationName == "3") {
                if (newStar > 1) {
                    armatureAnim.animation.Play("5", -1);
                    AudioHelper.PlayAudio(audioStar, "Level/levelover_star");
                }
                else {
                    armatureAnim.animation.Play("4", 0);
                    showStarComplete = true;
                    ShowGold();
                }
            }
            else if (animationName == "5") {
                if (newStar > 2) {
                    armatureAnim.animation.Play("7", -1);
                    AudioHelper.PlayAudio(audioStar, "Level/levelover_star");
                }
                else {
                    armatureAnim.animation.Play("6", 0);
                    showStarComplete = true;
                    ShowGold();
                }
            }
            else if (animationName == "7") {
                armatureAnim.animation.Play("8", 0);
                showStarComplete = true;
                ShowGold();
            }
            else if (animationName == "9") {
                armatureAnim.animation.Play("10", 0);
                showStarComplete = true;
                ShowGold();
            }
        }
    }

    void ShowGold()
    {
        // Called from both the narration callback and the final star stages. Only the later of the
        // two gets past this check, so the gold and second narration appear once.
        if (showStarComplete && playDubComplete) {
            // GetInt returns 0 for a missing key, so this block runs only on the first visit. The
            // tips show only if that first visit is level 1, but the key is set on any level.
            if (PlayerPrefs.GetInt("UserDefaultKey_LevelOver_Tips") == 0) {
                if (levelId == 1) {
                    tips.SetActive(true);
                }
                PlayerPrefs.SetInt("UserDefaultKey_LevelOver_Tips", 1);
            }

            goldAnim.SetActive(true);
            AudioHelper.PlayAudio(audioDub, "Level/levelover_dub2");

            ShowReturnButton();
        }
    }

    public void ClickReturn()
    {
        ChineseSceneHelper.ActionBack();
    }

    /**
     * 按钮从小到大显示
     */
    void ShowReturnButton()
    {
        // Reached both from the 5-second Invoke and from ShowGold; only the first call starts the
        // tween.
        if (isShowButton) {
            return;
        }
        isShowButton = true;

        // Scales the button up to full size over 0.5 s with a linear ease.
        iTweenUtil.ScaleTo(btnReturn, this.gameObject, Vector3.one, 0.5f, 0, "", iTween.EaseType.linear, iTween.LoopType.none);
    }

    public void ClickRePlay()
    {
    }

    /**
     * 分享
     * */
    public void ClickShare()
    {
    }

    /**
     * 加载图片
     * @imgName 图片名称
     * @callBack 回调
     * */
    private IEnumerator LoadImage(string imgName, System.Action<string, Texture2D> callBack)
    {
        // The image path is the level's common path plus "level_over/<name>.png", loaded through
        // the file protocol. On a network or HTTP error the error is logged and the callback is
        // skipped.
        string commonPath = RecommendResService.getInstance().GetCommonPath(levelId);
        string imageSrc = commonPath + "level_over/" + imgName + ".png";

        Texture2D texture2D = null;

        using (UnityWebRequest request = UnityWebRequestTexture.GetTexture(PathHelper.AddFileProtocol(imageSrc)))
        {
            yield return request.SendWebRequest();

            if (request.isNetworkError || request.isHttpError)
            {
                Debug.LogError("Error Downloading Texture2D" + request.error);
            }
            else
            {
                texture2D = DownloadHandlerTexture.GetContent(request);
            }
        }

        if (texture2D != null)
        {
            callBack(imgName, texture2D);
        }
    }
}
