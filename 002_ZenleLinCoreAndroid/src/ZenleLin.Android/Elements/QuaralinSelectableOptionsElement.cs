/*
 * Shows a caption above a dropdown spinner of selectable options and reports the user's choice
 * through two events. When the spinner changes, SetValue stores the chosen option and moves the
 * spinner's selection. ValueChanged is then raised, followed by OptionSelected. Assigning
 * DataSource builds a new adapter with the current top activity and copies the stored placeholder
 * text into it, so text set through NonSelectedText carries over to later lists.
 */
using System;
using ZenleLin.Core.Elements;
using ZenleLin.Core.Android.Controls;
using Android.Util;
using Android.Views;
using Android.Widget;
using System.Collections.Generic;
using Android.Content;
using Android.Views.InputMethods;
using System.Linq;
using ZenleLin.Core.Models;
using Android.App;
using ZenleLin.Core.AppServices;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;
using ZenleLin.Core.Resources;

namespace ZenleLin.Core.Android.Elements
{
	public class QuaralinSelectableOptionsElement : QuaralinElement, IQuaralinSelectableOptionsElement
	{
		public NullableSpinner _listItems;
        List<SelectableOption> _dataSource;
        SelectableOption _value;
        /// <summary>
        /// The placeholder text is held here so that every adapter created by the DataSource setter
        /// receives it.
        /// </summary>
        string _nonSelectedText = LanguageResources.Common_Select;

        public QuaralinSelectableOptionsElement() : base(Application.Context)
		{
			Orientation = Orientation.Vertical;

            _caption = new TextView(Context);
            _caption.SetTextColor(StyleManager.Instance.ColorLabel.ToAndroid());
            _caption.SetTextSize(ComplexUnitType.Dip, StyleManager.Instance.FontSizeLabel.FontSize());

            _dataSource = new List<SelectableOption>();
            _listItems = new NullableSpinner(Context, SpinnerMode.Dropdown);
            UpdateMargins(OrientationTypes.Vertical, AlignmentTypes.Right, _caption, _listItems);

			// The adapter is built from the current top activity resolved through MvvmCross, not
			// from the application context passed to the base constructor.
			var currentActivity = Mvx.Resolve<IMvxAndroidCurrentTopActivity> ().Activity;

            var adapter = new NullableSpinnerAdapter(currentActivity, _dataSource);
            _listItems.Adapter = adapter;

            _listItems.NullableSpinnerChanged += _listItems_ItemSelected;

			AddView(_caption);
			AddView(_listItems);
		}

		#region IQuaralinSelectableOptionsElement implementation

		public event EventHandler<SelectableOption> OptionSelected;

        void _listItems_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            var spinner = (Spinner)sender;

            // e.Position indexes straight into _dataSource, so adapter positions must match list
            // positions one-to-one. SetValue goes through the Value setter, which calls
            // SetSelection for the same index.
            SetValue(_dataSource[e.Position]);
            if (ValueChanged != null)
            {
                ValueChanged(this, null);
            }

            if (OptionSelected != null)
            {
                OptionSelected(this, this.Value);
            }
        }

        public List<SelectableOption> DataSource
        {
            get { return _dataSource; }
            set
            {
                // Each assignment creates a fresh adapter over the new list and reapplies the
                // current placeholder text.
                _dataSource = value;

                var currentActivity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity;

                _listItems.NullableSpinnerAdapter = new NullableSpinnerAdapter(currentActivity, _dataSource);
                _listItems.NullableSpinnerAdapter.NonSelectedText = _nonSelectedText;
            }
        }

        public bool IsRequired { get; set; }

        public string NonSelectedText
        {
            get
            {
                return _nonSelectedText;
            }
            set
            {
                _nonSelectedText = value;
                // When no adapter is present yet, the text is only stored, and it is applied on
                // the next DataSource assignment.
                if (_listItems.NullableSpinnerAdapter != null)
                {
                    _listItems.NullableSpinnerAdapter.NonSelectedText = _nonSelectedText;
                }
            }
        }

		public bool AllowMultiselect { get; set; }


		#endregion

		#region IEditableValueElement implementation

		public event EventHandler ValueChanged;

		public SelectableOption Value 
		{ 
			get
			{
				return _value;
			}
			set
			{
				_value = value;
                if (_dataSource != null)
                {
                    // _value is stored even when the option is not in the list. Example: in a
                    // 3-item list, choosing the second item gives i = 1, which is below Count 3,
                    // so the spinner moves to index 1.
                    int i = _dataSource.IndexOf (value);
                    if (i < _listItems.Count)
                    {
                        _listItems.SetSelection(i);
                    }
                }
			}
		}


		#endregion


		#region IEditableValueElement implementation

		public object GetValue ()
		{
			return Value;
		}

		public void SetValue (object obj)
		{
			// Any argument that is not a SelectableOption becomes null through the as-cast.
			Value = obj as SelectableOption;
		}

		#endregion

		#region IQuaralinElement implementation

		public bool IsVisible {
			get {
				return Visibility == ViewStates.Visible;
			}
			set {
				Visibility = value ? ViewStates.Visible : ViewStates.Gone;
			}
		}

		public bool CaptionVisible
		{
			get
			{
				return _caption.Visibility == ViewStates.Visible;

			}

			set
			{
				_caption.Visibility = value ? ViewStates.Visible : ViewStates.Gone;
			}
		}


		#endregion

	}
}
