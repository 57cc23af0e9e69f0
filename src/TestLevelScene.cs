/*
 * Test scene that loads a remote avatar into a CircleImage and builds two DragonBones armatures
 * under animatorObject. Start adds the image component, requests the image with a callback that
 * logs the result, and starts one coroutine per armature. Each coroutine loads its skeleton and
 * texture data and then builds, plays and places its armature before its first yield, so both
 * armatures exist once Start returns.
 */
using System.Collections;
using System.Collections.Generic;
using DragonBones;
using UnityEngine;

public class TestLevelScene : MonoBehaviour
{
    public GameObject autoImageObject;
    public Sprite sprite;
    /// <summary>
    /// Static, so the built English and spell armatures can be reached through the class name.
    /// </summary>
    public static UnityArmatureComponent armatureEnglish;
    public UnityArmatureComponent armatureMath;
    public UnityArmatureComponent armatureChinese;
    public static UnityArmatureComponent armatureSpell;
    public GameObject animatorObject;
    void Awake() {
        Debug.Log("Awake............");
    }
    void Start()
    {
        Debug.Log("start............");

        CircleImage circleImage = autoImageObject.AddComponent<CircleImage>();
        AsyncImageBehaviour.GetInstance().SetImage("https://cdn.example/avatar/sample-avatar.jpg", circleImage, null, (isSuccess) => {
            Debug.Log("fuck isSuccess=" + isSuccess);
        });

        StartCoroutine(LoadEnglishArmature());
        StartCoroutine(LoadSpellArmature());
    }

    // Update is called once per frame
    void Update()
    {

    }
    IEnumerator LoadEnglishArmature()
    {
        Debug.Log("load armatureEnglish start");

        UnityFactory.factory.LoadDragonBonesData("Animations/school_english/skeleton");

        UnityFactory.factory.LoadTextureAtlasData("Animations/school_english/texture");
        armatureEnglish = UnityFactory.factory.BuildArmatureComponent("ejafifuuu");

        armatureEnglish.sortingOrder = 1;
        armatureEnglish.animation.Play("2", -1);
        // Parented with worldPositionStays false, so the scale and position below are local to
        // animatorObject; the English armature sits at its origin.
        armatureEnglish.gameObject.transform.SetParent(animatorObject.transform, false);
        armatureEnglish.gameObject.transform.localScale = new Vector3(1, 1, 1);
        armatureEnglish.gameObject.transform.localPosition = new Vector3(0, 0, 0);

        Debug.Log("load armatureEnglish end");


        // Only this coroutine waits, for two seconds, before it finishes; yielding the armature
        // afterwards only waits one more frame.
        yield return new WaitForSeconds(2f);
        yield return armatureEnglish;

        Debug.Log("load armatureEnglish finish");
    }

    IEnumerator LoadSpellArmature()
    {
        Debug.Log("load armatureSpell start");
        UnityFactory.factory.LoadDragonBonesData("Animations/school_spell/skeleton");

        UnityFactory.factory.LoadTextureAtlasData("Animations/school_spell/texture");
        armatureSpell = UnityFactory.factory.BuildArmatureComponent("ejafifuuu 3");
        armatureSpell.sortingOrder = 1;
        armatureSpell.animation.Play("2", -1);
        armatureSpell.gameObject.transform.SetParent(animatorObject.transform, false);
        armatureSpell.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
        // Placed 100 units right and up from the English armature under the same parent.
        armatureSpell.gameObject.transform.localPosition = new Vector3(100, 100, 0);


        Debug.Log("load armatureSpell end");
        yield return armatureSpell;
        Debug.Log("load armatureSpell finish");
    }
}
