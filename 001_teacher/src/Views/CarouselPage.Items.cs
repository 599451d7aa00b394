/*
 * Defines the nested view models behind a carousel of quiz questions: CarouselItem holds one
 * question's display state, and CarouselItemAnswer holds one answer option along with a link back
 * to the item that owns it. Most properties go through SetProperty from BaseViewModel, so bound
 * views hear about their changes, while the public fields and the bottomString and answers
 * accessors change without notice. Two async void routines animate by stepping property values
 * between short delays. The page also gains a check that matches a marathon against the current
 * one.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using teacher.module.Views;
using teacher.module.Models;
using teacher.module.Services;
using Rg.Plugins.Popup.Extensions;
using teacher.module.Extensions;
using teacher.ViewModels;
using teacher.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TTextAlignment = Xamarin.Forms.TextAlignment;

namespace teacher.Views
{
    public partial class CarouselPage : BaseContentPage
    {
        public class CarouselItemAnswer : BaseViewModel
        {
            /// <summary>
            /// Set once by the constructor and links this answer to the question it belongs to.
            /// </summary>
            public CarouselItem owner;
            bool _marked;
            public bool marked
            {
                get => _marked;
                set => SetProperty(ref _marked, value);
            }

            public bool isRight;
            string _text;

            public string text
            {
                get => _text;
                set => SetProperty(ref _text, value);
            }

            Color _color;

            public Color color
            {
                get => _color;
                set => SetProperty(ref _color, value);
            }

            /// <summary>
            /// Moves color toward red in four steps, each 0.25 of the distance from the starting
            /// colour, 50 ms apart, so the fourth step lands on red after about 200 ms; a red
            /// channel starting at 0 with a target of 1 goes 0.25, 0.5, 0.75, 1. Callers cannot
            /// await this method, so code after the call runs before the fade ends.
            /// </summary>
            public async void Animate()
            {
                Color toColor = UIExtensions.GetColor("Red");
                // The starting colour is taken once, so each step measures from the original
                // colour rather than the previous step, which keeps the blend linear.
                Color fromColor = color;
                float t = 0;
                for (int i = 0; i < 4; i++)
                {
                    t += 0.25f;
                    color = Color.FromRgba(fromColor.R + t * (toColor.R - fromColor.R), fromColor.G + t * (toColor.G - fromColor.G),
                        fromColor.B + t * (toColor.B - fromColor.B), fromColor.A + t * (toColor.A - fromColor.A));
                    await Task.Delay(50);
                }
            }

            public bool helpSelected;

            public CarouselItemAnswer(CarouselItem own, BaseContentPage content)
                : base(content)
            {
                owner = own;
            }
        }

        public class CarouselItem : BaseViewModel
        {
            bool _hasMultipleAnswers;

            public bool hasMultipleAnswers
            {
                get => _hasMultipleAnswers;
                set => SetProperty(ref _hasMultipleAnswers, value);
            }

            bool _isFavorite;

            public bool isFavorite
            {
                get => _isFavorite;
                set => SetProperty(ref _isFavorite, value);
            }

            bool _hasComment;

            public bool hasComment
            {
                get => _hasComment;
                set => SetProperty(ref _hasComment, value);
            }

            bool _isSpecial;

            public bool isSpecial
            {
                get => _isSpecial;
                set => SetProperty(ref _isSpecial, value);
            }

            bool _hasImage;

            public bool hasImage
            {
                get => _hasImage;
                set => SetProperty(ref _hasImage, value);
            }

            QuestionItem _dataItem;

            public QuestionItem dataItem
            {
                get => _dataItem;
                set => SetProperty(ref _dataItem, value);
            }

            int _errors;

            public int errors
            {
                get => _errors;
                set => SetProperty(ref _errors, value);
            }

            int _number;

            public int number
            {
                get => _number;
                set => SetProperty(ref _number, value);
            }

            Color _color;

            public Color color
            {
                get => _color;
                set => SetProperty(ref _color, value);
            }

            public List<int> sortedRightAnswers;

            bool _commentOpened;

            public bool commentOpened
            {
                get => _commentOpened;
                set
                {
                    // The animation starts only when the value becomes true, and setting false
                    // leaves commentScale and commentAlfa as they were.
                    SetProperty(ref _commentOpened, value);
                    if (_commentOpened)
                        CommentOpenedAnimation();
                }
            }

            float _scale = 1;

            public float scale
            {
                get => _scale;
                set => SetProperty(ref _scale, value);
            }

            float _commentScale = 1;

            public float commentScale
            {
                get => _commentScale;
                set => SetProperty(ref _commentScale, value);
            }

            float _commentAlfa = 1;

            public float commentAlfa
            {
                get => _commentAlfa;
                set => SetProperty(ref _commentAlfa, value);
            }

            /// <summary>
            /// Has no backing field and is computed from errors on each read.
            /// </summary>
            public bool showErrors => errors > 0;

            public void HandleHintToggle()
            {
                // Opening the hint runs the animation from the setter; closing runs none.
                commentOpened = !commentOpened;
            }

            /// <summary>
            /// Starts at scale 0.9 and alpha 0, then raises scale by 0.01 and alpha by 0.1 every 10
            /// ms until scale reaches 1, roughly ten steps or about 100 ms, so the comment fades in
            /// while it grows.
            /// </summary>
            async void CommentOpenedAnimation()
            {
                commentScale = 0.9f;
                commentAlfa = 0f;
                while (commentScale < 1)
                {
                    commentScale += 0.01f;
                    commentAlfa += 0.1f;
                    await Task.Delay(10);
                }

                // Float steps can stop slightly off the target, and alpha can pass 1, so both
                // values are set to exactly 1 at the end.
                commentScale = 1;
                commentAlfa = 1;
            }

            public MarathonQuestion marathonQuestion;
            private string _bottomString;

            public string bottomString
            {
                get => _bottomString;
                // Writes the field directly, so bound views are not told of the change.
                set => _bottomString = value;
            }
            private List<CarouselItemAnswer> _answers;
            public List<CarouselItemAnswer> answers
            {
                get => _answers;
                set => _answers = value;
            }

            /// <summary>
            /// Starts with an empty answers list so answers can be added as soon as the item
            /// exists.
            /// </summary>
            public CarouselItem(BaseContentPage content)
                : base(content)
            {
                _answers = new List<CarouselItemAnswer>();
                contentPage = content;
            }
        }

        private bool IsCurrentMarathon(Marathon m)
        {
            // A marathon counts as the current one only when both its creation date and its name
            // match; a null m or a null _marathon throws.
            return m.dateCreated == _marathon.dateCreated && m.name == _marathon.name;
        }
    }
}
