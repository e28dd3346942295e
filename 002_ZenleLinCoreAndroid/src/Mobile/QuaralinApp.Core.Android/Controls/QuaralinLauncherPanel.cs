/*
 * Grid of launcher tiles that passes a tapped tile's LauncherItem on as its own
 * LauncherItemSelected event. Create must be called with the items before any tile shows. Each
 * call builds a new adapter, subscribes to it and hands it the list.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using ZenleLin.Core.AppServices;
using ZenleLin.Core.Models;

namespace ZenleLin.Core.Android.Controls
{
	public class QuaralinLauncherPanel : GridView
	{
	    /// <summary>
	    /// Same value as GridView's auto-fit constant, so the column count follows from the
	    /// available width, the 68-unit column width and the 10-unit spacing.
	    /// </summary>
	    private const int AUTO_FIT = -1;

	    private List<LauncherItem> _items;

		public QuaralinLauncherPanel(Context ctx) : base(ctx)
		{
			LayoutParameters = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent,LinearLayout.LayoutParams.MatchParent) { TopMargin = StyleManager.Instance.SizeCardMargin.Scaled(), BottomMargin = StyleManager.Instance.SizeCardMargin.Scaled()};

            SetColumnWidth(68.Scaled());
            SetVerticalSpacing(10.Scaled());
		    SetHorizontalSpacing(10.Scaled());
            SetNumColumns(AUTO_FIT);
		}

        public event EventHandler<LauncherItem> LauncherItemSelected;

	    public void Create(List<LauncherItem> items)
	    {
	        _items = items;

            var adapter = new QuaralinLauncherPanelAdapter(Application.Context);
            adapter.LauncherItemSelected += adapter_ItemSelected;
            adapter.SetItems(items);
            Adapter = adapter;
	    }

	    /// <summary>
	    /// Re-raises the adapter's event with the panel as sender.
	    /// </summary>
	    private void adapter_ItemSelected(object sender, LauncherItem e)
	    {
	        if (LauncherItemSelected != null)
	        {
	            LauncherItemSelected(this, e);
	        }
	    }
	}
}
