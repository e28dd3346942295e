/*
 * Each Include overload references members of an Android view, an activity or a binding interface,
 * by subscribing event handlers or by reading and reassigning properties. The overloads share no
 * state and need no call order.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using Android.App;
using Android.Widget;
using MvvmCross.Platform.IoC;
using System.Collections.Specialized;

namespace EvteDex.WorkRequest.Android
{
	public class LinkerPleaseInclude
	{
		// this will never happen. but the linker doesn't know that!
		public void Include (Button button)
		{
			// Appending an empty string uses both the Text getter and setter without changing the
			// text.
			button.Click += (s, e) => {
				button.Text = button.Text + "";
			};
		}

		public void Include (CheckBox checkBox)
		{
			checkBox.CheckedChange += (object sender, CompoundButton.CheckedChangeEventArgs args) => {
				// Uses the CheckedChange event and both the getter and setter of Checked.
				checkBox.Checked = !checkBox.Checked;
			};
		}

		public void Include (Switch @switch)
		{
			@switch.CheckedChange += (object sender, CompoundButton.CheckedChangeEventArgs args) => {
				@switch.Checked = !@switch.Checked;
			};
		}

		public void Include(global::Android.Views.View view)
		{
			view.Click += (s,e) =>
			{
				view.ContentDescription = view.ContentDescription + "";
			};
		}

		public void Include (TextView text)
		{
			text.TextChanged += (object sender, global::Android.Text.TextChangedEventArgs args) => {
				text.Text = "" + text.Text;
			};
			// Unlike the handlers, this runs as soon as Include is called, and the hint keeps its
			// value.
			text.Hint = "" + text.Hint;
		}

		public void Include (CheckedTextView text)
		{
			text.TextChanged += (object sender, global::Android.Text.TextChangedEventArgs args) => {
				text.Text = "" + text.Text;
			};
			text.Hint = "" + text.Hint;
		}

		public void Include (CompoundButton cb)
		{
			cb.CheckedChange += (object sender, CompoundButton.CheckedChangeEventArgs args) => {
				cb.Checked = !cb.Checked;
			};
		}

		public void Include (SeekBar sb)
		{
			sb.ProgressChanged += (object sender, SeekBar.ProgressChangedEventArgs args) => {
				// Reads and writes Progress inside the handler.
				sb.Progress = sb.Progress + 1;
			};
		}

		public void Include (Activity act)
		{
			act.Title = act.Title + "";
		}

		public void Include (INotifyCollectionChanged changed)
		{
			changed.CollectionChanged += (s, e) => {
				// Reads each collection-change property; the combined string is discarded.
				var result = "" 
					+ e.Action 
					+ e.NewItems
					+ e.NewStartingIndex
					+ e.OldItems
					+ e.OldStartingIndex;
			};
		}

		public void Include (ICommand command)
		{
			command.CanExecuteChanged += (s, e) => {
				// Calls CanExecute and Execute with a null parameter.
				if (command.CanExecute(null))
				    command.Execute(null);
			};
		}

		public void Include(MvxPropertyInjector injector)
		{
			// Only the parameterless constructor is used; the new instance replaces the local
			// parameter, not the caller's variable.
			injector = new MvxPropertyInjector();
		}

		public void Include (INotifyPropertyChanged changed)
		{
			changed.PropertyChanged += (object sender, PropertyChangedEventArgs e) => {
				var test = e.PropertyName;
			};
		}
	}
}
