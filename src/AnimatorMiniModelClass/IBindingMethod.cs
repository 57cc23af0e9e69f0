namespace AnimatorMiniModelClass
{
    /// <summary>
    /// Marks AnimatorMini as driven through its methods (state changes, listeners, parameters); no
    /// caller goes through the interface itself.
    /// </summary>
    public interface IBindingMethod
    {
    }
}
