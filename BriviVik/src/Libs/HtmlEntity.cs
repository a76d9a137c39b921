namespace BriviVik.Libs
{
    /// <summary>
    /// Decodes HTML entities in the store's text fields; HtmlAgilityPack does the work.
    /// </summary>
    public static class HtmlEntity
    {
        public static string DeEntitize(string text)
        {
            return HtmlAgilityPack.HtmlEntity.DeEntitize(text);
        }
    }
}
