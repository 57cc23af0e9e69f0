namespace AnimatorMiniModelClass
{
    /// <summary>
    /// Marks AnimatorMini as exposing its running values as fields; no caller goes through the
    /// interface itself.
    /// </summary>
    public interface IBindingField
    {
    }
}
