using teacher.module.Views;

namespace teacher.module.ViewModels
{
    /// <summary>
    /// The view-model base under the name the module pages write (ViewModels.BaseViewModel seen
    /// from teacher.module.Views); all of it is teacher.ViewModels.BaseViewModel.
    /// </summary>
    public class BaseViewModel : teacher.ViewModels.BaseViewModel
    {
        public BaseViewModel(BaseContentPage content) : base(content)
        {
        }
    }
}
