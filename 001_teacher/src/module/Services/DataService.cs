using System.Collections.Generic;
using teacher.module.Models;
using teacher.Services;
using Xamarin.Forms;

namespace teacher.module.Services
{
    /// <summary>
    /// Question lists for the carousel's batch loading (CarouselPage.InitNextLoad), by topic id or,
    /// for a special "list" question, by its special_id. The database has no topics of its own, so
    /// an id is read as a category name: the result is that category's questions in database order,
    /// and an empty list for an empty id.
    /// </summary>
    public static class DataService
    {
        public static List<QuestionItem> getQuestions(string id, bool special)
        {
            if (string.IsNullOrEmpty(id))
                return new List<QuestionItem>();

            return DependencyService.Get<MockDataStore>().config.items.FindAll(x => x.category == id);
        }
    }
}
