/*
 * A checkbox row model nested in the exam selector page: each item pairs a display title and
 * checked flag with a QuestionTypeMask, and raises PropertyChanged on every title or isChecked
 * assignment so bound views refresh.
 */
using System.ComponentModel;
using teacher.module.Models;
using teacher.module.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace teacher.Views
{
	public partial class WeaponExamSelectorPage : BaseContentPage
	{
		public class CheckboxItem : INotifyPropertyChanged
		{
			private string _title;
			public string title
			{
				get => _title;
				set
				{
					_title = value;
					OnPropertyChanged(nameof(title));
				}
			}
			private bool _isChecked;
			public bool isChecked
			{
				get => _isChecked;
				set
				{
					_isChecked = value;
					OnPropertyChanged(nameof(isChecked));
				}
			}
			/// <summary>
			/// Plain field, so changing it raises no PropertyChanged notification.
			/// </summary>
			public QuestionTypeMask mask;
			public CheckboxItem()
			{
				title = string.Empty;
				isChecked = false;
			}

			public CheckboxItem(string title, bool isChecked, QuestionTypeMask mask)
			{
				this.title = title;
				this.mask = mask;
				this.isChecked = isChecked;
			}
			public event PropertyChangedEventHandler PropertyChanged;
			/// <summary>
			/// Does nothing when no handler is attached, as during construction, so constructor
			/// assignments notify nobody.
			/// </summary>
			protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "") => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
