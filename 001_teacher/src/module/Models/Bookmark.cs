namespace teacher.module.Models
{
    /// <summary>
    /// A place in a document: pageId matches PageItem.id, position is the JSON the WebPage
    /// reopens, text is the preview shown in the list.
    /// </summary>
    public class Bookmark
    {
        public string pageId;
        public string position;
        public string name;
        public string text;
        public bool pinned;
    }
}
