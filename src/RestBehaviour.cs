using Assets.Scripts.LiteDb.Service;
using UnityEngine;
using UnityEngine.UI;

public class RestBehaviour : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void OnClickCancel()
    {
        // Play time is reset only after the parental gate is passed.
        GameManager.Instance.ShowParentalgate(delegate { StudyTimeService.getInstance().ResetPlayTime(); });
    }
}
