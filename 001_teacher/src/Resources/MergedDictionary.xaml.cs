/*
 * Code-behind for a compiled XAML resource dictionary; its constructor loads the declared
 * resources.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace teacher
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MergedDictionary : ResourceDictionary
    {
        public MergedDictionary()
        {
            InitializeComponent();
        }
    }
}
