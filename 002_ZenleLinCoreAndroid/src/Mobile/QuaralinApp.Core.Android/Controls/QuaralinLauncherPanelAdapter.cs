/*
 * Adapter that turns a list of LauncherItem into clickable tiles for the launcher grid and raises
 * LauncherItemSelected with the tapped tile's item. SetItems replaces the list and tells the grid
 * to redraw.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using ZenleLin.Core.Models;

namespace ZenleLin.Core.Android.Controls
{
	public class QuaralinLauncherPanelAdapter :  BaseAdapter
	{
		private List<LauncherItem> _items;
		private Context _context;
		
		public QuaralinLauncherPanelAdapter(Context context) : base()
		{
			_context = context;
		}
		
		public event EventHandler<LauncherItem> LauncherItemSelected;
		
		public void SetItems(List<LauncherItem> items)
		{
			_items = items;
			NotifyDataSetChanged();
		}
		
		public override long GetItemId(int position)
		{
			// Every position reports id 0 and GetItem returns null, so tiles are reached through
			// GetView and the stored list.
			return 0;
		}

		public override Java.Lang.Object GetItem(int position)
		{
			return null;
		}

		public override int Count
		{
			get
			{
			    // No list yet counts as empty, so the grid asks for no views before SetItems is
			    // called.
			    if (_items == null)
			    {
			        return 0;
			    }
                else
			        return _items.Count;
			}
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			QuaralinLauncherItem viewItem = new QuaralinLauncherItem(Application.Context, _items[position]);
            viewItem.Click += viewItem_Click;
			return viewItem;
		}

		private void viewItem_Click(object sender, EventArgs e)
		{
            // The sender is the tile, and its stored LauncherItem becomes the event argument.
            var button = sender as QuaralinLauncherItem;
            if (LauncherItemSelected != null)
            {
                LauncherItemSelected(sender, button.LauncherItem);
            }
		}
	}
}
