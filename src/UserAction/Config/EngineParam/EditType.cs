namespace UserAction.Config.EngineParam
{
    /// <summary>
    /// How a parameter's value is changed in the page's dialog: Edit takes free text, Select
    /// offers the values from Min to Max.
    /// </summary>
    public enum EditType
    {
        Edit,
        Select
    }
}
