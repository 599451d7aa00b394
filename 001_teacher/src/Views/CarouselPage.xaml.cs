/*
 * Shows a swipeable carousel of multiple-choice questions with a strip of numbered tabs, building
 * one CarouselItem with CarouselItemAnswer children per question from plain question data, from
 * exam results, or from a stored marathon. Each of the three constructors fills the list and then
 * calls MarkAnswers to colour the items, and then either scrolls to a chosen position or starts
 * InitNextLoad, which appends the current topic's questions in batches of 25. Revealing the right
 * answer, clearing marks, the volume keys and the continue and previous buttons all move through
 * the list with ScrollToNext and ScrollTo, taking lastItem as the current position. In marathon
 * mode, item colours come from the marked answers, and marks are mirrored into the marathon's byte
 * answer indices, which OnDisappearing writes back to Prefs; otherwise, colours come from the
 * per-question tries and done counters kept in Prefs.
 */
using Acr.UserDialogs;
using FFImageLoading.Forms;
using Rg.Plugins.Popup.Extensions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using teacher.module.Models;
using teacher.module.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using CarouselView = Xamarin.Forms.CarouselView;
namespace teacher.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CarouselPage : module.Views.BaseContentPage
    {
        /// <summary>
        /// Each constructor creates this backing collection before InitializeComponent, so bindings
        /// never see null. InitList and the marathon constructor replace it wholesale through list,
        /// while InitNextLoad appends to it in place.
        /// </summary>
        ObservableCollection<CarouselItem> _list;
        /// <summary>
        /// The setter raises no change notification, so code that replaces the collection calls
        /// OnPropertyChanged("list") itself.
        /// </summary>
        public ObservableCollection<CarouselItem> list
        {
            get { return _list; }
            set { _list = value; }
        }

        /// <summary>
        /// Only the marathon constructor sets this; its questions store chosen answers as byte
        /// indices in the original answer order. When it is null, OnDisappearing saves nothing.
        /// </summary>
        module.Models.Marathon _marathon = null;
        /// <summary>
        /// Taken as the current question by the volume keys, btnPrev and the continue button. When
        /// it is null, IndexOf returns -1, so volume-up goes to index 0 and volume-down (index -2)
        /// does nothing.
        /// </summary>
        CarouselItem lastItem;
        /// <summary>
        /// When true, colouring and navigation follow the answers marked in this session instead of
        /// the stored tries and done counters. The first constructor takes it from
        /// localProgressMode, and the other two set it to true.
        /// </summary>
        bool marathonMode = false;
        /// <summary>
        /// Read by InitNextLoad, ScrollToNext and DelIcon_Clicked together with marathonMode.
        /// </summary>
        bool examMode = false;

        bool _showNextButton = false;
        public bool showNextButton {
            get { return _showNextButton; }
            // ShowNextButton runs only when the value actually changes, and before the new value
            // is stored, so the continue text is recomputed on each flip.
            set
            {
                if (_showNextButton != value)
                    ShowNextButton();

                _showNextButton = value;
                OnPropertyChanged("showNextButton");
            }
        }

        /// <summary>
        /// Set by ShowNextButton to "Далее" when ScrollToNext can still reach a question, and to
        /// the other text otherwise.
        /// </summary>
        string _continueButtonText = null;
        public string continueButtonText
        {
            get { return _continueButtonText; }
            set
            {
                _continueButtonText = value;
                OnPropertyChanged("continueButtonText");
            }
        }

        string _bottomString = null;
        public string bottomString
        {
            get { return _bottomString; }
            set
            {
                _bottomString = value;
                OnPropertyChanged("bottomString");
            }
        }

        /// <summary>
        /// Builds items from plain questions, binds the page to itself, and then either jumps to
        /// selectedIndex or, when it is out of range (the default of -1), starts batch-loading the
        /// current topic's questions after the given ones.
        /// </summary>
        public CarouselPage(
            List<module.Models.QuestionItem> input,
            string title = null,
            int selectedIndex = -1,
            bool localProgressMode = false
        )
        {
            _list = new ObservableCollection<CarouselItem>();

            InitializeComponent();

            if (title != null)
                Title = title;

            // Must be set before InitList, because InitList's final MarkAnswers picks its
            // colouring rule from this flag.
            marathonMode = localProgressMode;

            // The list is filled before BindingContext is assigned, so the first binding pass sees
            // the full collection.
            InitList(input);

            BindingContext = this;

            // The bound is input.Count, which equals list.Count unless InitList swallowed an
            // exception and left the list empty.
            if (selectedIndex > -1 && selectedIndex < input.Count)
                ScrollTo(selectedIndex, true);
            else
            {
                InitNextLoad();
            }
        }

        /// <summary>
        /// Rebuilds the carousel from exam results, keeping each answer's colour and mark as they
        /// were. Items are numbered from 1, with bottomString such as "3 из 20".
        /// </summary>
        public CarouselPage(
            List<ExamPage.ExamCarouselItem> input,
            string title,
            int selectedIndex
        )
        {
            _list = new ObservableCollection<CarouselItem>();

            InitializeComponent();

            if (title != null)
                Title = title;

            list.Clear();
            int index = 1;
            foreach (var i in input)
            {
                // The favourite flag is read again from Prefs rather than copied, so a change made
                // since the exam is shown.
                var _newItem = new CarouselItem(this)
                {
                    number = index,
                    dataItem = i.dataItem,
                    color = teacher.module.Extensions.UIExtensions.GetColor("#9E9E9E"),
                    sortedRightAnswers = new List<int>(i.sortedRightAnswers),
                    hasComment = i.hasComment,
                    isSpecial = i.isSpecial,
                    hasImage = i.hasImage,
                    isFavorite = module.Services.Prefs.GetItemFavorite(i.dataItem),
                    hasMultipleAnswers = i.sortedRightAnswers.Count > 1,
                    bottomString = index + " из " + input.Count
                };
                // isRight is not copied, so the item colour in MarkAnswers depends only on
                // sortedRightAnswers and the copied marks.
                foreach (var j in i.answers)
                {
                    _newItem.answers.Add(new CarouselItemAnswer(_newItem, this)
                    {
                        color = j.color,
                        text = j.text,
                        marked = j.marked
                    });
                }
                list.Add(_newItem);
                index++;
            }
            // Forced on before MarkAnswers, so items are coloured by their marks rather than by
            // stored tries.
            marathonMode = true;
            MarkAnswers();
            BindingContext = this;

            if (selectedIndex > -1 && selectedIndex < list.Count)
                ScrollTo(selectedIndex, true);
            else
            {
                InitNextLoad();
            }
        }

        /// <summary>
        /// Restores a stored marathon: each question is paired by name with its marathon entry,
        /// whose stored byte indices decide which answers start marked.
        /// </summary>
        public CarouselPage(
            List<module.Models.QuestionItem> input,
            module.Models.Marathon marathon,
            int selectedIndex = -1
        )
        {
            _list = new ObservableCollection<CarouselItem>();

            InitializeComponent();

            _marathon = marathon;

            _ = DependencyService.Get<teacher.Services.MockDataStore>().config.items;

            // Any exception drops the partly built list and leaves the empty collection from the
            // start of the constructor. For example, a question with no marathon entry of the same
            // itemName leaves marathonQuestion null, so reading its answers throws.
            try
            {
                var _newList = new List<CarouselItem>();
                var _newIndex = 1;
                foreach (var i in input)
                {
                    var _newItem = new CarouselItem(this)
                    {
                        marathonQuestion = _marathon.questions.FirstOrDefault(m => m.itemName == i.name),
                        number = _newIndex,
                        dataItem = i,
                        sortedRightAnswers = new List<int>(i.rightAnswers),
                        errors = teacher.module.Services.Prefs.GetItemErrors(i),
                        hasImage = !String.IsNullOrEmpty(i.image),
                        hasComment = !String.IsNullOrEmpty(i.comment),
                        isSpecial = i.special,
                        hasMultipleAnswers = i.rightAnswers.Count > 1,
                        isFavorite = module.Services.Prefs.GetItemFavorite(i)
                    };

                    var j = 0;
                    foreach (var a in i.answers)
                    {
                        // The mark is looked up by the original index j, before any shuffling,
                        // because the stored bytes use the original order.
                        var aa = new CarouselItemAnswer(_newItem, this)
                        {
                            text = a,
                            marked = _newItem.marathonQuestion.answers.Contains((byte)j),
                            isRight = _newItem.sortedRightAnswers.Contains(j)
                        };
                        // Only marked answers get a colour here: the right-answer colour if the
                        // answer is right, and the wrong-answer colour otherwise. Unmarked answers
                        // keep their default.
                        if (aa.marked)
                        {
                            if (!aa.isRight)
                                aa.color = teacher.module.Extensions.UIExtensions.GetColor("#F44336");
                            else
                                aa.color = teacher.module.Extensions.UIExtensions.GetColor("#4CAF50");
                        }
                        _newItem.answers.Add(aa);
                        j++;
                    }

                    // Shuffles by swapping each position x with a random position, and then
                    // rebuilds sortedRightAnswers from the isRight flags so the indices match the
                    // new order. For example, with answers [A,B,C] and right {1}, if B ends up
                    // first the list becomes {0}.
                    if (!_newItem.dataItem.disableRandom)
                    {
                        if (teacher.module.Services.Prefs.randomizeAnswers)
                        {
                            var rnd = new Random();
                            for (var x = 0; x < _newItem.answers.Count; x++)
                            {
                                var rndIndex = rnd.Next(_newItem.answers.Count);
                                if (rndIndex != x)
                                {
                                    var tmp = _newItem.answers[x];
                                    _newItem.answers[x] = _newItem.answers[rndIndex];
                                    _newItem.answers[rndIndex] = tmp;
                                    _newItem.answers = _newItem.answers;
                                }
                            }

                            _newItem.sortedRightAnswers.Clear();
                            for (var x = 0; x < _newItem.answers.Count; x++)
                            {
                                if (_newItem.answers[x].isRight)
                                    _newItem.sortedRightAnswers.Add(x);
                            }
                        }
                    }

                    _newList.Add(_newItem);
                    _newIndex++;
                }
                // Renumbers the items 1..n in their final order.
                _newIndex = 0;
                _newList.ForEach(x => x.number = ++_newIndex);
                list = new ObservableCollection<CarouselItem>(_newList);
                OnPropertyChanged("list");
            }
            catch (Exception) { }

            marathonMode = true;
            MarkAnswers();
            BindingContext = this;

            // With no explicit position, the carousel opens on the first question that has no
            // stored answers. If every question is answered, no scroll happens.
            if (selectedIndex == -1)
            {
                for (var i = 0; i < list.Count; i++)
                {
                    if (list[i].marathonQuestion.answers.Count == 0)
                    {
                        selectedIndex = i;
                        break;
                    }
                }
            }

            if (selectedIndex > -1 && selectedIndex < list.Count)
                ScrollTo(selectedIndex, true);

            // The flag is stored before the message is shown, so the greeting appears at most
            // once.
            if (!teacher.module.Services.Prefs.carouselTipsShown)
            {
                teacher.module.Services.Prefs.carouselTipsShown = true;
                MessagePage.Show(
                    "Приветствие",
                    "Марафон начинается!\n\nЛистайте вопросы свайпом \nили с помощью кнопки ниже.\n\nОбратите внимание, что \nпоиграть можно всего 1 раз в день.",
                    "Поехали, читать дальше лень",
                    true,
                    450
                );
            }
        }

        /// <summary>
        /// Builds unmarked items in the neutral colour, flags right answers by their original
        /// index, optionally shuffles them, and sets bottomString such as "2 из 10". Exceptions are
        /// swallowed, and the finally block colours whatever list holds at that point.
        /// </summary>
        void InitList(List<module.Models.QuestionItem> input)
        {
            try
            {
                var _newList = new List<CarouselItem>();
                var _newIndex = 1;
                foreach (var i in input)
                {
                    var _newItem = new CarouselItem(this)
                    {
                        number = _newIndex,
                        dataItem = i,
                        sortedRightAnswers = new List<int>(i.rightAnswers),
                        errors = teacher.module.Services.Prefs.GetItemErrors(i),
                        hasImage = !String.IsNullOrEmpty(i.image),
                        hasComment = !String.IsNullOrEmpty(i.comment),
                        isSpecial = i.special,
                        hasMultipleAnswers = i.rightAnswers.Count > 1,
                        isFavorite = module.Services.Prefs.GetItemFavorite(i),
                        bottomString = _newIndex + " из " + input.Count
                    };

                    var j = 0;
                    foreach (var a in i.answers)
                    {
                        _newItem.answers.Add(new CarouselItemAnswer(_newItem, this)
                        {
                            color = teacher.module.Extensions.UIExtensions.GetColor("#9E9E9E"),
                            text = a,
                            marked = false,
                            isRight = _newItem.sortedRightAnswers.Contains(j)
                        });
                        j++;
                    }

                    // Uses the same shuffle-and-reindex scheme as the marathon constructor, so
                    // sortedRightAnswers always refers to the shuffled positions.
                    if (!_newItem.dataItem.disableRandom && teacher.module.Services.Prefs.randomizeAnswers)
                    {
                        var rnd = new Random();
                        for (var x = 0; x < _newItem.answers.Count; x++)
                        {
                            var rndIndex = rnd.Next(_newItem.answers.Count);
                            if (rndIndex != x)
                            {
                                var tmp = _newItem.answers[x];
                                _newItem.answers[x] = _newItem.answers[rndIndex];
                                _newItem.answers[rndIndex] = tmp;
                                _newItem.answers = _newItem.answers;
                            }
                        }

                        _newItem.sortedRightAnswers.Clear();
                        for (var x = 0; x < _newItem.answers.Count; x++)
                        {
                            if (_newItem.answers[x].isRight)
                                _newItem.sortedRightAnswers.Add(x);
                        }
                    }

                    _newList.Add(_newItem);
                    _newIndex++;
                }
                list = new ObservableCollection<CarouselItem>(_newList);
                OnPropertyChanged("list");
            }
            catch (Exception) { }
            finally
            {
                MarkAnswers();
            }
        }

        /// <summary>
        /// Queue of questions still to be appended. Null means it has not been loaded yet; each
        /// call to InitNextLoad consumes up to stackSize questions from the front.
        /// </summary>
        List<module.Models.QuestionItem> _input = null;
        /// <summary>
        /// The first call loads the topic in Prefs.topicId. A later call on an empty queue only
        /// sets showNextButton. Each batch is appended, recoloured, and then dropped from the
        /// queue.
        /// </summary>
        async void InitNextLoad()
        {
            const int stackSize = 25;

            if (_input == null)
            {
                _input = teacher.module.Services.DataService.getQuestions(module.Services.Prefs.topicId, false);
            } else if (_input.Count == 0)
            {
                showNextButton = true;
                return;
            }

            // When called from a constructor, the method runs synchronously until its first await,
            // so these yields let the constructor finish and the page appear before items are
            // added.
            await Task.Yield();
            await Task.Yield();

            var _addingList = _input.Take(stackSize).ToList();
            if (_addingList.Count > 0)
            {
                // Marathon and exam items are built here without answers or right answers.
                // _input[i] is the same question as _addingList[i] because the batch is taken from
                // the front of _input. The ?. on _marathon handles the first constructor, where no
                // marathon exists.
                if (marathonMode || examMode)
                {
                    for (var i = 0; i < _addingList.Count; i++)
                    {
                        // number takes the count before the item is added, so the first item added
                        // to an empty list gets 0.
                        _list.Add(new CarouselItem(this)
                        {
                            marathonQuestion = _marathon?.questions.FirstOrDefault(m => m.itemName == _input[i].name),
                            number = _list.Count,
                            dataItem = _input[i],
                            color = teacher.module.Extensions.UIExtensions.GetColor("#9E9E9E")
                        });
                    }
                    this.OnPropertyChanged("list");
                    MarkAnswers();
                }
                else
                {
                    // Regular mode builds full items the same way InitList does, except that
                    // hasComment is also true for special items.
                    for (var i = 0; i < _addingList.Count; i++)
                    {
                        CarouselItem _newItem = new CarouselItem(this)
                        {
                            number = list.Count + 1,
                            dataItem = _addingList[i],
                            sortedRightAnswers = new List<int>(_addingList[i].rightAnswers),
                            errors = teacher.module.Services.Prefs.GetItemErrors(_addingList[i]),
                            hasImage = !String.IsNullOrEmpty(_addingList[i].image),
                            hasComment = _addingList[i].special || !String.IsNullOrEmpty(_addingList[i].comment),
                            isSpecial = _addingList[i].special,
                            hasMultipleAnswers = _addingList[i].rightAnswers.Count > 1,
                            isFavorite = module.Services.Prefs.GetItemFavorite(_addingList[i])
                        };

                        var j = 0;
                        foreach (var a in _addingList[i].answers)
                        {
                            var aa = new CarouselItemAnswer(_newItem, this)
                            {
                                text = a,
                                marked = false,
                                isRight = _newItem.sortedRightAnswers.Contains(j)
                            };
                            _newItem.answers.Add(aa);
                            j++;
                        }

                        if (!_newItem.dataItem.disableRandom)
                        {
                            if (teacher.module.Services.Prefs.randomizeAnswers)
                            {
                                var rnd = new Random();
                                for (var x = 0; x < _newItem.answers.Count; x++)
                                {
                                    var rndIndex = rnd.Next(_newItem.answers.Count);
                                    if (rndIndex != x)
                                    {
                                        var tmp = _newItem.answers[x];
                                        _newItem.answers[x] = _newItem.answers[rndIndex];
                                        _newItem.answers[rndIndex] = tmp;
                                        _newItem.answers = _newItem.answers;
                                    }
                                }

                                _newItem.sortedRightAnswers.Clear();
                                for (var x = 0; x < _newItem.answers.Count; x++)
                                {
                                    if (_newItem.answers[x].isRight)
                                        _newItem.sortedRightAnswers.Add(x);
                                }
                            }
                        }

                        // A special item of type "list" first inserts its sub-questions, and is
                        // then itself appended after them. Other special_type values add nothing
                        // extra.
                        if (_newItem.dataItem.special)
                        {
                            switch (_newItem.dataItem.special_type)
                            {
                                case "list":
                                    // load question list
                                    var SpecialItems = teacher.module.Services.DataService.getQuestions(_newItem.dataItem.special_id, true);
                                    var tmpList = new List<CarouselItem>();

                                    foreach (var s in SpecialItems)
                                    {
                                        var subItem = new CarouselItem(this)
                                        {
                                            number = list.Count + tmpList.Count + 1,
                                            dataItem = s,
                                            sortedRightAnswers = new List<int>(s.rightAnswers),
                                            errors = teacher.module.Services.Prefs.GetItemErrors(s),
                                            hasImage = !String.IsNullOrEmpty(s.image),
                                            hasComment = !String.IsNullOrEmpty(s.comment),
                                            isSpecial = s.special,
                                            hasMultipleAnswers = s.rightAnswers.Count > 1,
                                            isFavorite = module.Services.Prefs.GetItemFavorite(s)
                                        };
                                        // Each sub-answer belongs to its own sub-question and is right by its own index.
                                        subItem.answers = s.answers.Select((x, xi) => new CarouselItemAnswer(subItem, this)
                                        {
                                            text = x,
                                            marked = false,
                                            isRight = subItem.sortedRightAnswers.Contains(xi)
                                        }).ToList();
                                        tmpList.Add(subItem);
                                    }

                                    // With 3 sub-items, the labels read "Часть 2 из 4 (1 из 3)"
                                    // through "(3 из 3)"; the first number is the count plus one.
                                    for (var k = 1; k <= tmpList.Count; k++)
                                    {
                                        tmpList[k - 1].bottomString = "Часть 2 из " + (tmpList.Count + 1).ToString() + " (" + k.ToString() + " из " + tmpList.Count.ToString() + ")";
                                    }

                                    _list.AddRange(tmpList);
                                    // The special item follows its sub-questions and is numbered after them.
                                    _newItem.number = list.Count + 1;
                                    break;
                            }
                        }

                        _list.Add(_newItem);
                    }
                    MarkAnswers();
                }
            }

            // Drops the consumed batch. Setting showNextButton to true when nothing remains also
            // refreshes the continue text through its setter.
            _input = _input.Skip(stackSize).ToList();
            showNextButton = _input.Count == 0;
        }

        /// <summary>
        /// Returns whether a next target exists; with dryRun it only reports and does not scroll.
        /// Without autoFindNext, the target is simply the next index. With it, the target is the
        /// next question after the current one that is still open, wrapping round to the first open
        /// question.
        /// </summary>
        bool ScrollToNext(CarouselItem item, bool dryRun = false)
        {
            if (marathonMode)
            {
                if (!teacher.module.Services.Prefs.autoFindNext)
                {
                    var ind = list.IndexOf(item) + 1;
                    if (ind < list.Count)
                    {
                        if (!dryRun)
                            ScrollTo(ind);
                        return true;
                    }

                    return false;
                }
                else
                {
                    // In marathon mode, "open" means that no answer is marked. Example: with 5
                    // items, the current item at index 3 and only index 1 open, the loop over
                    // index 4 finds nothing, so the carousel wraps to index 1.
                    var firstEmptyItem = list.FirstOrDefault(x => !x.answers.Exists(y => y.marked));
                    if (firstEmptyItem != null)
                    {
                        var completed = false;
                        for (var i = list.IndexOf(item) + 1; i < list.Count; i++)
                        {
                            if (!list[i].answers.Exists(x => x.marked))
                            {
                                if (!dryRun)
                                    ScrollTo(i);
                                completed = true;
                                break;
                            }
                        }

                        if (!completed && !dryRun)
                            ScrollTo(list.IndexOf(firstEmptyItem));

                        return true;
                    }

                    return false;
                }
            } else
            {
                if (!teacher.module.Services.Prefs.autoFindNext)
                {
                    var ind = list.IndexOf(item) + 1;
                    if (ind < list.Count)
                    {
                        if (!dryRun)
                            ScrollTo(ind);
                        return true;
                    }

                    return false;
                }
                else
                {
                    // Outside marathon mode, "open" means the stored tries for the question are
                    // zero.
                    var firstEmptyItem = list.FirstOrDefault(x => teacher.module.Services.Prefs.GetItemTries(x.dataItem) == 0);
                    if (firstEmptyItem != null)
                    {
                        var completed = false;
                        for (var i = list.IndexOf(item) + 1; i < list.Count; i++)
                        {
                            if (teacher.module.Services.Prefs.GetItemTries(list[i].dataItem) == 0)
                            {
                                if (!dryRun)
                                    ScrollTo(i);
                                completed = true;
                                break;
                            }
                        }

                        if (!completed && !dryRun)
                            ScrollTo(list.IndexOf(firstEmptyItem));

                        return true;
                    }
                }

                // Reached only when autoFindNext is on and every question has been tried; in exam
                // mode it then falls back to the next index.
                if (examMode)
                {
                    var ind = list.IndexOf(item) + 1;
                    if (ind < list.Count)
                    {
                        if (!dryRun)
                            ScrollTo(ind);
                        return true;
                    }
                }

                return false;
            }
        }
        /// <summary>
        /// Sets Position and scrolls the carousel, animating only for neighbouring positions
        /// (distance ≤ 1) and jumping for longer moves. justBottomButtons moves only the tab strip.
        /// initial waits two yields so the strip has been laid out before it is measured.
        /// </summary>
        public async void ScrollTo(int index, bool initial = false, bool justBottomButtons = false)
        {
            if (!justBottomButtons)
            {
                var distance = Math.Abs(carouselView.Position - index);
                carouselView.Position = index;
                carouselView.ScrollTo(index, -1, ScrollToPosition.Center, distance <= 1);
            }

            if (initial)
            {
                await Task.Yield();
                await Task.Yield();
            }

            // Treats the tabs as equal width (content width / item count) and puts the tab five
            // places before the target at the left edge. Example: 2000 wide with 40 items gives 50
            // per tab, so index 12 scrolls to 350; any index ≤ 5 scrolls to 0.
            if (tabsScrollView.Content.Width > tabsScrollView.Width)
                await tabsScrollView.ScrollToAsync(Math.Max(0, (tabsScrollView.ContentSize.Width / list.Count) * (index - 5)), 0, true);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Subscribed here and removed in OnDisappearing, so the volume keys steer only the
            // visible page.
            App.OnVolumeClick += OnVolumeClick;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // Writes the in-memory marathon back over the stored entry that has the same dateCreated,
            // so its answers survive leaving the page.
            if (_marathon != null)
            {
                // Save current marathon 
                var temp_marathon = teacher.module.Services.Prefs.GetMarathonList();
                // Stored marathons are matched by dateCreated; null entries in the stored list are
                // skipped.
                var found_marathon = temp_marathon.list.FirstOrDefault(x => x != null && x.dateCreated == _marathon.dateCreated);
                var index = temp_marathon.list.IndexOf(found_marathon);
                temp_marathon.list[index] = _marathon;
                teacher.module.Services.Prefs.SetMarathonList(temp_marathon);
            }

            App.OnVolumeClick -= OnVolumeClick;
        }

        /// <summary>
        /// Volume-up moves to the question after lastItem and volume-down to the one before it,
        /// with both ends bounds-checked so nothing happens past the first or last item.
        /// </summary>
        private void OnVolumeClick(bool isVolumeUp)
        {
            if (isVolumeUp)
            {
                var position = lastItem as CarouselItem;
                var index = list.IndexOf(position) + 1;

                if (index < list.Count)
                {
                    ScrollTo(index);
                }
                    
            }
            else
            {
                var position = lastItem as CarouselItem;
                var index = list.IndexOf(position) - 1;

                if (index >= 0)
                {
                    ScrollTo(index);
                }
            }
        }

        /// <summary>
        /// The yield lets the tap finish before moving. The result of ScrollToNext is ignored, so
        /// the button does nothing when no target exists.
        /// </summary>
        private async void ContinueButton_Clicked(object sender, EventArgs e)
        {
            await Task.Yield();

            ScrollToNext(lastItem);
        }

        void btnPrev_Clicked(object sender, EventArgs e)
        {
            OnVolumeClick(false);
        }

        /// <summary>
        /// A dry run only checks whether another question can be reached, and picks the label to
        /// match.
        /// </summary>
        void ShowNextButton()
        {
            if (ScrollToNext(lastItem, true))
                continueButtonText = "Далее";
            else
                continueButtonText = "Экзамен завершён";
        }

        /// <summary>
        /// Clears the marks on one question. In marathon or exam mode, when a marathon question is
        /// attached, the matching stored byte indices are removed too.
        /// </summary>
        async void DelIcon_Clicked(object sender, EventArgs e)
        {
            // The tapped view's BindingContext is the question it belongs to; the item colour is
            // not recomputed here.
            var item = (BindableObject)sender;
            var c = (CarouselItem)item.BindingContext;

            // Clear.
            c.answers.ForEach(x => {
                x.color = teacher.module.Extensions.UIExtensions.GetColor("#9E9E9E");
                x.marked = false;
                x.helpSelected = false;
                   
                if ((marathonMode || examMode) && c.marathonQuestion != null)
                {
                    // Stored indices use the original answer order, so the shuffled answer is
                    // mapped back by looking up its text in dataItem.answers.
                    var answerIndex = c.dataItem.answers.IndexOf(x.text);
                    var pos = c.marathonQuestion.answers.IndexOf((byte)answerIndex);
                    // Remove deletes only the first matching byte.
                    if (pos != -1)
                        c.marathonQuestion.answers.Remove((byte)answerIndex);
                }
            });
        }

        /// <summary>
        /// Opens a modal report page for the question of the tapped view.
        /// </summary>
        void Statistics_Clicked(object sender, EventArgs e)
        {
            var item = (BindableObject)sender;
            CarouselItem c = (CarouselItem)item.BindingContext;
            Navigation.PushModalAsync(new BugReport(c.dataItem));
        }

        /// <summary>
        /// Opens the question's image on a pushed page.
        /// </summary>
        void HelpIcon_Clicked(object sender, EventArgs e)
        {
            var item = (BindableObject)sender;
            CarouselItem c = (CarouselItem)item.BindingContext;
            Navigation.PushAsync(new ImagePage(c.dataItem.getImage));
        }

        /// <summary>
        /// Scrolls to the question that the tapped tab is bound to, ignoring tabs with no context.
        /// </summary>
        void MoveTo_Clicked(object sender, EventArgs e)
        {
            var item = (BindableObject)sender;
            CarouselItem c = (CarouselItem)item.BindingContext;

            if (c == null)
                return;

            var index = list.IndexOf(c);

            if (index >= 0 && index < list.Count)
                ScrollTo(index);
        }

        /// <summary>
        /// Outside marathon mode, a tried question gets the wrong colour while its done count is 0
        /// and the right colour once it is above 0; an untried one stays neutral. In marathon mode,
        /// a question with any mark gets the right colour only if every right index is marked, and
        /// extra marks do not matter: with right {0,2}, marks {0,2,3} count as right and {0} as
        /// wrong.
        /// </summary>
        void MarkAnswers()
        {
            foreach (var i in list)
            {
                if (!marathonMode)
                {
                    if (teacher.module.Services.Prefs.GetItemTries(i.dataItem) > 0)
                    {
                        if (teacher.module.Services.Prefs.GetItemDone(i.dataItem) == 0)
                            i.color = teacher.module.Extensions.UIExtensions.GetColor("#F44336");
                        else
                            i.color = teacher.module.Extensions.UIExtensions.GetColor("#4CAF50");
                    }
                    else
                        i.color = teacher.module.Extensions.UIExtensions.GetColor("#9E9E9E");
                } else
                {
                    if (i.answers.Exists(x => x.marked))
                    {
                        if (i.sortedRightAnswers.All(x => i.answers[x].marked))
                            i.color = teacher.module.Extensions.UIExtensions.GetColor("#4CAF50");
                        else
                            i.color = teacher.module.Extensions.UIExtensions.GetColor("#F44336");
                    }
                    else
                        i.color = teacher.module.Extensions.UIExtensions.GetColor("#9E9E9E");
                }
            }
        }

        /// <summary>
        /// The first tap marks and flags every right answer, mirrors the marks into the marathon,
        /// may open the comment page and updates the stored counters. A tap when every right answer
        /// is already flagged, or when showNextButton is set, moves on instead.
        /// </summary>
        private void CorrectAnswer_Tapped(object sender, EventArgs e)
        {
            var item = (BindableObject)sender;
            CarouselItem c = (CarouselItem)item.BindingContext;

            // A question with no right answers only sends an analytics message containing its id,
            // and nothing changes.
            if (c.sortedRightAnswers.Count == 0)
            {
                teacher.module.Services.Analytics.ReportMessage("МОЖНО ЛИ ПОСТАВИТЬ ФОТО? " + c.dataItem.id.ToString());
                return;
            }

            bool isSimpleRight = true;
            for (var i = 0; i < c.sortedRightAnswers.Count; i++)
            {
                c.answers[c.sortedRightAnswers[i]].color = teacher.module.Extensions.UIExtensions.GetColor("#4CAF50");
                if (!c.answers[c.sortedRightAnswers[i]].helpSelected)
                    isSimpleRight = false;
                c.answers[c.sortedRightAnswers[i]].marked = true;
                c.answers[c.sortedRightAnswers[i]].helpSelected = true;

                if (c.marathonQuestion != null)
                {
                    // Rebuilt on each pass from every marked answer, mapped back to original
                    // indices by text, so the stored set always equals the current marks.
                    c.marathonQuestion.answers.Clear();
                    c.answers.ForEach(x => {
                        var answerIndex = c.dataItem.answers.IndexOf(x.text);
                        if (x.marked)
                            c.marathonQuestion.answers.Add((byte)answerIndex);
                    });
                }
            }

            // Prefers the ScrollToNext target. Otherwise it steps forward from lastItem if this is
            // not the last item, or, on the last item, sets showNextButton.
            if (isSimpleRight || showNextButton)
            {
                if (ScrollToNext(c, true))
                    ContinueButton_Clicked(sender, new EventArgs());
                else
                {
                    if (list.IndexOf(c) < list.Count - 1)
                        OnVolumeClick(true);
                    else
                        showNextButton = true;
                }
            } else
            {
                // DataSrcButton_Tapped opens the comment page only for questions that are not
                // morphological.
                if (c.hasComment)
                    DataSrcButton_Tapped(sender, e);

                // Done is incremented, and tries goes through Math.Min(1, tries + 1), so the
                // stored tries never exceed 1 here.
                teacher.module.Services.Prefs.SetItemDone(c.dataItem, teacher.module.Services.Prefs.GetItemDone(c.dataItem) + 1);
                teacher.module.Services.Prefs.SetItemTries(
                    c.dataItem, 
                    Math.Min(
                        1,
                        teacher.module.Services.Prefs.GetItemTries(c.dataItem) + 1
                   )
                );

                MarkAnswers();
            }
        }

        /// <summary>
        /// Opens the comment suggestion page as a bare modal; SuggestComment_Clicked wraps the same
        /// page in a NavigationPage.
        /// </summary>
        async void DataSrcButton_Tapped(object sender, EventArgs e)
        {
            var item = (BindableObject)sender;
            CarouselItem c = (CarouselItem)item.BindingContext;

            if (!c.dataItem.morphological)
                Navigation.PushModalAsync(new SuggestComment(c.dataItem.id, c.dataItem.question, c.dataItem.getImage));
        }

        /// <summary>
        /// Toggles the stored flag and then reads it back, so the shown state mirrors what Prefs
        /// holds.
        /// </summary>
        void Favorite_Clicked(object sender, EventArgs e)
        {
            var item = (BindableObject)sender;
            CarouselItem c = (CarouselItem)item.BindingContext;
            module.Services.Prefs.SetItemFavorite(c.dataItem, !module.Services.Prefs.GetItemFavorite(c.dataItem));
            c.isFavorite = module.Services.Prefs.GetItemFavorite(c.dataItem);
        }

        /// <summary>
        /// Shows the page title as the alert message, under the heading "Информация".
        /// </summary>
        void Info_Clicked(object sender, EventArgs e)
        {
            UserDialogs.Instance.Alert(Title, "Информация", "OK");
        }

        /// <summary>
        /// Switches the root menu page to the Settings entry.
        /// </summary>
        void Menu_Clicked(object sender, EventArgs e)
        {
            MenuPage.rootPage.NavigateFromMenu((int)MenuElementType.Settings);
        }

        /// <summary>
        /// Unlike DataSrcButton_Tapped, this runs for every question and gives the page its own
        /// navigation bar.
        /// </summary>
        void SuggestComment_Clicked(object sender, EventArgs e)
        {
            var item = (BindableObject)sender;
            CarouselItem c = (CarouselItem)item.BindingContext;
            Navigation.PushModalAsync(new NavigationPage(new SuggestComment(c.dataItem.id, c.dataItem.question, c.dataItem.getImage)));
        }
    }
}
