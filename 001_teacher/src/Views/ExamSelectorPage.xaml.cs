/*
 * Builds a page of category checkboxes from the configured item types, seeding each box from saved
 * preferences and saving every toggle back. Unless the configuration enables the exam selector,
 * the constructor starts SmartStudyOnly, which estimates a daily request count from the
 * whole-category subcategory count, stores it and navigates on with that figure. Toolbar and
 * button handlers hand navigation to the root menu page.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


using System.Runtime.CompilerServices;
using FFImageLoading;
using teacher.module.Extensions;
using teacher.module.Models;
using teacher.module.Services;
using teacher.Services;

namespace teacher.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ExamSelectorPage : module.Views.BaseContentPage
    {
        /// <summary>
        /// Bound from XAML once BindingContext is set; rebuilt only in the constructor.
        /// </summary>
        public List<CheckboxItem> items {get; set;}

        public ExamSelectorPage()
        {
            M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.C8OAJKN3Dv();
            QoxKJ3aB14SaSeQkhLN.T30DoEaTRnh5OpuVC03.F4eaQpFNFL();
            InitializeComponent();

            items = new List<CheckboxItem>();

            // populate lists with data
            items.Clear();
            // One checkbox per configured item type, in configuration order.
            foreach (TypeItem item in DependencyService.Get<MockDataStore>().config.cfg.itemTypes)
            {
                // The initializer replaces the default checked state with the saved preference for
                // this mask, using checkedByDefault only when nothing has been saved.
                items.Add(new CheckboxItem(item.name, item.checkedByDefault, (QuestionTypeMask)item.mask) { isChecked = Prefs.GetCategorySelected((QuestionTypeMask)item.mask, item.checkedByDefault) });
            }

            OnPropertyChanged(M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(168543317 ^ 168546949));
            // Set after the list is filled, so bindings read the complete items list.
            BindingContext = this;

            // if this app only supports SmartStudy and not MCQs, then update UI accordingly
            if (!DependencyService.Get<MockDataStore>().config.cfg.showExamSelector)
            {
                // Async void, so the constructor returns before the count, the saved estimate and
                // the navigation finish.
                SmartStudyOnly();
            }
        }

        void OnSelectAllItems(object c, EventArgs e)
        {
            // Despite the handler's name, this only navigates to the Regulations menu entry.
            MenuPage.rootPage.NavigateFromMenu((int)MenuElementType.Regulations);
        }

        protected void HandleSettingsToolbar(object sender, EventArgs e)
        {
            MenuPage.rootPage.NavigateFromMenu((int)MenuElementType.Settings);
        }

        /// <summary>
        /// The stored estimate and the navigation target both depend on the awaited count.
        /// </summary>
        async void SmartStudyOnly()
        {
            // SubCatCnt starts off higher but we need to also include the Quick Review Set (though weighted much less)
            int subcatcnt = (int)await task.Task_WholeCat.MakeTask_WholeCat().RunAsync_WholeCat_SubCatCount();
            subcatcnt++;

            // set a fudge factor which aims to be about right
            int estimatedRequestCntPerDay = 50 + (int)((double)(subcatcnt * 10) * SlotSelection.DaysPerCatPerAlgoRun);
            Prefs.SetEstimatedRequestCntPerDay(estimatedRequestCntPerDay);
            System.Diagnostics.Debug.WriteLine(M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(-812424733 << 1 ^ -1626178140) + subcatcnt);

            CrossAppNav.Instance.Navigate(M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(unchecked(2032193817 - 1953215590) ^ 104181156) + estimatedRequestCntPerDay);
        }

        string GetProgress(int idx)
        {
            // Indexes 1 to 10 map to fixed strings; any other index, including 0 or negatives,
            // gets a prefix followed by the number.
            switch (idx)
            {
                case 1: return M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(208240190 ^ 208254472);
                case 2: return M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(-2068349354 ^ -2068335100);
                case 3: return M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(unchecked(-(-556391083)) ^ 556339909);
                case 4: return M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(-4984636 << 1 ^ -10016510);
                case 5: return M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(unchecked(922319967 + 1869420142) ^ -1503241631);
                case 6: return M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(-1421341218 ^ -1421294312);
                case 7: return M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(unchecked(-(1930511590)) ^ -1930529800);
                case 8: return M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(-1244280595 ^ -1244331539);
                case 9: return M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(1834310203 >> 5 ^ 57304015);
                case 10: return M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(-278463564 ^ -278515064);
                default: return M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(-812424733 << 1 ^ -1624896868) + idx.ToString();
            }
        }

        void OnCheckboxSelection(object sender, EventArgs e)
        {
            // The tapped view's BindingContext must be a CheckboxItem, or the cast throws.
            CheckboxItem gesture = (CheckboxItem)((BindableObject)sender).BindingContext;

            gesture.isChecked = !gesture.isChecked;
            // Persisting here lets the next page construction restore this state.
            Prefs.SetCategorySelected(gesture.mask, gesture.isChecked);
        }
    }
}
