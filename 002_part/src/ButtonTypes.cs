/// <summary>
/// Identifies navigation buttons, with zero kept for an unset value.
/// </summary>
public enum ButtonTypes
{
    NotDefined = 0,
    Previous = 1,
    Next = 2
}
