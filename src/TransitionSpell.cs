/*
 * Drives a sliding cover for scene transitions: on init the imgTransition child eases onto this
 * object's x and y over one second, then the completion handler loads TransitionScene and reports
 * the show finished; HideTransition slides it 1320 units down and reports the hide finished.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TransitionSpell : TransitionBehaviour
{
    private GameObject imgTransition;

    protected override void TransitionInit()
    {
        imgTransition = gameObject.transform.Find("imgTransition").gameObject;
        StartCoroutine(ShowTransition());
    }

    IEnumerator ShowTransition()
    {
        float duration = 1.0f;

        iTweenUtil.MoveTo(imgTransition, gameObject, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, 0), duration, 0f, "ShowImgTransition", iTween.EaseType.easeInOutCubic, iTween.LoopType.none);

        yield return new WaitForSeconds(duration - 0.76f);
    }

    void iTweenOncomplete(string strParams) {
        // The labels match those passed to iTweenUtil.MoveTo in this class, and animStep records 2
        // after showing and 3 after hiding.
        if (strParams == "ShowImgTransition")
        {
            animStep = 2;
            SceneManager.LoadScene("TransitionScene");
            FinishShowTransition();
        }
        else if (strParams == "RemoveImg")
        {
            animStep = 3;
            FinishHideTransition();
        }
    }

    public override void HideTransition()
    {
        base.HideTransition();
        iTweenUtil.MoveTo(imgTransition, gameObject, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y - 1320, 0), 0.8f, 0f, "RemoveImg", iTween.EaseType.linear, iTween.LoopType.none);
    }
}
