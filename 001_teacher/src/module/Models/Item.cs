namespace teacher.Models
{
    /// <summary>
    /// A tile of the marathon list; Id -1 is the "create new" tile.
    /// </summary>
    public class Item
    {
        public int Id;
        public string Name;
        public string Description;
        public string ColorHex;
        public string IconResId;
        public bool makeNew;
    }
}
