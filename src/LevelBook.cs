/*
 * Plays the book transition shown between lessons. The book armature plays stages "1", "2" and
 * "3", and entering "3" starts FlyCardCoroutine. That coroutine loads five cards, plays a
 * narration, turns on a spotlight armature and flies the cards into the centre one after another.
 * Each card is built from DragonBones data downloaded from the level's common path and registered
 * in LanbetroFactory, then runs its own three-stage turn sequence chosen by its position. iTween
 * completion names reach iTweenOncomplete, which shrinks each landed card and counts them. After
 * the fifth, the spotlight plays "7", which closes the book; the book's "8" completion calls
 * ActionComplete and destroys this object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DragonBones;
using UnityEngine;
using UnityEngine.Networking;

/**
 * 课程之间的过渡的书籍
 * */
public class LevelBook : MonoBehaviour
{
    /// <summary>
    /// Called when the closing animation "8" finishes, just before this object is destroyed; may be
    /// left null.
    /// </summary>
    public Action ActionComplete;

    //骨骼动画
    public UnityArmatureComponent armatureBook;
    public UnityArmatureComponent armatureCircle;

    /// <summary>
    /// When true, CreateCard builds from data already registered in the factory instead of
    /// downloading it.
    /// </summary>
    private bool haveCardCache;
    private IList<Vector3> flyPositionList;
    /// <summary>
    /// Target z rotations for cards 1 to 5, read at index - 1, fanning from 43.5 down to -43.5
    /// degrees.
    /// </summary>
    private IList<Vector3> flyRotateList;
    //音效
    private AudioSource audioDub;
    private AudioSource audioEffect;
    /// <summary>
    /// Number of cards whose shrink tween has finished; reaching 5 starts spotlight stage "7".
    /// </summary>
    private int scaleCardNum;

    void Awake()
    {
        // GameObject.Find returns null if no object has that name, and these lines would then
        // throw.
        audioDub = GameObject.Find("AudioBannerDub").GetComponent<AudioSource>();
        audioEffect = GameObject.Find("AudioBanner").GetComponent<AudioSource>();
    }

    void Start()
    {
        flyPositionList = new List<Vector3>();
        flyRotateList = new List<Vector3>();
        flyRotateList.Add(new Vector3(0, 0, 43.5f));
        flyRotateList.Add(new Vector3(0, 0, 23.4f));
        flyRotateList.Add(new Vector3(0, 0, 0));
        flyRotateList.Add(new Vector3(0, 0, -23.4f));
        flyRotateList.Add(new Vector3(0, 0, -43.5f));

        armatureBook.AddEventListener(EventObject.COMPLETE, BookHandler);
        armatureCircle.AddEventListener(EventObject.COMPLETE, CircleHandler);

        armatureBook.animation.Play("1", -1);

        audioEffect.enabled = true;
        AudioHelper.PlayAudio(audioEffect, "Level/levelbook_1");
    }

    /**
     * 书籍动画监听
     */
    void BookHandler(string type, EventObject eventObject)
    {
        // Book stages chain "1" to "2" to "3". The "3" completion does nothing, so the book waits
        // until CloseBook plays "8".
        if (eventObject.animationState.name == "1") {
            armatureBook.animation.Play("2", -1);

            audioEffect.enabled = true;
            AudioHelper.PlayAudio(audioEffect, "Level/levelbook_2");
        }
        else if (eventObject.animationState.name == "2") {
            armatureBook.animation.Play("3", -1);
            StartCoroutine(FlyCardCoroutine());
        }
        else if (eventObject.animationState.name == "3") {

        }
        else if (eventObject.animationState.name == "8") {
            if (ActionComplete != null) {
                ActionComplete();
            }
            Destroy(gameObject);
        }

    }

    /**
     * 聚光灯动画监听
     */
    void CircleHandler(string type, EventObject eventObject)
    {
        // The spotlight goes "4" then "5". Each landed card plays "6", which returns to "5", and
        // "7" ends the sequence by closing the book.
        if (eventObject.animationState.name == "4") {
            armatureCircle.animation.Play("5", -1);
        }
        else if (eventObject.animationState.name == "5") {
        }
        else if (eventObject.animationState.name == "6") {
            armatureCircle.animation.Play("5", -1);
        }
        else if (eventObject.animationState.name == "7") {
            CloseBook();
        }
    }

    /** 
     * 生成虚拟的卡片
     * @param index 卡片位置（1-5）
     * @param actionCompelete 完成回调
     */
    IEnumerator CreateCard(int index, Action actionComplete)
    {
        // Armature data is registered per level, so level 2 uses "LevelBookCard_2".
        string dragonName = "LevelBookCard_" + ChineseSceneHelper.LevelId;
        // Cards sit in a row 1.35 apart at height 1.6: index 1 gets x = -2.7, index 3 gets x = 0,
        // index 5 gets x = 2.7.
        Vector3 position = new Vector3(-2.7f + ((index - 1) * 1.35f), 1.6f, 0);

        if (haveCardCache) {
            BuildCard(index, dragonName, position);
        }
        else {
            string commonPath = RecommendResService.getInstance().GetCommonPath(ChineseSceneHelper.LevelId);
            string basePath = commonPath + "level_book/";

            string dragonPath = basePath + "skeleton.json";
            string texturePath = basePath + "texture.json";
            string texture2DPath = basePath + "texture.png";

            // Three downloads run one after another: skeleton JSON, atlas JSON, then the texture.
            // Each request is disposed in its finally block.
            string dragonJson = string.Empty;
            {
                UnityWebRequest request = UnityWebRequest.Get(PathHelper.AddFileProtocol(dragonPath));
                try
                {
                    yield return request.SendWebRequest();
                    if (request.isDone)
                    {
                        dragonJson = request.downloadHandler.text;
                    }

                }
                finally
                {
                    if (request != null) ((IDisposable)request).Dispose();
                }
            }
            //TextureAtlas string
            string textureAtlasJSON = string.Empty;
            {
                UnityWebRequest request = UnityWebRequest.Get(PathHelper.AddFileProtocol(texturePath));
                try
                {
                    yield return request.SendWebRequest();
                    if (request.isDone)
                    {
                        textureAtlasJSON = request.downloadHandler.text;
                    }
                }
                finally
                {
                    if (request != null) ((IDisposable)request).Dispose();
                }
            }

            Texture2D texture2D = null;
            //Image Texture
            {
                UnityWebRequest request = UnityWebRequestTexture.GetTexture(PathHelper.AddFileProtocol(texture2DPath));
                try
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
                finally
                {
                    if (request != null) ((IDisposable)request).Dispose();
                }
            }

            // A card is built only when all three parts arrived. Otherwise that index has no card,
            // and the later GameObject.Find in FlyCard finds nothing.
            if (!string.IsNullOrEmpty(dragonJson) && !string.IsNullOrEmpty(textureAtlasJSON) && texture2D != null)
            {
                TextAsset dragonTextAsset = new TextAsset(dragonJson);
                TextAsset textureAtlasTextAsset = new TextAsset(textureAtlasJSON);

                // The downloaded assets are registered under their own paths as keys. The load
                // calls below then read them by those paths and store the parsed data under
                // dragonName.
                LanbetroFactory.lanbetroFactory.AddTextAsset(dragonPath, dragonTextAsset);
                LanbetroFactory.lanbetroFactory.AddTextAsset(texturePath, textureAtlasTextAsset);
                LanbetroFactory.lanbetroFactory.AddTexture2D(texture2DPath, texture2D);

                LanbetroFactory.lanbetroFactory.LoadDragonBonesData(dragonPath, dragonName, 0.01f);
                LanbetroFactory.lanbetroFactory.LoadTextureAtlasData(texturePath, dragonName, 0f);

                BuildCard(index, dragonName, position);
            }
        }
    }

    /**
     * 根据index生成卡片
     * @param index
     * @param dragonName 骨骼名称
     * @param position 生成的位置
     */
    void BuildCard(int index, string dragonName, Vector3 position)
    {
        // Builds the "kapai" armature from the data registered under dragonName.
        UnityArmatureComponent armatureCard = LanbetroFactory.lanbetroFactory.BuildArmatureComponent("kapai", dragonName);
        // Draw order is 4000 + ChineseIndex + 1, so ChineseIndex 0 gives 4001.
        armatureCard.sortingOrder = 4000 + ChineseSceneHelper.ChineseIndex + 1;

        // FlyCard and iTweenOncomplete find cards by this name, so each index must give a distinct
        // name.
        armatureCard.name = "LevelBookCard" + index;
        armatureCard.gameObject.transform.position = position;
        armatureCard.AddEventListener(EventObject.COMPLETE, CardHandler);
        armatureCard.transform.parent = this.gameObject.transform;

        // Card n starts at animation 3n - 2, so card 2 starts at "4". An index outside 1 to 5
        // plays nothing.
        switch (index) {
            case 1:
                armatureCard.animation.Play("1", -1);
                break;
            case 2:
                armatureCard.animation.Play("4", -1);
                break;
            case 3:
                armatureCard.animation.Play("7", -1);
                break;
            case 4:
                armatureCard.animation.Play("10", -1);
                break;
            case 5:
                armatureCard.animation.Play("13", -1);
                break;
        }
    }

    /// <summary>
    /// One handler serves all five cards and acts on eventObject.armature, so it advances whichever
    /// card fired. Each card runs three stages: card 2 goes "4" to "5" to "6", with the turn sound
    /// when "4" completes; the last stage stops the chain.
    /// </summary>
    void CardHandler(string type, EventObject eventObject)
    {
        string animationName = eventObject.animationState.name;
        if (animationName == "1") {
            eventObject.armature.animation.Play("2", -1);

            audioEffect.enabled = true;
            AudioHelper.PlayAudio(audioEffect, "Level/levelbook_turncard");
        }
        else if (animationName == "2") {
            eventObject.armature.animation.Play("3", -1);
        }
        else if (animationName == "3") {

        }
        else if (animationName == "4") {
            eventObject.armature.animation.Play("5", -1);

            audioEffect.enabled = true;
            AudioHelper.PlayAudio(audioEffect, "Level/levelbook_turncard");
        }
        else if (animationName == "5") {
            eventObject.armature.animation.Play("6", -1);
        }
        else if (animationName == "6") {

        }
        else if (animationName == "7") {
            eventObject.armature.animation.Play("8", -1);

            audioEffect.enabled = true;
            AudioHelper.PlayAudio(audioEffect, "Level/levelbook_turncard");
        }
        else if (animationName == "8") {
            eventObject.armature.animation.Play("9", -1);
        }
        else if (animationName == "9") {

        }
        else if (animationName == "10") {
            eventObject.armature.animation.Play("11", -1);

            audioEffect.enabled = true;
            AudioHelper.PlayAudio(audioEffect, "Level/levelbook_turncard");
        }
        else if (animationName == "11") {
            eventObject.armature.animation.Play("12", -1);
        }
        else if (animationName == "12") {

        }
        else if (animationName == "13") {
            eventObject.armature.animation.Play("14", -1);

            audioEffect.enabled = true;
            AudioHelper.PlayAudio(audioEffect, "Level/levelbook_turncard");
        }
        else if (animationName == "14") {
            eventObject.armature.animation.Play("15", -1);
        }
        else if (animationName == "15") {
        }
    }

    /// <summary>
    /// The five card loads run in parallel and are not awaited; only the narration wait below gives
    /// them time to finish before FlyCard looks them up.
    /// </summary>
    IEnumerator FlyCardCoroutine()
    {
        for (int i = 1; i <= 5; i++) {
            StartCoroutine(CreateCard(i, null));
        }

        audioDub.enabled = true;
        AudioHelper.PlayAudio(audioDub, "Level/levelcard_tips_book");
        // Waits for the length of audioDub's current clip plus 0.2 s before the spotlight turns
        // on.
        yield return new WaitForSeconds(audioDub.clip.length + 0.2f);

        armatureCircle.gameObject.SetActive(true);
        armatureCircle.animation.Play("4", -1);
        audioEffect.enabled = true;
        AudioHelper.PlayAudio(audioEffect, "Level/levelbook_light");

        yield return new WaitForSeconds(0.5f);

        // Cards fly 0.3 s apart from the outside in: 1, 5, 2, 4, then the middle card 3.
        FlyCard(1);
        yield return new WaitForSeconds(0.3f);
        FlyCard(5);
        yield return new WaitForSeconds(0.3f);
        FlyCard(2);
        yield return new WaitForSeconds(0.3f);
        FlyCard(4);
        yield return new WaitForSeconds(0.3f);
        FlyCard(3);
    }

    /// <summary>
    /// Rotate, scale to 0.7 and move all take 0.5 s. Only the move carries a completion name,
    /// "FlyCard&lt;index&gt;", so iTweenOncomplete runs once per card.
    /// </summary>
    void FlyCard(int index)
    {
        GameObject card = GameObject.Find("LevelBookCard" + index);

        iTweenUtil.RotateTo(card, gameObject, flyRotateList[index - 1], 0.5f, 0, "", iTween.EaseType.linear, iTween.LoopType.none);
        iTweenUtil.ScaleTo(card, gameObject, new Vector3(0.7f, 0.7f, 0.7f), 0.5f, 0, "", iTween.EaseType.linear, iTween.LoopType.none);
        iTweenUtil.MoveTo(card, gameObject, new Vector3(0, -0.05f, 0), 0.5f, 0, "FlyCard" + index, iTween.EaseType.linear, iTween.LoopType.none);
    }

    /// <summary>
    /// Receives the completion names given to iTweenUtil. "FlyCard4" strips to "4", shrinks
    /// "LevelBookCard4" to zero over 0.3 s and pulses the spotlight with "6"; only cards 1 to 3
    /// play the landing sound.
    /// </summary>
    void iTweenOncomplete(string param)
    {
        if (param.StartsWith("FlyCard")) {
            armatureCircle.animation.Play("6", -1);

            string index = param.Replace("FlyCard", "");
            iTweenUtil.ScaleTo(GameObject.Find("LevelBookCard" + index), gameObject, Vector3.zero, 0.3f, 0, "ScaleCard", iTween.EaseType.linear, iTween.LoopType.none);
            if (index == "1" || index == "2" || index == "3") {
                audioEffect.enabled = true;
                AudioHelper.PlayAudio(audioEffect, "Level/levelbook_card");
            }
        }
        else if (param == "ScaleCard") {
            // Every shrink reports "ScaleCard", so the count reaches 5 only after all five cards
            // have landed.
            scaleCardNum++;
            if (scaleCardNum == 5) {
                armatureCircle.animation.Play("7", -1);
            }
        }
    }

    /// <summary>
    /// The book's "8" completion, handled in BookHandler, calls ActionComplete and destroys this
    /// object.
    /// </summary>
    void CloseBook()
    {
        armatureBook.animation.Play("8", -1);
    }
}
