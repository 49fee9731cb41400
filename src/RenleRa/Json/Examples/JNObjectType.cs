namespace RenleRa.Json.Examples
{
    /// <summary>
    /// The kind of model an object is; the samples use BaseClass.
    /// </summary>
    public enum JNObjectType
    {
        BaseClass
    }
}
