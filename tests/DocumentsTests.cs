/*
 * Makes two scripted runs through the documents section. One checks that the search tip appears on
 * the first document opened and not on a later one. The other adds a bookmark, removes it from the
 * page opened through its side-menu entry, and checks that it is gone from both the menu and the
 * bookmark list.
 */
using Xunit;

namespace teacher.Tests
{
    public class DocumentsTests
    {
        const string Tip = "Советуем Вам пользоваться строкой поиска!";

        [Fact]
        public void TheFirstDocumentShowsTheSearchTipOnce()
        {
            using (var app = new App())
            {
                string output = app.Run("wait 1", "tap 1", "menu", "tap Документы", "tap Справочник", "tap 1", "back", "tap Порядок экзамена");
                Assert.Contains(Tip, App.After(output, "tap Справочник"));
                string later = App.After(output, "tap Порядок экзамена");
                Assert.Contains("page: WebPage", later);
                Assert.DoesNotContain(Tip, later);
            }
        }

        [Fact]
        public void RemovingABookmarkInItsDocumentTakesItOffTheMenuAndTheList()
        {
            using (var app = new App())
            {
                string output = app.Run("wait 1", "tap 1", "menu", "tap Документы", "tap Справочник", "tap 1",
                    "tap Закладка", "answer Моя закладка", "answer OK", "back", "tap 3", "tap 4", "answer ОК",
                    "menu", "tap Моя закладка", "tap Закладка", "answer Удалить", "menu", "tap Документы", "tap 3");
                // Opened from its pinned entry in the side menu, the page offers to remove it.
                Assert.Contains("Удалить закладку?", App.After(output, "tap Закладка"));
                // The last menu step comes after the removal, so the bookmark's name must be
                // absent from what follows it.
                Assert.DoesNotContain("Моя закладка", App.After(output, "menu"));
                Assert.Contains("No bookmarks", App.After(output, "tap 3"));
            }
        }
    }
}
