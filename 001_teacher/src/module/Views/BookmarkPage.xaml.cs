/*
 * Shows the saved bookmarks as a list and lets the user open, delete, rename or pin them. Each
 * appearance rebuilds the rows from Prefs, joining every stored bookmark to its page in the
 * MockDataStore config. Tapping a row animates it, remembers it in lastClick and pushes a WebPage
 * at the bookmark's position; on return that row is found again, slid back into place and scrolled
 * into view. Delete, rename and pin each reload the stored list, find the matching record by its
 * fields, change it, save the whole list back and mirror the change on the row.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using teacher.module.Models;
using teacher.Services;
using teacher.module.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using teacher.Views;

namespace teacher.module.Views {
  [XamlCompilation (XamlCompilationOptions.Compile)]
  public partial class BookmarkPage : BaseContentPage {

    /// <summary>
    /// The page is its own BindingContext, so the XAML list binds to this collection; it is
    /// refilled on every appearance.
    /// </summary>
    public ObservableCollection<ListItem> items { set; get; }

    /// <summary>
    /// Set just before navigating away so OnAppearing can highlight the same bookmark when the user
    /// comes back.
    /// </summary>
    ListItem lastClick = null;
    bool lockClick = false;
    /// <summary>
    /// Static, so the pin hint is shown at most once per process across all instances of this page.
    /// </summary>
    static bool confirmPinned = false;

    public BookmarkPage () {
      InitializeComponent ();
      items = new ObservableCollection<ListItem> ();
      BindingContext = this;
    }

    void SetItems () {
      items.Clear ();
      // Bookmarks whose pageId matches no entry in allPages are not shown, but they stay in
      // storage.
      var bks = Prefs.GetBookmarks ();
      MockDataStore ds = DependencyService.Get<MockDataStore> ();
      bks.list.ForEach (x => {
        var page = ds.config.allPages.FirstOrDefault (y => y.id == x.pageId);
        if (page != null) {
          var li = new ListItem (this, page, x) {
            name = x.name,
            pinned = x.pinned
          };
          items.Add (li);
        }
      });
      OnPropertyChanged (nameof (items));
    }

    public async void ItemClickHandler (object sender, EventArgs args) {
      if (lockClick) { return; }
      var item = ((BindableObject) sender).BindingContext as ListItem;
      // lockClick stops taps that arrive while the click animation and the navigation run.
      lockClick = true;
      await item.AnimateClick ();
      await OpenBookmark (item);
      lockClick = false;
    }

    protected override void OnAppearing () {
      base.OnAppearing ();
      SetItems ();
      // The rebuilt list holds new objects, so the clicked bookmark is found again by its fields.
      lastClick = items.FirstOrDefault (x => lastClick != null && x.bookmark.pageId == lastClick.bookmark.pageId && x.bookmark.position == lastClick.bookmark.position && x.bookmark.name == lastClick.bookmark.name && x.bookmark.text == lastClick.bookmark.text);
      if (lastClick != null) {
        // Starts the row 20 units to the right and slides it back; not awaited, so scrolling
        // starts at once.
        lastClick.AnimateBack ();
        collectionView.ScrollTo (lastClick, -1, ScrollToPosition.MakeVisible, true);
      } else {
        lastClick = null;
      }
      OnPropertyChanged (nameof (items));
    }

    async Task OpenBookmark (ListItem c) {
      lastClick = c;
      // The position is passed after PushAsync completes, so the WebPage is already on the
      // navigation stack when it receives it.
      var page = new WebPage (c.page, null);
      await Navigation.PushAsync (page);
      page.OpenBookmark (c.bookmark.position);
    }

    async void Delete (object sender, EventArgs e) {
      // Nothing changes unless the user picks the yes button.
      bool answer = await DisplayAlert (Lang.Get ("bk_delete_title"), Lang.Get ("bk_confirm_delete"), Lang.Get ("yes"), Lang.Get ("no"));
      if (!answer) { return; }
      try {
        var c = ((BindableObject) sender).BindingContext as ListItem;
        if (c == null) {
          return;
        }
        // Rows already removed from the list are ignored.
        if (items.IndexOf (c) <= -1) {
          return;
        }
        var bks = Prefs.GetBookmarks ();
        // The stored record is matched on pageId, position, name and text together; if several are
        // equal, only the first is removed.
        var x = bks.list.FirstOrDefault (y => {
          return y.pageId == c.bookmark.pageId && y.position == c.bookmark.position && y.name == c.bookmark.name && c.bookmark.text == y.text;
        });
        if (x != null) {
          bks.list.Remove (x);
          Prefs.SetBookmarks (bks);
          items.Remove (c);
          OnPropertyChanged ();
        }
      } catch { }
    }

    async void Update (object sender, EventArgs e) {
      try {
        var c = ((BindableObject) sender).BindingContext as ListItem;
        if (c == null) {
          return;
        }
        if (items.IndexOf (c) <= -1) {
          return;
        }
        var bks = Prefs.GetBookmarks ();
        var x = bks.list.FirstOrDefault (y => {
          return y.pageId == c.bookmark.pageId && y.position == c.bookmark.position && y.name == c.bookmark.name && c.bookmark.text == y.text;
        });
        if (x != null) {
          // The prompt is prefilled with the current name; cancelling returns null, which the
          // check below treats like an unchanged name.
          var newName = await DisplayPromptAsync (Lang.Get ("bk_rename"), Lang.Get ("bk_enter_name"), Lang.Get ("save"), Lang.Get ("cancel"), x.name);
          if (!string.IsNullOrEmpty (newName) && newName != x.name) {
            x.name = newName;
            Prefs.SetBookmarks (bks);
            c.name = newName;
            // The row now refers to the renamed record, so later matches compare against the new
            // name.
            c.bookmark = x;
            OnPropertyChanged (nameof (items));
          }
        }
      } catch { }
    }

    async void Pin (object sender, EventArgs e) {
      try {
        var c = ((BindableObject) sender).BindingContext as ListItem;
        if (c == null) {
          return;
        }
        if (items.IndexOf (c) <= -1) {
          return;
        }
        var bks = Prefs.GetBookmarks ();
        var x = bks.list.FirstOrDefault (y => {
          return y.pageId == c.bookmark.pageId && y.position == c.bookmark.position && y.name == c.bookmark.name && c.bookmark.text == y.text;
        });
        if (x == null) {
          return;
        }
        // The flag is toggled on the stored record and then copied to the row, so both agree after
        // saving.
        x.pinned = !x.pinned;
        Prefs.SetBookmarks (bks);
        c.pinned = x.pinned;
        // The hint appears the first time a bookmark is pinned, not when one is unpinned.
        if (c.pinned && !confirmPinned) {
          await DisplayAlert (Lang.Get ("hint"), Lang.Get ("bk_confirm_pinned"), Lang.Get ("ok"));
          confirmPinned = true;
        }

        OnPropertyChanged (nameof (items));
      } catch { }
    }

    public class ListItem : teacher.ViewModels.BaseViewModel {
      public PageItem page { set; get; }
      public Bookmark bookmark { set; get; }

      public bool pinned {
        set => SetProperty (ref _pinned, value);
        get => _pinned;
      }
      bool _pinned = false;

      public string name {
        set => SetProperty (ref _name, value);
        get => _name;
      }
      string _name;

      public float scale {
        set => SetProperty (ref _scale, value);
        get => _scale;
      }
      float _scale = 1;

      public float opacity {
        set => SetProperty (ref _opacity, value);
        get => _opacity;
      }
      float _opacity = 1;

      public float trX {
        set => SetProperty (ref _trX, value);
        get => _trX;
      }
      float _trX = 0;

      public string getText {
        get {
          return "(" + bookmark.text + ")";
        }
      }

      public ListItem (BaseContentPage content, PageItem pg, Bookmark bm) : base (content) {
        page = pg;
        bookmark = bm;
      }

      public async Task AnimateClick () {
        // Scale climbs 0.98, 0.985, 0.99, 0.995, 1 in steps of at least 10 ms; opacity rises from
        // 0.5 by 0.05 per step, so the final assignments snap it to 1.
        scale = 0.98f;
        opacity = 0.5f;
        while (scale < 1) {
          scale = Math.Min (scale + 0.005f, 1);
          opacity += 0.05f;
          await Task.Delay (10);
        }
        scale = 1;
        opacity = 1;
      }

      public async Task AnimateBack () {
        // After a 300 ms pause the offset drops by 1 every 10 ms, so it takes 20 steps to reach 0.
        trX = 20f;
        await Task.Delay (300);
        while (trX > 0) {
          trX -= 1;
          await Task.Delay (10);
        }
      }
    }

    void HomeClickHandler (object sender, EventArgs e) {
      // Navigates through the root menu page to its Settings entry.
      MenuPage.rootPage.NavigateFromMenu ((int) MenuElementType.Settings);
    }
  }
}
