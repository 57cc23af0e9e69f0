namespace AnimatorMiniModelClass
{
    /// <summary>
    /// AnimatorMini's onAnimationStart / onAnimationOver: the state's name and a callback (the
    /// animator passes one that does nothing).
    /// </summary>
    public delegate void AnimatorEvents(string state, System.Action callback);
}
