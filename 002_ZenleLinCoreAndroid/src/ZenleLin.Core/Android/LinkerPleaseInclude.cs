/*
 * Holds methods that reference events, properties and constructors of Android widgets and
 * MvvmCross types in code, so the Xamarin linker keeps those members even though data binding
 * reaches them only through reflection. The lambda bodies do nothing useful. What matters is that
 * each member is referenced.
 */
using System;
using Android.Widget;
using Android.Content;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Input;
using MvvmCross.Platform.IoC;
using MvvmCross.Droid.Views;

namespace ZenleLin.Core.Android
{
	public class LinkerPleaseInclude
	{
		public void Include(Button button) {
			button.Click += (s, e) => button.Text = button.Text + string.Empty;
		}

		public void Include(CheckBox checkBox) {
			checkBox.CheckedChange += (sender, args) => checkBox.Checked = !checkBox.Checked;
		}

		public void Include(Switch @switch) {
			@switch.CheckedChange += (sender, args) => @switch.Checked = !@switch.Checked;
		}

		public void Include(global::Android.Views.View view) {
			view.Click += (s, e) => view.ContentDescription = view.ContentDescription + string.Empty;
		}

		public void Include(TextView text) {
			text.TextChanged += (sender, args) => text.Text = string.Empty + text.Text;
			text.Hint = string.Empty + text.Hint;
		}

		public void Include(CheckedTextView text) {
			text.TextChanged += (sender, args) => text.Text = string.Empty + text.Text;
			text.Hint = string.Empty + text.Hint;
		}

		public void Include(CompoundButton cb) {
			cb.CheckedChange += (sender, args) => cb.Checked = !cb.Checked;
		}

		public void Include(SeekBar sb) {
			sb.ProgressChanged += (sender, args) => sb.Progress = sb.Progress + 1;
		}

		public void Include(MvxActivity act) {
			act.Title = act.Title + string.Empty;
		}

		public void Include(INotifyCollectionChanged changed)
		{
			// Every NotifyCollectionChangedEventArgs property a binding may read is touched in one
			// format call.
			changed.CollectionChanged += (s, e) => { var f = string.Format("{0}{1}{2}{3}{4}", e.Action, e.NewItems, e.NewStartingIndex, e.OldItems, e.OldStartingIndex); };
		}

		public void Include(ICommand command)
		{
			// Refers to CanExecuteChanged, CanExecute and Execute, so all three are kept for
			// command binding.
			command.CanExecuteChanged += (s, e) => { if (command.CanExecute(null)) { command.Execute(null); } };
		}

		public void Include(MvxPropertyInjector injector) {
			// Calling the constructor keeps the parameterless MvxPropertyInjector constructor
			// referenced.
			injector = new MvxPropertyInjector ();
		}

		public void Include(INotifyPropertyChanged changed) {
			// Reading PropertyName keeps that getter alongside the PropertyChanged event.
			changed.PropertyChanged += (sender, e) => { var un = e.PropertyName; };
		}
	}
}
