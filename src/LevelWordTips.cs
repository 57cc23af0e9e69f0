using UnityEngine;

public class LevelWordTips : MonoBehaviour
{
    public Animator animator;

    private AnimatorStateInfo stateInfo;

    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        // normalizedTime counts finished loops on layer 0, so the animation freezes after 3 loops.
        // For example, 3.0 means three loops are done.
        if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= maxLoopCounts)
        {
            animator.speed = 0;
        }
    }

    float maxLoopCounts = 3;
}
