// Stand-in for the phone's display: what the screen shows, as lines of text. The title of the current activity, then its
// visible views in order (depth first; Gone and Invisible views and empty containers are left out), then the dialogs over
// it; what can be tapped or typed into is numbered [N], from 1 in every print, in the top window only (a dialog keeps
// touches from what is under it; a view that is no container takes taps when it is clickable or listens to touches). An
// intent sent outside the app (camera, scanner, browser...) covers the app while it waits for an answer.
//
//   == Activation ==                   the activity's title
//     Customer id                      a text
//     [1] [EVTEDEX] (hint: Customer)   a text field: its text, its hint
//     [2] Remember me: off             a check box or switch
//     [3] <Activate>                   a button
//     [4] Main site | 1234             a list item (the texts inside it; its own buttons get their own numbers below it)
//     [5] pick: Normal                 a spinner and its selected item
//     image drawable/Logo              an image
//   -- dialog: Error --                a dialog and its title
//     The PIN is wrong.
//     [6] <OK>
//   -- printer --                      the jobs the print service took (its notification)
//     printing: Job sheet (77 bytes)
using System.Collections.Generic;
using System.Text;
using Android.Content;
using Android.StandIn;
using Android.Support.V4.Widget;
using Android.Text;
using Android.Views;
using Android.Widget;
using SignaturePad;

namespace Device
{
    internal sealed class ScreenText
    {
        #region Fields

        internal static readonly ScreenText Empty = new ScreenText();

        readonly StringBuilder _text = new StringBuilder();
        readonly List<View> _targets = new List<View>();
        bool _numbering;

        #endregion

        #region State

        internal string Text
        {
            get { return _text.ToString().TrimEnd('\n'); }
        }

        /// <summary>The view numbered <paramref name="number"/> in this print, or null.</summary>
        internal View Target(int number)
        {
            return number >= 1 && number <= _targets.Count ? _targets[number - 1] : null;
        }

        #endregion

        #region Reading

        /// <summary>Reads the screen as it is now (on the main thread).</summary>
        internal static ScreenText Read()
        {
            var screen = new ScreenText();
            var requests = Screen.ExternalRequests;
            var activity = Screen.CurrentActivity;
            if (requests.Count > 0)
            {
                var intent = requests[requests.Count - 1].Intent;
                screen.Line(0, "== outside the app: " + Describe(intent) + " ==");
                screen.Line(1, intent.Action == Camera.ScanAction ? "(scan CODE answers it; back cancels)" : "(back returns to the app)");
                return screen;
            }
            if (activity == null)
            {
                screen.Line(0, "== the app has closed ==");
                return screen;
            }
            var dialogs = Screen.Dialogs;
            screen.Line(0, "== " + Clean(activity.Title) + " ==");
            screen._numbering = dialogs.Count == 0;
            screen.Visit(activity.Window.DecorView, 1);
            foreach (var dialog in dialogs)
            {
                screen._numbering = dialog == dialogs[dialogs.Count - 1];
                var decor = (ViewGroup)dialog.Window.DecorView;
                var title = decor.GetChildAt(0) as TextView;
                bool titled = title != null && title.Visibility == ViewStates.Visible && title.Text.Length > 0;
                screen.Line(0, titled ? "-- dialog: " + Clean(title.Text) + " --" : "-- dialog --");
                for (int i = title != null ? 1 : 0; i < decor.ChildCount; i++)
                {
                    screen.Visit(decor.GetChildAt(i), 1);
                }
            }
            var jobs = Screen.PrintJobs;
            if (jobs.Count > 0)
            {
                screen.Line(0, "-- printer --");
            }
            foreach (var job in jobs)
            {
                screen.Line(1, "printing: " + Clean(job.Name) + " (" + job.DocumentSize + " bytes)");
            }
            return screen;
        }

        void Visit(View view, int indent)
        {
            var size = view.LayoutParameters;
            if (view.Visibility != ViewStates.Visible || (size != null && size.Width == 0 && size.Height == 0))
            {
                return;
            }
            var field = view as EditText;
            var toggle = view as CompoundButton;
            var text = view as TextView;
            var image = view as ImageView;
            var progress = view as ProgressBar;
            var group = view as ViewGroup;
            if (field != null)
            {
                bool password = ((int)field.InputType & (int)InputTypes.TextVariationPassword) != 0;
                var shown = password ? new string('*', field.Text.Length) : Clean(field.Text);
                Target(indent, view, "[" + shown + "]" + (string.IsNullOrEmpty(field.Hint) ? string.Empty : " (hint: " + Clean(field.Hint) + ")"));
            }
            else if (toggle != null)
            {
                Target(indent, view, (toggle.Text.Length > 0 ? Clean(toggle.Text) : toggle is Switch ? "switch" : "check box") + ": " + (toggle.Checked ? "on" : "off"));
            }
            else if (text != null)
            {
                if (Screen.Touchable(view))
                {
                    var label = text.Text.Length > 0 ? Clean(text.Text) : view.ContentDescription ?? "(tap)";
                    Target(indent, view, view is Button ? "<" + label + ">" : label);
                }
                else if (text.Text.Length > 0)
                {
                    Line(indent, Clean(text.Text));
                }
            }
            else if (image != null)
            {
                var name = "image " + (image.Drawable != null ? image.Drawable.ToString() : image.ContentDescription ?? "(none)");
                if (Screen.Touchable(view))
                {
                    Target(indent, view, view is ImageButton ? "<" + name + ">" : name);
                }
                else if (image.Drawable != null)
                {
                    Line(indent, name);
                }
            }
            else if (progress != null)
            {
                Line(indent, progress.Progress > 0 || view is SeekBar ? "progress " + progress.Progress + "/" + progress.Max : "(busy)");
            }
            else if (view is SignaturePadView)
            {
                Target(indent, view, "signature pad (" + ((SignaturePadView)view).Points.Length + " points)");
            }
            else if (view is Spinner)
            {
                Target(indent, view, "pick: " + Summary(group));
            }
            else if (view is AbsListView)
            {
                var adapter = ((AbsListView)view).Adapter;
                for (int i = 0; i < group.ChildCount; i++)
                {
                    Item(group.GetChildAt(i), indent, adapter != null && i < adapter.Count && adapter.IsEnabled(i));
                }
            }
            else if (group != null && view.Clickable)
            {
                Item(group, indent, true);
            }
            else if (group != null)
            {
                if (view is SwipeRefreshLayout)
                {
                    Target(indent, view, ((SwipeRefreshLayout)view).Refreshing ? "(refreshing)" : "(swipe down to refresh)");
                }
                for (int i = 0; i < group.ChildCount; i++)
                {
                    Visit(group.GetChildAt(i), indent);
                }
            }
            else if (Screen.Touchable(view))
            {
                Target(indent, view, view.ContentDescription ?? "(tap)");
            }
        }

        /// <summary>A list item or a tappable row: one line with the texts inside it; the views inside it that take taps
        /// or text of their own follow, one level in.</summary>
        void Item(View item, int indent, bool numbered)
        {
            if (item.Visibility != ViewStates.Visible)
            {
                return;
            }
            var inner = new List<View>();
            var summary = Summary(item, inner);
            if (numbered && _numbering)
            {
                Target(indent, item, summary.Length > 0 ? summary : "(item)");
            }
            else if (summary.Length > 0)
            {
                Line(indent, summary);
            }
            foreach (var view in inner)
            {
                Visit(view, indent + 1);
            }
        }

        static string Summary(View root)
        {
            return Summary(root, new List<View>());
        }

        static string Summary(View root, List<View> inner)
        {
            var texts = new List<string>();
            var images = new List<string>();
            Collect(root, root, texts, images, inner);
            return string.Join(" | ", texts.Count > 0 ? texts : images);
        }

        static void Collect(View root, View view, List<string> texts, List<string> images, List<View> inner)
        {
            if (view == null || view.Visibility != ViewStates.Visible)
            {
                return;
            }
            if (view != root && (view.Clickable || view is EditText || view is AdapterView || view is SignaturePadView))
            {
                inner.Add(view);
                return;
            }
            var text = view as TextView;
            var image = view as ImageView;
            var group = view as ViewGroup;
            if (text != null && text.Text.Length > 0)
            {
                texts.Add(Clean(text.Text));
            }
            else if (image != null && image.Drawable != null)
            {
                images.Add("image " + image.Drawable);
            }
            for (int i = 0; group != null && i < group.ChildCount; i++)
            {
                Collect(root, group.GetChildAt(i), texts, images, inner);
            }
        }

        #endregion

        #region Lines

        void Line(int indent, string text)
        {
            _text.Append(' ', 2 * indent).Append(text).Append('\n');
        }

        void Target(int indent, View view, string text)
        {
            if (!_numbering)
            {
                Line(indent, text);
                return;
            }
            _targets.Add(view);
            Line(indent, "[" + _targets.Count + "] " + text + (view.Enabled ? string.Empty : " (disabled)"));
        }

        /// <summary>One line: line breaks are shown as \n.</summary>
        static string Clean(string text)
        {
            return (text ?? string.Empty).Trim().Replace("\r\n", "\n").Replace('\r', '\n').Replace("\n", "\\n").Replace('\t', ' ');
        }

        static string Describe(Intent intent)
        {
            var parts = new List<string> { intent.Action ?? "(no action)" };
            if (intent.Type != null)
            {
                parts.Add(intent.Type);
            }
            if (intent.Data != null)
            {
                parts.Add(intent.Data.ToString());
            }
            return string.Join(" ", parts);
        }

        #endregion
    }
}
