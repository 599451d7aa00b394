namespace teacher.module.Models
{
    /// <summary>
    /// Элемент подсказки из пакета
    /// </summary>
    public class HintData
    {
        public string text;
        public string author;
    }
}
