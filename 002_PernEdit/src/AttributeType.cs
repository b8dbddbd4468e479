namespace PernEdit
{
    /// <summary>
    /// The kinds of value a CustomAttribute holds.
    /// </summary>
    public enum AttributeType
    {
        String,
        Text,
        Int,
        ShortInt,
        Char,
        Color,
        Float,
        Script
    }
}
