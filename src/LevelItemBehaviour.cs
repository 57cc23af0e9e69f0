/*
 * Drives one level tile on a level-select screen. InitUI reads the layout config for CategoryId
 * and LevelId, loads that level's DragonBones data, and builds a looping armature under anim. It
 * then places the tile, sizes the bottom image to its sprite and applies optional anim offsets, so
 * both ids must be set before InitUI runs. UpdateBtnStatus and the SetBtnStatus methods pick the
 * status sprite from purchase, download and completion state. Clicks on the tile or the status
 * button both pass LevelId and gameId to actionClick.
 */
using UnityEngine;
using System;
using DragonBones;
using UnityEngine.Events;
using UnityEngine.UI;

public class LevelItemBehaviour : MonoBehaviour {

  public GameObject  bottom;
  public Image       progress;
  public GameObject  btnStatus;
  public Image       btnStatusImage;
  public GameObject  anim;
  public Button      btnItem;
  public Text        textLevelName;
  public Image       imgProgress;
  public Sprite      spriteBuy;
  public Sprite      spriteCompleteOff;
  public Sprite      spriteCompleteOn;
  public Sprite      spriteDownload;
  public Sprite      spriteDownloadPause;
  public Sprite      spriteDownloadError;
  [HideInInspector]
  public int         LevelId;
  [HideInInspector]
  public int         CategoryId;
  [HideInInspector]
  public int         gameId;
  /// <summary>
  /// Level 1 never shows the buy sprite, even when this is false.
  /// </summary>
  public bool        IsBuy;

  /// <summary>
  /// Kept so SetTitle() can put the name back after SetStatusText has replaced the label text.
  /// </summary>
  private string     title;
  public Action<int, int> actionClick;

  void Start() {
    // Both buttons route to ClickItem, so either one gives the same callback.
    btnItem.GetComponent<ButtonClickHandler>().DidClickEvent.AddListener(ClickItem);
    btnStatus.GetComponent<Button>().GetComponent<ButtonClickHandler>().DidClickEvent.AddListener(ClickItem);
  }

  // Update is called once per frame
  void Update () {
  }

  /// <summary>
  /// 初始化UI
  /// </summary>
  public void InitUI(){
    LevelItemUIInfo ui = LevelItemService.getInstance ().GetUIConfig (CategoryId, LevelId);

    // The skeleton is loaded at a scale of 0.01.
    UnityFactory.factory.LoadDragonBonesData (ui.AnimPath + "/skeleton", null, 0.01f);
    UnityFactory.factory.LoadTextureAtlasData (ui.AnimPath + "/texture");

    var armature = UnityFactory.factory.BuildArmatureComponent(ui.ArmatureName);
    armature.sortingOrder = 1;

    armature.animation.Play ("1", -1);

    armature.gameObject.transform.parent = anim.transform;
    armature.gameObject.transform.localPosition = Vector3.zero;

    this.gameObject.transform.localPosition = ui.Position;    

    Sprite sprite = Resources.Load<Sprite>(ui.BottomName);
    bottom.GetComponent<Image>().sprite = sprite;
    // The rect takes the texture's pixel size, so a 256x128 texture gives a 256x128 rect.
    bottom.GetComponent<RectTransform>().sizeDelta = new Vector2(sprite.texture.width, sprite.texture.height);

    // A zero value keeps the prefab's own position on that axis. Each axis is handled separately,
    // so AnimY 40 and AnimX 0 changes only y, to 40.
    if (Math.Abs (ui.AnimY) > 0) {
      var pos = anim.transform.localPosition;
      pos.y = ui.AnimY;
      anim.transform.localPosition = pos;
    }
    if (Math.Abs (ui.AnimX) > 0) {
      var pos = anim.transform.localPosition;
      pos.x = ui.AnimX;
      anim.transform.localPosition = pos;
    }
  }

  public void SetTitle(string titleName){
    title = titleName;
    textLevelName.text = title;
  }
  public void SetTitle(){
    textLevelName.text = title;
  }
  public void SetStatusText(string statusText){
    textLevelName.text = statusText;
  }
  public void SetProgress(float progress) {
    imgProgress.fillAmount = progress;
  }
  public void UpdateBtnStatus(LocalLevelResInfo resInfo) {
    
    // An unbought level other than 1 shows the buy sprite before resInfo is checked, even when
    // resInfo is null.
    if (!IsBuy && LevelId != 1) {
      btnStatusImage.sprite = spriteBuy;
      return;
    }

    // With no resource info, the current sprite is left as it is.
    if (resInfo == null) {
      return;
    }

    if (resInfo.DownloadStatus == DownloadStatus.DownloadComplete) {
      bool isCnmplete = false;
      // Completion is only asked for when logged in, so a logged-out user always sees the "off"
      // sprite.
      if (Membership.Instance.IsLogin) {
        isCnmplete = ProgressService.getInstance().CompleteGame(resInfo.GameId);
      }
      if (isCnmplete) {
        btnStatusImage.sprite = spriteCompleteOn;
      } else {
        btnStatusImage.sprite = spriteCompleteOff;
      }

      imgProgress.fillAmount = 1;
    } else {
      // Any status other than complete shows the download sprite; the pause and error sprites come
      // only from their setters.
      btnStatusImage.sprite = spriteDownload;
    }

  }
  public void SetBtnStatusDownload(){
    btnStatusImage.sprite = spriteDownload;
  }
  public void SetBtnStatusPause(){
    btnStatusImage.sprite = spriteDownloadPause;
  }
  public void SetBtnStatusCompleteOff(){
    btnStatusImage.sprite = spriteCompleteOff;
  }
  public void SetBtnStatusDownloadError(){
    btnStatusImage.sprite = spriteDownloadError;
  }

  public void ClickItem(GameObject go) {
    // Does nothing when no handler has been assigned.
    if(actionClick != null)
      actionClick(LevelId, gameId);
  }


  
}
