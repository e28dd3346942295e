using System;
using Android.App;
using Android.Content;
using Android.OS;

namespace ZenleLin.Core.Android.Controls
{
    public class ProgressHelper : IDisposable
    {
        ProgressDialog _progressDialog;
        Activity _activity;
        bool _useActionBarIfAvailable;
        bool _usingActionBar;

        public ProgressHelper(Activity activity, bool useActionBarIfAvailable = true)
        {
            _activity = activity;
            _useActionBarIfAvailable = useActionBarIfAvailable;
        }

        public void ShowProgress(string message = "Please wait...")
        {
            // Honeycomb and above - use the progress indicator of the action bar
            if (_useActionBarIfAvailable && (int)Build.VERSION.SdkInt > 10)
            {
                _usingActionBar = true;
                // Show the "spinner" on the action bar
                _activity.SetProgressBarIndeterminate(true);
                _activity.SetProgressBarIndeterminateVisibility(true);
            }
            else // For Gingerbread - use the good old ProgressDialog
            {
                if (_progressDialog == null)
                    _progressDialog = new ProgressDialog(_activity);

                _progressDialog.SetMessage(message);
                _progressDialog.Indeterminate = true;
                _progressDialog.SetCancelable(false);

                _progressDialog.Show();
            }
        }

        public void HideProgress()
        {
            if (_usingActionBar)
            {
                _activity.SetProgressBarIndeterminate(false);
                _activity.SetProgressBarIndeterminateVisibility(false);
            }
            else
            {
                if (_progressDialog == null)
                    return;
				
                _progressDialog.Indeterminate = false;
                _progressDialog.Hide();
            }
        }

        public void Dispose()
        {
            // This class acts as a wrapper around other classes which do have their own Dispose
            if (_progressDialog != null)
            {
                _progressDialog.Dispose();
                _progressDialog = null;
            }
        }
    }
}
