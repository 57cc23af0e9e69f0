/*
 * Gates actions behind a multiplication question. Each time the panel becomes active, OnEnable
 * makes a new question and plays a prompt. Digit buttons then feed CheckAnswer, which runs
 * correctAction on a right answer, or cancelAction on a wrong answer or on close, after a short
 * delay.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ParentalgateUI : MonoBehaviour
{
    public Text textQuestion;
    public Text textAnswerUnit;
    public Text textAnswerTens;
    public AudioSource audioSource;
    private int answer;
    private int result;
    private int secondResult;
    private bool isShowParentalgate;
    public bool IsShowParentalgate
    {
        get { return isShowParentalgate; }
    }
    private Action correctAction;
    private Action cancelAction;
    void Awake()
    {
        isShowParentalgate = false;
    }

    public void ShowParentalgate(Action correctAction,Action cancelAction=null, string msg= null)
    {
        this.correctAction = correctAction;
        this.cancelAction = cancelAction;
        // Activation triggers OnEnable, which builds the question; if the panel is already active,
        // OnEnable does not rerun and the old question stays.
        this.gameObject.SetActive(true);
        isShowParentalgate = true;
    }
    void OnEnable()
    {
        // The integer Range excludes its maximum, so both factors are 4 to 8 and the answer is 16
        // to 64.
        int num1 = UnityEngine.Random.Range(4, 9);
        int num2 = UnityEngine.Random.Range(4, 9);
        this.answer = num1 * num2;
        textQuestion.text = num1 + " X " + num2 + " = ";
        textAnswerUnit.text = string.Empty;
        textAnswerTens.text = string.Empty;
        if (this.answer < 10)
        {
            textAnswerTens.text = "0";
        }
        // -1 marks that no digit has been entered yet.
        this.result = -1;
        this.secondResult = -1;
        PlayAudio(audioSource,"Common/unlock_dub");
    }
    private void CheckAnswer(int num)
    {
        if (this.answer < 10)
        {
            this.result = num;
            textAnswerUnit.text = num.ToString();
            if (this.result == this.answer)
            {
                StartCoroutine(AnswerCorrect());
            }
            else
            {
                StartCoroutine(AnswerWrong());
            }
        }
        else
        {
            // Two-digit path: for 7 X 6 the first press 4 fills the tens and the second press 2
            // gives 4*10+2 = 42, which matches.
            if (this.result == -1)
            {
                this.result = num;
                textAnswerTens.text = this.result.ToString();
            }
            else
            {
                this.secondResult = num;
                textAnswerUnit.text = num.ToString();
            }
            // Checked after every digit; a leading 0 fails at once because no answer starts with
            // zero.
            if (this.result == 0)
            {
                StartCoroutine(AnswerWrong());
                return;
            }
            if (this.secondResult > -1)
            {
                if (this.answer == this.result * 10 + this.secondResult)
                {
                    StartCoroutine(AnswerCorrect());
                }
                else
                {
                    StartCoroutine(AnswerWrong());
                }
            }
        }
    }
    IEnumerator AnswerCorrect()
    {
        // The short delay lets the last digit appear; the flag is cleared only after the callback,
        // so it still reads shown while the callback runs.
        yield return new WaitForSeconds(0.1f);
        this.gameObject.SetActive(false);
        if (correctAction != null)
        {
            correctAction.Invoke();
        }
        isShowParentalgate = false;
        yield break;
    }
   
    IEnumerator AnswerWrong()
    {
        yield return new WaitForSeconds(0.1f);
        this.gameObject.SetActive(false);
        if (cancelAction != null)
        {
            cancelAction.Invoke();
        }
        isShowParentalgate = false;
        yield break;
    }
    public void OnClickAnswer(int index)
    {
        this.CheckAnswer(index);
    }
    public void OnBtnClose()
    {
        this.gameObject.SetActive(false);
        if (cancelAction != null)
        {
            cancelAction.Invoke();
        }
        isShowParentalgate = false;
    }



    /// <summary>
    /// Clips load from Resources under "Audios/"; the callback fires after the clip's length in
    /// seconds.
    /// </summary>
    public void PlayAudio(AudioSource audioSource, string audioPath, Action callback = null)
    {
        audioSource.Stop();
        audioSource.clip = Resources.Load<AudioClip>("Audios/" + audioPath);
        audioSource.Play();
        if (callback != null)
        {
            StartCoroutine(AudioEffectCallback(audioSource.clip.length, callback));
        }
    }
    private IEnumerator AudioEffectCallback(float time, Action callback)
    {
        yield return new WaitForSeconds(time);
        callback.Invoke();
    }
}
