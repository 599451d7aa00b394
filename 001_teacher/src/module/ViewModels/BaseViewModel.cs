using teacher.module.Views;

namespace teacher.module.ViewModels
{
    /// <summary>
    /// The view-model base under the name the module pages write (ViewModels.BaseViewModel seen
    /// from teacher.module.Views); all of it is teacher.ViewModels.BaseViewModel. It is also the
    /// type that keeps the namespace teacher.module.ViewModels, which several files import.
    /// </summary>
    public class BaseViewModel : teacher.ViewModels.BaseViewModel
    {
        public BaseViewModel(BaseContentPage content) : base(content)
        {
        }
    }
}
