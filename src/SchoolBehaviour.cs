/*
 * Drives a school selection screen where a globe, turned in 90-degree steps, brings one of four
 * category slots to the top, with the lanbetro armature standing on that slot. Start restores the
 * last visited slot and plays either a first-launch guide or the slot's voice line, then starts a
 * looping idle-animation coroutine. Update turns the globe live while a press on the "touchArea"
 * collider is dragged; on release RotateEarth tweens it to the neighbouring slot, and
 * iTweenOncomplete then moves lanbetro and plays that category's armature and audio. A release
 * with no horizontal movement opens the slot's category scene instead. The clickUI and isMoveLevel
 * flags keep button taps and running tweens from being read as globe touches.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class SchoolBehaviour : AndroidMonoBehaviour
{
	public GameObject earth;
	public GameObject lanbetro;
	public AudioSource audioEffect;
	public AudioSource audioDub;
	public DragonBones.UnityArmatureComponent armatureEnglish;
	public DragonBones.UnityArmatureComponent armatureMath;
	public DragonBones.UnityArmatureComponent armatureChinese;
	public DragonBones.UnityArmatureComponent armatureSpell;
	public GameObject btnTestLoginOut;
	//动画
	private DragonBones.UnityArmatureComponent armatureLanbetro;

	/// <summary>
	/// True only between a press that hit "touchArea" and its release; while it is set, Update
	/// rotates the globe every frame.
	/// </summary>
	private bool isTouched=false;
	/// <summary>
	/// World x of the press, compared with the release x to pick the swipe direction or, if they
	/// are equal, a tap.
	/// </summary>
	private float beginMoveX = 0f;

	//地球
	private float earthRotationZ = 0f;
	/// <summary>
	/// Distance of the globe below the world origin, added to a pointer's |y| so that GetDeg
	/// measures angles about that point rather than the origin.
	/// </summary>
	private float absEarthPositionY;
	/// <summary>
	/// Angle of the press point from vertical, the reference that MoveLevel subtracts from or adds
	/// to.
	/// </summary>
	private float degPrePosition = 0f;
	private Vector3 prePosition;
	/// <summary>
	/// Set by RotateEarth and cleared in iTweenOncomplete, so input is ignored while a snap tween
	/// runs.
	/// </summary>
	private bool isMoveLevel=false;
	//神象当前位置
	private int levelIndex = 0;
	/// <summary>
	/// Maps slot index to category id: slot 0 is category 2, slot 1 is 4, slot 2 is 1, slot 3 is 3.
	/// </summary>
	private List<int> categoryList;
	//学堂神象动画表
	private List<string> lanbetroAnimList;
	//学堂神象位置
	private List<Vector2> lanbetroPositionList;
	/// <summary>
	/// Mascot z-rotation per slot, paired with lanbetroPositionList so it stands upright on the side of
	/// the globe facing the screen.
	/// </summary>
	private List<float> lanbetroRotationZList;
	/// <summary>
	/// Set by UI buttons so the same tap does not also start a globe drag; cleared by a tween
	/// completion, ResetClickUI or a login callback.
	/// </summary>
	private bool clickUI = false;

	/// <summary>
	/// First-launch guide armature; the first press on the screen destroys it.
	/// </summary>
	private GameObject guide;
	// Use this for initialization
	private void Start()
	{
		// Creates a GameManager from the prefab only when none is in the scene, so returning to
		// this scene does not duplicate it.
		if (GameObject.Find ("GameManager") == null) {
			GameObject prefab = Resources.Load<GameObject> ("Prefabs/GameManager");
			var gameManager = GameObject.Instantiate (prefab);
			gameManager.name = "GameManager";
		}
		Membership.Instance.RefreshUserInfo ();
		armatureEnglish.AddEventListener ("complete", this.ArmatureCategoryEvent);
		armatureMath.AddEventListener ("complete", this.ArmatureCategoryEvent);
		armatureChinese.AddEventListener ("complete", this.ArmatureCategoryEvent);
		armatureSpell.AddEventListener ("complete", this.ArmatureCategoryEvent);
		// Read once here; MoveLevel relies on the globe's world y staying fixed while it spins.
		absEarthPositionY = Mathf.Abs (earth.transform.position.y);
		//初始化字典
		categoryList = new List<int>();
		categoryList.Add(2);
		categoryList.Add(4);
		categoryList.Add(1);
		categoryList.Add(3);
		//初始化神象位置
		lanbetroPositionList = new List<Vector2> ();
		lanbetroPositionList.Add (new Vector2 (-0.6f, 8.13f));
		lanbetroPositionList.Add (new Vector2 (7.88f, 0.55f));
		lanbetroPositionList.Add (new Vector2 (0.62f, -8.28f));
		lanbetroPositionList.Add (new Vector2 (-7.84f, -0.42f));
		//初始化神象位置
		lanbetroRotationZList = new List<float> ();
		lanbetroRotationZList.Add (0f);
		lanbetroRotationZList.Add (-90f);
		lanbetroRotationZList.Add (180f);
		lanbetroRotationZList.Add (-270f);
		armatureLanbetro = lanbetro.GetComponent<DragonBones.UnityArmatureComponent> ();
		armatureLanbetro.AddEventListener ("complete", this.lanbetroEventHandler);
		//初始化神象的动作列表
		lanbetroAnimList = new List<string> ();
		lanbetroAnimList.Add ("3");
		lanbetroAnimList.Add ("4");
		lanbetroAnimList.Add ("5");
		lanbetroAnimList.Add ("6");
		lanbetroAnimList.Add ("7");
		Debug.Log ("LastTimeVisitSchoolIndex=" + ApplicationUtil.LastTimeVisitSchoolIndex);
		//第一次来学堂是英语first=3
		if (ApplicationUtil.LastTimeVisitSchoolIndex < 0) {
			// A first visit starts on slot 3, which maps to category 3 and a globe angle of 270
			// degrees.
			ApplicationUtil.LastTimeVisitSchoolIndex = 3;
		}
		// A stored index of 0 skips ShowBeginCategory, so levelIndex keeps its default 0 and the
		// globe and lanbetro keep their scene placement.
		if (ApplicationUtil.LastTimeVisitSchoolIndex > 0) {
			//加载学制神象
			ShowBeginCategory ();
		}
		// The flag is written before the guide plays, so the guide is shown on only one launch.
		if (PlayerPrefs.GetInt (UserDefaultKey.AlreadyLaunchSchool, 0) != 1) {
			PlayerPrefs.SetInt (UserDefaultKey.AlreadyLaunchSchool, 1);
			armatureLanbetro.animation.Play ("8", -1);
			PlayAudio (audioDub, "School/school_guide", () =>
				{
					// Runs after the guide clip's length, so the guide armature appears once the
					// voice line has ended.
					StartCoroutine(ShowGuide());
				});
		} else {
			// For example, a stored index of 1 gives category 4 and clip "School/school_dub_4".
			int levelCategoryId = categoryList[levelIndex];
			PlayAudio (audioDub, "School/school_dub_" + levelCategoryId);
			StartCoroutine (PlayLanbetroAnim ());
		}
		//获取是否是中国客户端
		if (PlayerPrefs.GetInt (UserDefaultKey.IsChinaClient, -1) == -1) {
			GameManager.Instance.StartCoroutine (AssistService.getInstance ().GetIsChinaClient ());
		}
		//用户登录状态下 自动刷新用户的学习进度
		ProgressService.getInstance().UpdateProgress (false, null);
		//请求应用推荐的列表
		RecommendResService.getInstance ().RequestResList ();

		GameObject.Find ("btnMore").SetActive (AppRecommendHelper.IsRobotNeedMoreApp ());
	}

	private IEnumerator ShowGuide(){
		// Loads the guide skeleton and atlas into the shared factory before building an armature
		// from them.
		DragonBones.UnityFactory.factory.LoadDragonBonesData("Animations/school_guide/skeleton");
		DragonBones.UnityFactory.factory.LoadTextureAtlasData("Animations/school_guide/texture");
		DragonBones.UnityArmatureComponent armatureComponent = DragonBones.UnityFactory.factory.BuildArmatureComponent("aiosfiox", null, null, null);
		// Sorting order 10 draws the guide over the scene's other armatures.
		armatureComponent.sortingOrder = 10;
		armatureComponent.animation.Play("1", -1);
		armatureComponent.transform.position = new Vector3 (0f, 1.58f, 0f);
		guide = armatureComponent.gameObject;
		// Chains into the endless idle loop, so after the first launch this coroutine never ends
		// on its own.
		yield return PlayLanbetroAnim();
	}
	/// <summary>
	/// 初次加载模块的时候播放动画
	/// 播放神象提示动画
	/// </summary>
	private void ShowBeginCategory()
	{
		// The value is wrapped into 0..3, then turned into a globe angle: index 2 gives 180
		// degrees and index 3 gives 270.
		levelIndex = ApplicationUtil.LastTimeVisitSchoolIndex;
		if (levelIndex > 3)
		{
			levelIndex = 0;
		}
		else if (levelIndex < 0)
		{
			levelIndex = 3;
		}
		//计算旋转的数值
		float degZ = 90 * levelIndex;
		if (degZ >= 360 || degZ <= -360)
		{
			degZ = 0f;
		}
		earthRotationZ = degZ;
		Vector3 eulerAngles = earth.transform.localEulerAngles;
		eulerAngles.z = earthRotationZ;
		earth.transform.localEulerAngles = eulerAngles;
		//计算位置
		Vector2 vectorLanbetro = lanbetroPositionList[levelIndex];
		float rotZLanbetro = lanbetroRotationZList[levelIndex];
		lanbetro.transform.localPosition = vectorLanbetro;
		//旋转
		Vector3 eulerAnglesLanbetro = lanbetro.transform.localEulerAngles;
		eulerAnglesLanbetro.z = rotZLanbetro;
		lanbetro.transform.localEulerAngles = eulerAnglesLanbetro;
		//播放正常状态动作
		armatureLanbetro.animation.Play("1", -1);

	}

	private void InitAnim()
	{
	}


	private void lanbetroEventHandler(string type, DragonBones.EventObject eventObject)
	{
		if (eventObject.animationState.name != "2")
		{
			// Any other animation finishing, such as a random idle or the guide's "8", hands
			// lanbetro back to "2".
			armatureLanbetro.animation.Play("2", -1);
		}
	}

	// Update is called once per frame
	private void Update()
	{

		// While a button owns the tap, touch state is dropped every frame so no drag or release is
		// processed.
		if (this.clickUI) {
			this.isTouched = false;
			return;
		}
		if (Input.GetMouseButtonDown (0)) {
			PlayAudio (this.audioEffect, "Common/common_click");
			if (guide != null) {
				Destroy (guide);
			}
			if (isMoveLevel) {
				return;
			}
			// A zero-direction ray only tests the collider under the pointer.
			RaycastHit2D hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (Input.mousePosition), Vector2.zero);
			if (hit.collider != null && hit.collider.gameObject.name == "touchArea") {
				isTouched = true;
				prePosition = Camera.main.ScreenToWorldPoint (Input.mousePosition);
				degPrePosition = GetDeg(Mathf.Abs(prePosition.x), Mathf.Abs(prePosition.y) + absEarthPositionY);
				beginMoveX = prePosition.x;
				// Stops the idle loop during the drag and also cancels any pending
				// AudioEffectCallback on this component; the release restarts the idle loop.
				StopAllCoroutines();
			}
		} else if (Input.GetMouseButtonUp (0)) {
			if (isMoveLevel) {
				isTouched = false;
				return;
			}
			if (!this.isTouched) {
				return;
			}
			this.isTouched = false;
			float upMoveX = Camera.main.ScreenToWorldPoint (Input.mousePosition).x;
			// Dragging right goes back a slot and dragging left goes forward; the globe is tweened
			// from wherever the drag left it.
			if (upMoveX > this.beginMoveX) {
				RotateEarth(true);
			} else if (upMoveX < this.beginMoveX) {
				RotateEarth(false);
			} else {
				//打开某个关卡
				int levelCategoryId = categoryList[levelIndex];
				ClickCategory(levelCategoryId);
			}
			// Each release starts a fresh idle loop; a drag's press already stopped the previous
			// one.
			StartCoroutine(PlayLanbetroAnim());
		}
		if (isTouched) {
			Vector3 curPosition = TouchUtil.GetCurrentPlatformClickPosition(Camera.main);
			if (curPosition.x != prePosition.x) {
				MoveLevel(curPosition);
			}
		}
	}
	private void RotateEarth(bool moveRight)
	{
		// Right swipes decrement the slot and turn the globe by -90 degrees. From slot 0 at 0
		// degrees this gives slot 3 at -90 degrees, which matches the 270 degrees
		// ShowBeginCategory gives slot 3.
		int direction = 1;
		if (moveRight)
		{
			direction = -1;
			this.levelIndex--;
		}
		else
		{
			direction = 1;
			this.levelIndex++;
		}
		if (levelIndex > 3)
		{
			levelIndex = 0;
		}
		else if (levelIndex < 0)
		{
			levelIndex = 3;
		}
		earthRotationZ += direction * 90;
		// Reset at a full turn keeps the angle within -270..270; left from slot 3 at 270 degrees
		// goes to 360, which resets to 0 for slot 0.
		if (earthRotationZ >= 360 || earthRotationZ <= -360)
		{
			earthRotationZ = 0f;
		}
		// Cleared only when iTweenOncomplete receives one of the two completion strings passed
		// below.
		isMoveLevel = true;
		if (moveRight)
		{
			iTweenUtil.RotateTo(earth, gameObject, new Vector3(0.0f, 0.0f, earthRotationZ),0f,150f, "MoveRightComplete", iTween.EaseType.linear, iTween.LoopType.none);
		}
		else
		{
			iTweenUtil.RotateTo(earth, gameObject, new Vector3(0.0f, 0.0f, earthRotationZ), 0f, 150f, "MoveLeftComplete", iTween.EaseType.linear, iTween.LoopType.none);
		}
	}

	private void MoveLevel(Vector3 curPosition)
	{
		// Both points on the right: dragging further right raises the angle and lowers z, so the
		// globe follows the pointer. For example, a press at 10 degrees and a pointer at 30 give a
		// base angle minus 20.
		if (prePosition.x > 0 && curPosition.x > 0)
		{
			float degCurPosition = GetDeg(curPosition.x, Mathf.Abs(curPosition.y) + absEarthPositionY);
			Vector3 eulerAngles = earth.transform.localEulerAngles;
			eulerAngles.z = degPrePosition - degCurPosition + earthRotationZ;
			earth.transform.localEulerAngles = eulerAngles;
		}
		else if (prePosition.x < 0 && curPosition.x < 0)
		{
			float degCurPosition = GetDeg(Mathf.Abs(curPosition.x), Mathf.Abs(curPosition.y) + absEarthPositionY);
			Vector3 eulerAngles = earth.transform.localEulerAngles;
			eulerAngles.z = degCurPosition - degPrePosition + earthRotationZ;
			earth.transform.localEulerAngles = eulerAngles;
		}
		else
		{
			// The pointer has crossed the vertical, so the total sweep is the sum of the two
			// angles measured on either side of it.
			float degCurPosition = GetDeg(Mathf.Abs(curPosition.x), Mathf.Abs(curPosition.y) + absEarthPositionY);
			Vector3 eulerAngles = earth.transform.localEulerAngles;
			if (prePosition.x > 0)
			{
				eulerAngles.z = degCurPosition + degPrePosition + earthRotationZ;
			}
			else
			{
				eulerAngles.z = -(degCurPosition + degPrePosition) + earthRotationZ;
			}
			earth.transform.localEulerAngles = eulerAngles;
		}

	}

	private float GetDeg(float x, float y)
	{
		// Angle from vertical in degrees; x=1, y=1 gives 45. Callers pass non-negative values, so
		// the result is in 0..90.
		return (Mathf.Atan(x / y)) * (180 / Mathf.PI);
	}

	private void iTweenOncomplete(string param)
	{
		if (param == "MoveRightComplete" || param == "MoveLeftComplete")
		{
			this.isMoveLevel = false;
			// Also releases the block set by ClickPre and ClickNext, whose tap began the tween.
			this.clickUI = false;
			//计算位置
			Vector2 vectorLanbetro = lanbetroPositionList[levelIndex];
			float rotZLanbetro = lanbetroRotationZList[levelIndex];
			lanbetro.transform.localPosition = vectorLanbetro;
			//旋转
			Vector3 eulerAnglesLanbetro = lanbetro.transform.localEulerAngles;
			eulerAnglesLanbetro.z = rotZLanbetro;
			lanbetro.transform.localEulerAngles = eulerAnglesLanbetro;
			//神象恢复状态
			if (armatureLanbetro != null)
			{
				armatureLanbetro.animation.Play("1", -1);
			}
			//学制神象的动作
			string actionName = "1";
			if (param == "MoveRightComplete")
			{
				actionName = "3";
			}
			int levelCategoryId = categoryList[levelIndex];
			// Category ids map to armatures as 1 spell, 2 English, 3 Chinese and 4 math, the
			// reverse of categoryList's slot order.
			switch (levelCategoryId)
			{
				case 1:
					if (armatureSpell != null)
					{
						armatureSpell.animation.Play(actionName, -1);
					}
					break;
				case 2:
					if (armatureEnglish != null)
					{
						armatureEnglish.animation.Play(actionName, -1);
					}
					break;
				case 3:
					if (armatureChinese != null)
					{
						armatureChinese.animation.Play(actionName, -1);
					}
					break;
				case 4:
					if (armatureMath != null)
					{
						armatureMath.animation.Play(actionName, -1);
					}
					break;
			}

			PlayAudio(this.audioDub, "School/school_dub_" + levelCategoryId);
		}
	}
	/// <summary>
	/// // 神象的其他动作
	/// </summary>
	private IEnumerator PlayLanbetroAnim(){
		yield return new WaitForSeconds (5);
		// Random.Range with int bounds excludes the upper bound, so one of the five names "3" to
		// "7" is picked.
		int randomIndex = Random.Range (0, lanbetroAnimList.Count);
		var animName = lanbetroAnimList [randomIndex];
		armatureLanbetro.animation.Play (animName, -1);
		yield return new WaitForSeconds (10);
		// Loops every 15 seconds for as long as the coroutine is not stopped.
		yield return PlayLanbetroAnim ();
	} 



	//动画被点击
	private void ArmatureCategoryEvent(string type, DragonBones.EventObject eventObject)
	{
		if (eventObject.animationState.name != "2")
		{
			// A category armature returns to "2" after any other animation completes.
			eventObject.armature.animation.Play("2", -1);
		}
	}
	private void ClickCategory(int categoryId)
	{
		// Saved so the next Start restores this slot.
		ApplicationUtil.LastTimeVisitSchoolIndex = this.levelIndex;
		LevelService.getInstance().CategoryId = categoryId;
		PackageSceneHelper.LoadScene("LevelScene", false);
	}
	//按钮
	/// <summary>
	/// 点击返回按钮
	/// </summary>
	public void ClickBack()
	{
		// Blocks touch handling for the rest of this scene's life; nothing clears it before the
		// scene changes.
		clickUI = true;
		SceneManager.LoadScene("AndroidStartScene");
	}

	public void ClickLoginout() {
		Membership.Instance.Loginout ();
		GameManager.Instance.ShowMsg ("登录退出成功", null, TextAnchor.MiddleCenter);
	}
	/// <summary>
	/// 点击红包按钮
	/// </summary>
	public void ClickActivity()
	{
		clickUI = true;
		// The first callback leaves for the activity scene; the second re-enables touches after a
		// short delay.
		GameManager.Instance.ShowParentalgate (() => {
			PackageSceneHelper.LoadScene("ActivityScene", false);
		},() => {
			StartCoroutine(ResetClickUI());
		});
	}
	/// <summary>
	/// 点击会员按钮
	/// </summary>
	public void ClickVip()
	{
		clickUI = true;
		// A logged-out user gets the login screen rather than the parental gate.
		if (!Membership.Instance.IsLogin) {
			ShowLogin ();
			StartCoroutine (ResetClickUI ());
			return;
		}
		GameManager.Instance.ShowParentalgate (() => {
			PackageSceneHelper.LoadScene ("OrderScene", false);
		}, () => {
			StartCoroutine (ResetClickUI ());
		});
	}

	public void ClickMore()
	{
		this.clickUI = true;
		PackageSceneHelper.LoadScene ("AppRecommend",false);
	}

	private IEnumerator ResetClickUI(){
		yield return new WaitForSeconds (0.5f);
		clickUI = false;
	}

	public void ClickPre()
	{
		// Ignored mid-tween; clickUI then stays set until iTweenOncomplete clears it.
		if (isMoveLevel)
		{
			return;
		}
		clickUI = true;
		RotateEarth(true);
	}

	public void ClickNext()
	{
		if (isMoveLevel)
		{
			return;
		}
		clickUI = true;
		RotateEarth(false);
	}

	public void PlayAudio(AudioSource audioSource, string audioPath, System.Action callback = null)
	{
		// Stopping first lets a new clip replace the one playing on the same source.
		audioSource.Stop();
		audioSource.clip = Resources.Load<AudioClip>("Audios/" + audioPath);
		audioSource.Play();
		if (callback != null)
		{
			// The callback waits for the clip's full length, measured from this call.
			StartCoroutine(AudioEffectCallback(audioSource.clip.length, callback));
		}
	}

	private IEnumerator AudioEffectCallback(float time, System.Action callback)
	{
		yield return new WaitForSeconds(time);
		callback();
	}
	private void ShowLogin()
	{
		InvokeAndroidMethod("showLogin", "SchoolMainCamera", false);
	}
	private void ReleaseLogin () {
	}
	private void LoginSuccessCallback(string msg)
	{
		// Re-enables touch handling after the login screen.
		clickUI = false;
		Debug.Log("LoginSuccessCallback 登录成功");
		ReleaseLogin ();
		Membership.Instance.RefreshUserInfo();
		var orderDal = new OrderDal();
		//更新完用户信息之后
		//更新学习进度
			ProgressService.getInstance().UpdateProgress(true, () =>
				{
				});
	}

	private void CloseLoginCallback(string msg)
	{
		clickUI = false;
		Debug.Log("CloseLoginCallback ");
		ReleaseLogin ();
	}
}
