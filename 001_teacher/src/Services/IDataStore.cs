/*
 * Contract for asynchronously loading question items; forceRefresh defaults to false when omitted.
 */
using Xamarin.Forms;

namespace teacher.Services
{
    public interface IDataStore
    {
        System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<teacher.module.Models.QuestionItem>> GetItemsAsync(bool forceRefresh = false);
    }
}
