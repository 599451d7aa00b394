/*
 * Code-behind for a compiled XAML resource dictionary; its constructor loads the declared
 * resources.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace teacher
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainDictionary : ResourceDictionary
    {
        public MainDictionary()
        {
            InitializeComponent();
        }
    }
}
