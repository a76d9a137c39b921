namespace BriviVik.Html.Rendering
{
    /// <summary>
    /// How a note's chapter was found; Scaned_Normal (1) is the value BookListsData starts with.
    /// </summary>
    public enum TocStatusFrm
    {
        Scaned_Normal = 1
    }
}
