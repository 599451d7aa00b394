/*
 * Defines a ScrollView subclass that adds nothing beyond the base constructor.
 */
using Xamarin.Forms;
using System.Linq.Expressions;
using FFImageLoading.Forms;

namespace teacher.module.Renderers
{
    public class ScrollViewWithAlwaysVisibleBar : ScrollView
    {
        public ScrollViewWithAlwaysVisibleBar():base()
        {

        }
    }
}
