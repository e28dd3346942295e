/*
 * Provides the shared base for list rows as a horizontal-capable Android LinearLayout built on the
 * application context. Each row holds a model in DataContext and a Binder that copies model values
 * into the row's views. Height is reported in two ways: a fixed RowHeight and a CalculateRowHeight
 * based on the scaled style line height.
 */
using System.ComponentModel;
using Android.Content;
using Android.Views;
using Android.Widget;
using ZenleLin.Core.AppServices;
using ZenleLin.Core.Rows;
using ZenleLin.Core.Rows.Common;
using ZenleLin.Models;

namespace ZenleLin.Core.Android.Rows
{
          public abstract class QuaralinListRow<T> : global::Android.Widget.LinearLayout, IQuaralinListRow<T>
        where T : class, IQuaralinModelBase,new()
	{

		private T _dataContext;

		/// <summary>
		/// Re-applies the whole current model through Binder; Binder must already be set, or this
		/// throws NullReferenceException.
		/// </summary>
		private void _dataContext_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{

			Binder.Bind(_dataContext);

		}


		public QuaralinListRow()
			: base(global::Android.App.Application.Context)
		{
			LayoutParameters = new LinearLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent);

		}


		public T DataContext
		{
			get { return _dataContext; }
			// Only stores the model; setting it does not call Binder, so views update only when
			// Bind runs.
			set { _dataContext = value; }
		}

		public IQuaralinListRowBinder<T> Binder { get; set; }

	    public void SetBackground(Color color)
	    {
	    }

	    public double RowHeight
	    {
	        // Fixed at 64 and unscaled, unlike CalculateRowHeight, so the two values can differ on
	        // scaled displays.
	        get { return 64.0; }
	    }

	    public bool ShowNavImage { get; set; }

	    public double CalculateRowHeight(T model, double cellWidth)
	    {
	        return StyleManagerExtensions.Scaled(StyleManager.Instance.SizeLineRowHeight);
	    }

	    public Color BorderColor { get; set; }
	    public double? BorderThickness { get; set; }
	}

}
