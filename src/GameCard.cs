/*
 * Runs a five-card pick-the-right-card round. Start reads a '|'-separated config file, builds a
 * shuffled face order of 1..5 for every prompt plus the correct answer (0..4) for each prompt, and
 * loads the first DragonBones card. ShowKp builds the other four cards and, after a second, raises
 * the row and plays the prompt audio. Update hit-tests clicks against the cards. A correct pick
 * runs the card's animations, and the completion handler then advances kpCount, lowers the row and
 * raises ActionChooseTrue. kpCount is mirrored into ChineseSceneHelper.KpCount so the prompt
 * position survives outside this component, and DownKp lowers the row and can skip to the end of
 * the current group.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using DragonBones;

public class GameCard : MonoBehaviour
{
    private AudioSource audioPlayer;
    private AudioSource TipsPlayer;
    private AudioSource soundPlayer;
    /// <summary>
    /// Local positions of the five card slots, 1.7 units apart. Slot n (1-based, as in the "KpCard"
    /// + n object name) sits at index n-1.
    /// </summary>
    private List<Vector3> KpPoints;
    private bool haveCardCache;
    private List<GameObject> kpObjs;
    /// <summary>
    /// Kept parallel to kpObjs. The cache path in CreateCard adds cards 2..5 in order before it
    /// yields, so kpDbs[clooseTag - 1] is the clicked card.
    /// </summary>
    private List<UnityArmatureComponent> kpDbs;
    /// <summary>
    /// Correct answer (0..4) for each prompt, indexed by kpCount.
    /// </summary>
    private List<int> kpNums;
    //卡牌随机数
    private List<List<int>> kpRandNums;
    /// <summary>
    /// Slots clicked wrongly during the current prompt. Those slots are ignored until the list is
    /// cleared after prompt audio or after a correct pick.
    /// </summary>
    private List<int> hasNums;
    /// <summary>
    /// Hide flag (0 or 1) for each prompt, copied from the group it belongs to. A 1 hides the spell
    /// or word display once that prompt is answered.
    /// </summary>
    private List<int> isHides;
    /// <summary>
    /// Group sizes, still as strings, taken from the part of each config group before '-'. Their
    /// sum is expected to match totalNumber.
    /// </summary>
    private List<string> numStrs;

    /// <summary>
    /// Index of the current prompt into kpNums, kpRandNums and isHides. It is kept equal to
    /// ChineseSceneHelper.KpCount.
    /// </summary>
    private int kpCount;
    /// <summary>
    /// A click is judged only while this is true. It is cleared after a wrong pick and after a
    /// completed correct one.
    /// </summary>
    private bool isKp;
    /// <summary>
    /// 1-based slot of the last clicked card. The animation-complete handler reads it to know which
    /// card to follow.
    /// </summary>
    private int clooseTag;
    /// <summary>
    /// Update ignores input while this is false. DownKp and a correct pick clear it, and the
    /// prompt-audio paths set it again.
    /// </summary>
    private bool isStart;
    private int totalNumber;
    private string ciStr;
    private string numStr;
    private GameObject cardRoot;
    private GameObject tipsObj;
    /// <summary>
    /// Wrong clicks on the current prompt. It is compared with wrongNum to decide whether the
    /// prompt audio is replayed.
    /// </summary>
    private int wrongConnt;

    private bool isTips;

    /// <summary>
    /// Set after the first correct pick and never cleared here. Once set, the kpCount == 0 branch
    /// of IsKpChange skips the prompt audio.
    /// </summary>
    private bool isClicked;

    /// <summary>
    /// 灰色提示键
    /// </summary>
    private string tipstring;
    /// <summary>
    /// Replay limit for wrong picks. 0 replays the prompt audio after every wrong pick; n replays
    /// it only while the wrong count is below n.
    /// </summary>
    public int wrongNum;
    public bool isClick;
    public System.Action<int> ActionChooseTrue;
    /// <summary>
    /// Raised at the moment of a correct click with the unchanged kpCount. ActionChooseTrue is
    /// raised later, after the animations, with kpCount already incremented.
    /// </summary>
    public System.Action<int> ActionChooseTrueAfterClicking;
    public System.Action<int> ActionChooseFalse;
    //卡牌掉下
    public System.Action<int> ActionFalseDown;

    //卡牌掉下
    public void DownKp(bool isSkip)
    {
        // Stops click handling and resets the wrong count for the next prompt.
        isStart = false;
        wrongConnt = 0;
        // Moves the row 2.5 units down over 0.35 s, undoing the raise in KpChange.
        iTweenUtil.MoveTo(cardRoot, gameObject, new Vector3(cardRoot.transform.position.x, cardRoot.transform.position.y - 2.5f, 0), 0.35f, 0, "", iTween.EaseType.linear, iTween.LoopType.none);
        // The callback fires a second later, so it reports kpCount after any skip below has
        // changed it.
        StartCoroutine(KpDowned());
        if (tipsObj)
        {
            tipsObj.SetActive(false);
        }
        if (isSkip)
        {
            // promptIndex walks every prompt index in order. currentGroup ends as the index of the
            // group that holds prompt kpCount.
            int promptIndex = 0;
            int currentGroup = 0;
            for (int j = 0; j < numStrs.Count; j++)
            {
                for (int i = 0; i < int.Parse(numStrs[j]); i++)
                {
                    if (kpCount == promptIndex)
                    {
                        currentGroup = j;
                    }
                    promptIndex++;
                }
            }
            // Adds up the sizes of groups 0..currentGroup, which gives the index just past the end
            // of the current group.
            int count = 0;
            for (int i = 0; i < numStrs.Count; i++)
            {
                if (i <= currentGroup)
                {
                    count += int.Parse(numStrs[i]);
                }
            }
            // Example: groups "3,4" with kpCount 1. Prompt 1 lies in group 0, so count = 3 and the
            // next prompt is the first one of group 1.
            kpCount = count;
            ChineseSceneHelper.KpCount = count;
        }
    }


    IEnumerator KpDowned()
    {
        yield return new WaitForSeconds(1f);
        ActionFalseDown?.Invoke(kpCount);
    }

    //卡牌显示
    public void ShowKp(int wrong = 0, bool isIips = false, string tipstr = "tips")
    {
        // These settings are read later by IsKpChange and LoadLocalAudio, so they must be set
        // before KpChange starts.
        tipstring = tipstr;
        isTips = isIips;
        wrongNum = wrong;
        // A count of 1 means only the card built in Start exists. Cards 2..5 are built once, from
        // the cached data.
        if (kpObjs.Count == 1)
        {
            ShowGameCard();
        }

        StartCoroutine(KpChange(1f));
        // The hand hint only appears on the very first prompt of level 1.
        if (kpCount == 0 && ChineseSceneHelper.LevelId == 1)
        {
            StartCoroutine(CreateTips());
        }
    }

    /// <summary>
    /// 默认不显示Tips
    /// </summary>
    /// <param name="wrong"></param>
    public void ShowKp(int wrong = 0)
    {
        // Same as the longer overload, but it never shows the grey tip audio and never creates the
        // hand hint here.
        tipstring = "tips";
        isTips = false;
        wrongNum = wrong;

        Debug.Log("wrongNum-> " + wrongNum);
        if (kpObjs.Count == 1)
        {
            ShowGameCard();
        }

        StartCoroutine(KpChange(1f));
    }

    /// <summary>
    /// tips
    /// </summary>
    /// <returns></returns>
    IEnumerator CreateTips()
    {
        // Loads the hint skeleton, atlas and texture one after another, then builds the hint
        // armature under cardRoot.
        string dragonName = "Tips_";
        string dragonPath = ChineseSceneHelper.GetGameCommonPath() + "tips/skeleton.json";
        string texturePath = ChineseSceneHelper.GetGameCommonPath() + "tips/texture.json";
        string texture2DPath = ChineseSceneHelper.GetGameCommonPath() + "tips/texture.png";


        //skeleton.json
        string dragonJson = string.Empty;

        using (var request = UnityWebRequest.Get(PathHelper.AddFileProtocol(dragonPath)))
        {
            yield return request.SendWebRequest();
            if (request.isDone)
            {
                dragonJson = request.downloadHandler.text;
            }
        }

        //texture.json
        string textureAtlasJSON = string.Empty;

        using (var request = UnityWebRequest.Get(PathHelper.AddFileProtocol(texturePath)))
        {
            yield return request.SendWebRequest();
            if (request.isDone)
            {
                textureAtlasJSON = request.downloadHandler.text;
            }
        }

        //texture.png
        Texture2D texture2D = null;

        using (var request = UnityWebRequestTexture.GetTexture(PathHelper.AddFileProtocol(texture2DPath)))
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

        // The hint is built only if all three assets loaded. Otherwise the coroutine ends and
        // tipsObj stays null, which lets IsKpChange try again.
        if (!(string.IsNullOrEmpty(dragonJson) || string.IsNullOrEmpty(textureAtlasJSON) || texture2D == null))
        {
            TextAsset DragonAsset = new TextAsset(dragonJson);
            TextAsset textureAtlasAsset = new TextAsset(textureAtlasJSON);

            LanbetroFactory.lanbetroFactory.AddTextAsset(dragonPath, DragonAsset);
            LanbetroFactory.lanbetroFactory.AddTextAsset(texturePath, textureAtlasAsset);
            LanbetroFactory.lanbetroFactory.AddTexture2D(texture2DPath, texture2D);

            LanbetroFactory.lanbetroFactory.LoadDragonBonesData(dragonPath, dragonName, 0.01f);
            LanbetroFactory.lanbetroFactory.LoadTextureAtlasData(texturePath, dragonName, 1f - 1.0f);

            var tips = LanbetroFactory.lanbetroFactory.BuildArmatureComponent("drt", dragonName);
            tips.sortingOrder = 5000;
            tips.gameObject.name = "Tips";
            tips.transform.parent = cardRoot.transform;
            tips.animation.Play("2", -1);
            // Places the hint beside the correct card of prompt 0. Example: answer 2 with prompt 0
            // faces [3,5,1,4,2] gives IndexOf(3) = 0, so the hint goes to slot 1 at x = -3.4 +
            // 0.68.
            tips.gameObject.transform.localPosition = new Vector3(KpPoints[kpRandNums[0].IndexOf(kpNums[kpCount] + 1)].x + 0.68f, KpPoints[kpRandNums[0].IndexOf(kpNums[kpCount] + 1)].y - 0.6f, 0);
            tipsObj = tips.gameObject;
            yield return null;
        }

    }


    /// <summary>
    /// 剧情动画切换
    /// </summary>
    /// <param name="time">时间</param>
    /// <returns></returns>
    IEnumerator KpChange(float time)
    {
        // Waits so the cards, and ShowGameCard's new cards, exist before their animations are set.
        yield return new WaitForSeconds(time);
        for (int i = 0; i < kpObjs.Count; i++)
        {
            // Each face f owns five animation names starting at (f-1)*5. +1 is played here, +3 on
            // a correct pick, +4 on a wrong pick, and +2 follows +3. Face 3 uses "11" to "14".
            kpDbs[i].animation.Play(((kpRandNums[kpCount][i] - 1) * 5 + 1).ToString(), 1);
        }

        // Raises the row 2.5 units from its start height of -5. DownKp and the completion handler
        // lower it again.
        iTweenUtil.MoveTo(cardRoot, gameObject, new Vector3(cardRoot.transform.position.x, cardRoot.transform.position.y + 2.5f, 0), 0.35f, 0, "", iTween.EaseType.linear, iTween.LoopType.none);

        StartCoroutine(IsKpChange(true));

        // Only the last five prompts are word prompts; every earlier one is a spell prompt. With
        // totalNumber 12, prompts 0..6 show the spell and prompts 7..11 show words.
        if (totalNumber - kpCount > 5)
        {
            ChineseSceneHelper.ShowSpell((kpNums[kpCount] + 1).ToString());
        }
        else
        {
            // Answer a maps to the word pair (2a+1, 2a+2). Any answer outside 0..4 leaves both
            // strings empty.
            string wordPath1 = "";
            string wordPath2 = "";
            if (kpNums[kpCount] == 0)
            {
                wordPath1 = "1";
                wordPath2 = "2";
            }
            else if (kpNums[kpCount] == 1)
            {
                wordPath1 = "3";
                wordPath2 = "4";
            }
            else if (kpNums[kpCount] == 2)
            {
                wordPath1 = "5";
                wordPath2 = "6";
            }
            else if (kpNums[kpCount] == 3)
            {
                wordPath1 = "7";
                wordPath2 = "8";
            }
            else if (kpNums[kpCount] == 4)
            {
                wordPath1 = "9";
                wordPath2 = "10";
            }

            // ciStr is a comma list read by answer index, and its parsed entry goes to ShowWord as
            // the third argument.
            string[] arr = ciStr.Split(',');

            ChineseSceneHelper.ShowWord(wordPath1, wordPath2, int.Parse(arr[kpNums[kpCount]]));
        }
    }


    /// <summary>
    /// 音频动画是否播放
    /// </summary>
    /// <param name="results">false切换到上一个动画，true切换到下一个动画</param>
    /// <returns></returns>
    IEnumerator IsKpChange(bool results)
    {
        if (tipsObj != null)
        {
            tipsObj.SetActive(false);
        }
        yield return new WaitForSeconds(1f);
        // Four paths set up the prompt audio. The first three re-enable clicks before any sound
        // plays, so the player can answer during the audio. The last re-enables them only after
        // the note audio ends.
        if (isTips)//灰色提示和音频
        {
            isKp = true;
            isStart = true;
            // Plays the tip clip, then the prompt audio, and clears the wrong-pick list once the
            // prompt audio has finished.
            StartCoroutine(PlayAudioEffect(TipsPlayer, tipstring, delegate
            {
                StartCoroutine(LoadLocalAudio(TipsPlayer, (kpNums[kpCount] + 1).ToString(), false, delegate
                {
                    isKp = true;
                    isStart = true;
                    hasNums.Clear();
                }));
            }));
        }
        else if (kpCount == 0)//第一次灰色提示和音频
        {
            isKp = true;
            isStart = true;
            StartCoroutine(PlayAudioEffect(TipsPlayer, tipstring, delegate
            {
                // If the player already answered correctly on some prompt, the prompt audio is
                // skipped and input is reset at once.
                if (!isClicked)
                {
                    StartCoroutine(LoadLocalAudio(TipsPlayer, (kpNums[kpCount] + 1).ToString(), false, delegate
                    {
                        isKp = true;
                        isStart = true;
                        hasNums.Clear();
                        // Retries the hand hint in case the attempt from ShowKp has not produced
                        // one.
                        if (kpCount == 0 && ChineseSceneHelper.LevelId == 1 && tipsObj == null)
                        {
                            StartCoroutine(CreateTips());
                        }
                    }));
                }
                else
                {
                    isKp = true;
                    isStart = true;
                    hasNums.Clear();
                }
            }));
        }
        else if (totalNumber - kpCount == 5)//单词音频
        {
            // Plays the level_word cue from Resources before the audio of the first word prompt.
            isKp = true;
            isStart = true;
            PlayAudioEffectResources(audioPlayer, "level_word", delegate
            {
                StartCoroutine(LoadLocalAudio(audioPlayer, (kpNums[kpCount] + 1).ToString(), false, delegate
                {
                    isKp = true;
                    isStart = true;
                    hasNums.Clear();
                }));
            });
        }
        else//音符
        {
            // Clicks stay disabled until this audio finishes. If the clip fails to load, the
            // callback never runs and input is not re-enabled here.
            StartCoroutine(LoadLocalAudio(audioPlayer, (kpNums[kpCount] + 1).ToString(), false, delegate
            {
                isKp = true;
                isStart = true;
                hasNums.Clear();
            }));
        }
    }

    /// <summary>
    /// Spins the calling thread until the WWW request finishes, then returns the text.
    /// </summary>
    public static string LoadFile(string filePath)
    {
        string newFilePath = filePath;
        Debug.Log("LoadFile ->" + newFilePath + "\n" + PathHelper.AddFileProtocol(newFilePath));
        WWW www = new WWW(PathHelper.AddFileProtocol(newFilePath));
        do { } while ((!www.isDone));
        return www.text;
    }

    void Start()
    {
        // Expected content: "total|ciStr|groups". groups is a comma list of "size-hideFlag" pairs.
        string path = ChineseSceneHelper.GetGameCommonPath() + "GameCard.txt";

        WWW www = new WWW(PathHelper.AddFileProtocol(path));
        do { } while ((!www.isDone));
        // The file is fetched once to check that it exists and again through LoadFile to read its
        // text.
        if (www.bytesDownloaded != 0)
        {
            string text = LoadFile(path);
            if (!string.IsNullOrEmpty(text))
            {
                Debug.Log("text->" + text);

                string[] parts = text.Split('|');
                totalNumber = int.Parse(parts[0]);
                ciStr = parts[1];
                numStr = parts[2];
            }
        }

        // The three AudioSources are shared: one for prompts and wrong cues, one for tips, one for
        // card sounds.
        cardRoot = new GameObject();
        cardRoot.transform.position = new Vector3(0, -5, 0);
        cardRoot.name = "kp";
        audioPlayer = cardRoot.AddComponent<AudioSource>();
        TipsPlayer = cardRoot.AddComponent<AudioSource>();
        soundPlayer = cardRoot.AddComponent<AudioSource>();

        haveCardCache = false;
        isKp = true;
        // Resumes at the prompt stored in the helper, for example after a skip or reload.
        kpCount = ChineseSceneHelper.KpCount;
        clooseTag = 1;
        isStart = false;
        isClick = true;
        KpPoints = new List<Vector3>();
        KpPoints.Add(new Vector3(-3.4f, 0, -1));
        KpPoints.Add(new Vector3(-1.7f, 0, -1));
        KpPoints.Add(new Vector3(0f, 0, -1));
        KpPoints.Add(new Vector3(1.7f, 0, -1));
        KpPoints.Add(new Vector3(3.4f, 0, -1));
        isHides = new List<int>();
        numStrs = new List<string>();
        kpObjs = new List<GameObject>();
        kpDbs = new List<UnityArmatureComponent>();
        kpNums = new List<int>();
        kpRandNums = new List<List<int>>();
        hasNums = new List<int>();

        isClicked = false;

        // One independent shuffle of faces 1..5 per prompt. kpRandNums[p][s] is the face on slot
        // s+1 during prompt p.
        for (int i = 1; i <= totalNumber; i++)
        {
            ArrayList cardValues = new ArrayList();
            for (int j = 1; j <= 5; j++)
            {
                cardValues.Add(j);
            }
            cardValues = DisruptedWithArray(cardValues);
            List<int> cardOrder = new List<int>();
            for (int k = 0; k < cardValues.Count; k++)
            {
                cardOrder.Add(int.Parse(cardValues[k].ToString()));
            }
            kpRandNums.Add(cardOrder);
        }

        // Example: "3-0,4-1" gives numStrs ["3","4"] and hide flags [0,1].
        string[] groups = numStr.Split(',');

        List<int> hideFlags = new List<int>();
        for (int i = 0; i < groups.Length; i++)
        {
            string[] group = groups[i].Split('-');
            numStrs.Add(group[0]);
            hideFlags.Add(int.Parse(group[1]));
        }

        ArrayList answerOrder = new ArrayList();
        for (int j = 0; j < 5; j++)
        {
            answerOrder.Add(j);
        }
        answerOrder = DisruptedWithArray(answerOrder);

        // answerIndex runs on across groups, so answers cycle through one shuffle of 0..4. Example:
        // shuffle [2,0,4,1,3] with groups "3-0,4-1" gives kpNums 2,0,4,1,3,2,0 and isHides
        // 0,0,0,1,1,1,1.
        int answerIndex = 0;
        for (int i = 0; i < numStrs.Count; i++)
        {
            int hideFlag = hideFlags[i];
            for (int j = 0; j < answerOrder.Count; j++)
            {
                if (j < int.Parse(numStrs[i]))
                {
                    kpNums.Add(int.Parse(answerOrder[(answerIndex) % 5].ToString()));
                    answerIndex++;
                    isHides.Add(hideFlag);
                }
            }

        }
        // Only card 1 is built now. ShowKp builds the other four after it exists.
        StartCoroutine(CreateCard(1));

    }


    /// <summary>
    /// Registered on every card, but it always follows the card in slot clooseTag. Completion of a
    /// +4 (wrong) or +1 animation does nothing here.
    /// </summary>
    void KpDbAnimationEventHandler(string type, EventObject eventObject)
    {
        if (type == EventObject.COMPLETE)
        {
            // A finished +3 plays +2.
            if (eventObject.animationState.name == ((kpRandNums[kpCount][clooseTag - 1] - 1) * 5 + 3).ToString())
            {
                kpDbs[clooseTag - 1].animation.Play(((kpRandNums[kpCount][clooseTag - 1] - 1) * 5 + 2).ToString(), 1);
            }
            else if (eventObject.animationState.name == ((kpRandNums[kpCount][clooseTag - 1] - 1) * 5 + 2).ToString())
            {
                // A finished +2 ends the prompt: the counters advance, displays may hide, the row
                // lowers and ActionChooseTrue fires.
                kpCount++;
                ChineseSceneHelper.KpCount++;

                int groupEnd = 0;
                // Hides the displays when kpCount reaches a group end. With sizes 3 and 4 the ends
                // are 3 and 7.
                for (int i = 0; i < numStrs.Count; i++)
                {
                    groupEnd += int.Parse(numStrs[i]);

                    //音符、单词完成隐藏
                    if (kpCount == groupEnd)
                    {
                        ChineseSceneHelper.HideSpell();
                        ChineseSceneHelper.HideWord();
                    }
                }

                //连连看音符或单词隐藏
                if (isHides[kpCount - 1] == 1)
                {
                    ChineseSceneHelper.HideSpell();
                    ChineseSceneHelper.HideWord();
                }
                isKp = false;

                iTweenUtil.MoveTo(cardRoot, gameObject, new Vector3(cardRoot.transform.position.x, cardRoot.transform.position.y - 2.5f, 0), 0.35f, 0, "", iTween.EaseType.linear, iTween.LoopType.none);
                ActionChooseTrue?.Invoke(kpCount);
            }

        }
    }




    void Update()
    {
        if (isStart && isClick)
        {
            if (Input.GetMouseButtonDown(0))
            {
                // Dropping z and casting a zero-length ray hits whatever collider lies under the
                // pointer.
                Vector2 tp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                RaycastHit2D hit2d = Physics2D.Raycast(tp, Vector2.zero);
                if (hit2d.collider != null)
                {
                    string name = hit2d.transform.name;
                    if (name.StartsWith("KpCard"))
                    {
                        // "KpCard3" splits into "" and "3", so clooseTag becomes 3.
                        string cardName = name.Split(new string[] { "KpCard" }, System.StringSplitOptions.None)[1];
                        clooseTag = int.Parse(cardName);
                        TipsPlayer.Stop();
                        // Slots already picked wrongly for this prompt are ignored.
                        if (hasNums.IndexOf(clooseTag) < 0)
                        {
                            if (isKp)
                            {
                                // The face on the clicked slot minus 1 must equal the answer.
                                // Example: answer 2 and faces [3,5,1,4,2]; clicking slot 1 (face
                                // 3) is correct.
                                if (kpNums[kpCount] == kpRandNums[kpCount][clooseTag - 1] - 1)
                                {
                                    //移除提示
                                    wrongConnt = 0;
                                    if (totalNumber - kpCount > 5)
                                    {
                                        ChineseSceneHelper.AnswerRightSpell();
                                    }
                                    else
                                    {
                                        ChineseSceneHelper.AnswerRightWord();
                                    }

                                    isStart = false;
                                    // kpNums*5+3 equals (face-1)*5+3 here because face-1 matched,
                                    // so it plays the same +3 name the completion handler checks.
                                    kpDbs[clooseTag - 1].animation.Play((kpNums[kpCount] * 5 + 3).ToString(), 1);
                                    hasNums.Clear();

                                    ActionChooseTrueAfterClicking?.Invoke(kpCount);

                                    PlayAudioEffectResources(soundPlayer, "kapai", delegate
                                    {
                                    });

                                    if (kpCount == 0 && ChineseSceneHelper.LevelId == 1 && tipsObj != null)
                                    {
                                        tipsObj.SetActive(false);
                                    }
                                    isClicked = true;
                                }
                                else//点击错误时提示音调以及音频提示
                                {
                                    wrongConnt++;
                                    // Both branches replay a random wrong cue and then the prompt
                                    // audio, which re-enables clicks without clearing hasNums.
                                    // Once the limit is reached, nothing here re-enables clicks.
                                    if (wrongNum == 0)
                                    {
                                        PlayAudioEffectResources(audioPlayer, "wrong" + Random.Range(1, 4), delegate
                                        {
                                            StartCoroutine(LoadLocalAudio(audioPlayer, (kpNums[kpCount] + 1).ToString(), false, delegate
                                            {
                                                isStart = true;
                                                isKp = true;

                                            }));
                                        });
                                    }
                                    else if (wrongConnt < wrongNum)
                                    {
                                        PlayAudioEffectResources(audioPlayer, "wrong" + Random.Range(1, 4), delegate
                                        {
                                            StartCoroutine(LoadLocalAudio(audioPlayer, (kpNums[kpCount] + 1).ToString(), false, delegate
                                            {
                                                isStart = true;
                                                isKp = true;

                                            }));
                                        });
                                    }

                                    // Runs straight after the cue starts. The replay callback
                                    // comes later, so it overrides the isKp = false below.
                                    hasNums.Add(clooseTag);
                                    kpDbs[clooseTag - 1].animation.Play(((kpRandNums[kpCount][clooseTag - 1] - 1) * 5 + 4).ToString(), 1);
                                    isKp = false;

                                    ActionChooseFalse?.Invoke(kpCount);
                                    ChineseSceneHelper.SetWrong(kpNums[kpCount]);

                                }
                            }
                        }
                    }
                }
            }
        }

    }

    /// <summary>
    /// 显示卡牌
    /// </summary>
    private void ShowGameCard()
    {
        // Builds slots 2..5. Card 1 already exists and set the cache flag, so these take the cache
        // path.
        for (int i = 2; i < 6; i++)
        {
            StartCoroutine(CreateCard(i));
        }
    }

    /// <summary>
    /// 创建動態卡牌
    /// </summary>
    /// <returns></returns>
    IEnumerator CreateCard(int cardIndex)
    {
        // The armature data name depends on the level id, so each level registers its own card
        // data.
        string dragonName = "KpCard_" + ChineseSceneHelper.LevelId;

        // The first successful load sets this flag. Later calls only build a new armature from the
        // data already registered.
        if (haveCardCache == true)
        {
            var da1 = LanbetroFactory.lanbetroFactory.BuildArmatureComponent("kapai", dragonName);
            da1.sortingOrder = 4000 + cardIndex;
            da1.gameObject.name = "KpCard" + cardIndex;
            da1.transform.parent = cardRoot.transform;
            da1.animation.Play("1", -1);
            da1.gameObject.transform.localPosition = KpPoints[cardIndex - 1];
            da1.AddEventListener(EventObject.COMPLETE, KpDbAnimationEventHandler);
            // The collider lets Update's raycast find the card by its "KpCard" + index name.
            da1.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(1.2f, 1.55f);
            kpObjs.Add(da1.gameObject);
            kpDbs.Add(da1);
            yield return null;
        }
        else
        {
            string dragonPath = ChineseSceneHelper.GetGameCommonPath() + "GameCard/skeleton.json";
            string texturePath = ChineseSceneHelper.GetGameCommonPath() + "GameCard/texture.json";
            string texture2DPath = ChineseSceneHelper.GetGameCommonPath() + "GameCard/texture.png";


            //skeleton.json
            string dragonJson = string.Empty;

            using (var request = UnityWebRequest.Get(PathHelper.AddFileProtocol(dragonPath)))
            {
                yield return request.SendWebRequest();
                if (request.isDone)
                {
                    dragonJson = request.downloadHandler.text;
                }
            }

            //texture.json
            string textureAtlasJSON = string.Empty;

            using (var request = UnityWebRequest.Get(PathHelper.AddFileProtocol(texturePath)))
            {
                yield return request.SendWebRequest();
                if (request.isDone)
                {
                    textureAtlasJSON = request.downloadHandler.text;
                }
            }

            //texture.png
            Texture2D texture2D = null;

            using (var request = UnityWebRequestTexture.GetTexture(PathHelper.AddFileProtocol(texture2DPath)))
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

            if (!(string.IsNullOrEmpty(dragonJson) || string.IsNullOrEmpty(textureAtlasJSON) || texture2D == null))
            {
                TextAsset DragonAsset = new TextAsset(dragonJson);
                TextAsset textureAtlasAsset = new TextAsset(textureAtlasJSON);

                LanbetroFactory.lanbetroFactory.AddTextAsset(dragonPath, DragonAsset);
                LanbetroFactory.lanbetroFactory.AddTextAsset(texturePath, textureAtlasAsset);
                LanbetroFactory.lanbetroFactory.AddTexture2D(texture2DPath, texture2D);

                LanbetroFactory.lanbetroFactory.LoadDragonBonesData(dragonPath, dragonName, 0.01f);
                LanbetroFactory.lanbetroFactory.LoadTextureAtlasData(texturePath, dragonName, 1f - 1.0f);

                var da1 = LanbetroFactory.lanbetroFactory.BuildArmatureComponent("kapai", dragonName);
                da1.sortingOrder = 4000 + cardIndex;
                da1.gameObject.name = "KpCard" + cardIndex;
                da1.transform.parent = cardRoot.transform;
                da1.animation.Play("1", -1);
                da1.gameObject.transform.localPosition = KpPoints[cardIndex - 1];
                da1.AddEventListener(EventObject.COMPLETE, KpDbAnimationEventHandler);
                da1.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(1.2f, 1.55f);
                kpObjs.Add(da1.gameObject);
                kpDbs.Add(da1);
                // Set only after a successful load. A failed load adds no card and leaves later
                // calls loading again.
                haveCardCache = true;
                yield return null;
            }
        }
    }

    /// <summary>
    /// Chooses the file by mode: "&lt;name&gt;.mp3" for wrong cues or spell prompts,
    /// "word_&lt;name&gt;.mp3" for word prompts. The callback runs only through the helper play
    /// calls, so a failed request never calls it.
    /// </summary>
    IEnumerator LoadLocalAudio(UnityEngine.AudioSource audioSource, string audioUrl, bool isWrong = false, System.Action callback = null)
    {
        string url = "";
        if (isWrong)
        {
            url = PathHelper.AddFileProtocol(ChineseSceneHelper.GetGameCommonPath() + "Audio/" + audioUrl + ".mp3");
        }
        else if (totalNumber - kpCount > 5)
        {
            url = PathHelper.AddFileProtocol(ChineseSceneHelper.GetGameCommonPath() + "Audio/" + audioUrl + ".mp3");
        }
        else
        {
            url = PathHelper.AddFileProtocol(ChineseSceneHelper.GetGameCommonPath() + "Audio/" + "word_" + audioUrl + ".mp3");
        }
        using (UnityWebRequest request = UnityWebRequestMultimedia.GetAudioClip(url, AudioType.MPEG))
        {
            yield return request.SendWebRequest();
            if (!request.isNetworkError && !request.isHttpError)
            {
                AudioClip clip = DownloadHandlerAudioClip.GetContent(request);
                if (clip != null && audioSource != null)
                {
                    // Playback goes to TipsPlayer or audioPlayer by name and mode. audioSource is
                    // used only for the null check.
                    if (audioUrl == tipstring)
                    {
                        ChineseSceneHelper.PlayClip(TipsPlayer, clip, callback);
                    }
                    else if (totalNumber - kpCount > 5)
                    {
                        ChineseSceneHelper.PlaySpellClip(audioPlayer, clip, callback);
                    }
                    else
                    {
                        ChineseSceneHelper.PlayWordClip(audioPlayer, clip, callback);
                    }
                }
            }
        }
    }


    /// <summary>
    /// 音频播放---StreamingAssets
    /// </summary>
    /// <param name="audioSource"></param>
    /// <param name="audioPath"></param>
    /// <param name="callback"></param>
    IEnumerator PlayAudioEffect(UnityEngine.AudioSource audioSource, string audioPath, System.Action callback = null)
    {
        // Loads an mp3 from the common game path and plays it, so the tip name must match a file
        // in Audio.
        string url = PathHelper.AddFileProtocol(ChineseSceneHelper.GetGameCommonPath() + "Audio/" + audioPath + ".mp3");
        using (UnityWebRequest request = UnityWebRequestMultimedia.GetAudioClip(url, AudioType.MPEG))
        {
            yield return request.SendWebRequest();
            if (!request.isNetworkError && !request.isHttpError)
            {
                AudioClip clip = DownloadHandlerAudioClip.GetContent(request);
                if (clip != null && audioSource != null)
                {
                    audioSource.Stop();
                    audioSource.clip = clip;
                    audioSource.Play();
                    if (callback != null)
                    {
                        // The callback fires after the clip's length, measured from the moment it
                        // starts playing.
                        StartCoroutine(AudioEffectCallback(audioSource.clip.length, callback));
                    }
                }
            }
        }
    }

    /// <summary>
    /// 播放音频---Resources
    /// </summary>
    /// <param name="audioSource"></param>
    /// <param name="audioPath"></param>
    /// <param name="callback"></param>            
    protected void PlayAudioEffectResources(UnityEngine.AudioSource audioSource, string audioPath, System.Action callback = null)
    {
        Debug.Log("audioPath~~>>" + audioPath);
        audioSource.Stop();
        // Loads from the Resources folder, unlike the file-path loaders above.
        audioSource.clip = Resources.Load<AudioClip>("Audios/GameCard/" + audioPath);
        audioSource.Play();
        if (callback != null)
        {
            StartCoroutine(AudioEffectCallback(audioSource.clip.length, callback));
        }
    }

    /// <summary>
    /// 随机乱序卡牌
    /// </summary>
    /// <param name="array"></param>
    /// <returns></returns>
    private ArrayList DisruptedWithArray(ArrayList array)
    {
        // Draws a random remaining element each pass and removes it from the input. The input ends
        // empty, and its elements must be boxed ints.
        ArrayList tempArray = new ArrayList();
        for (int i = array.Count, j = 0; j < i; j++)
        {
            int index = Random.Range(0, array.Count);
            tempArray.Add((int)array[index]);
            array.RemoveAt(index);
        }
        return tempArray;
    }

    /// <summary>
    /// Waits the given seconds, then invokes the callback. Callers pass clip lengths so the
    /// follow-up starts when the sound ends.
    /// </summary>
    IEnumerator AudioEffectCallback(float time, System.Action callback)
    {
        yield return new WaitForSeconds(time);
        callback();

    }
}
