/*
 * Supplies pictures to the shared core from three sources: the camera or media picker, an HTTP
 * download with a file cache, and bundled app resources. The constructor makes sure a private
 * "images" folder exists under the Personal folder, and downloads are cached there under names
 * built by ConvertUrlToFilename. GetPicture starts a camera or picker activity through
 * QuaralinDialogViewController.Current and returns the task held in _tcs.
 * LibraryCurrent_ActivityResultEvent completes that task when the activity result comes back. _tcs
 * and _pixFile are shared between those two methods, so a new GetPicture call replaces the pending
 * task and the camera target file.
 */
using System;
using Android.Graphics;
using Android.Net;
using Android.Provider;
using ZenleLin.Core.DeviceServices;
using Java.IO;
using System.Threading.Tasks;
using ZenleLin.Core.Android.Models;
using ZenleLin.Core.Android.Views;
using Environment = System.Environment;
using JavaEnvironment = Android.OS.Environment;
using AndroidNet = Android.Net;
using System.Net.Http;
using System.IO;
using ZenleLin.Core.Android.AppServices;
using Android.App;

namespace ZenleLin.Core.Android.DeviceServices
{
    public class Imaging : IImaging
    {
        /// <summary>
        /// Completed by the activity-result handler; holds only the most recent GetPicture request.
        /// </summary>
        private TaskCompletionSource<IQuaralinPicture> _tcs;
        /// <summary>
        /// Target file handed to the camera; the handler reads it back when the camera result
        /// arrives.
        /// </summary>
        private Java.IO.File _pixFile;
        private readonly string _imagePath;

        public Imaging()
        {
            var directory = Environment.GetFolderPath (Environment.SpecialFolder.Personal);
            _imagePath = System.IO.Path.Combine (directory, "images");

            if ( ! Directory.Exists (_imagePath))
            {
                Directory.CreateDirectory (_imagePath);
            }
        }

        

        public Task<IQuaralinPicture> GetPicture(ImagesPickerSource source, string assetId = "")
        {
            _tcs = new TaskCompletionSource<IQuaralinPicture>();

            if(source == ImagesPickerSource.Camera)
            {
                // Camera shots go to a "QuaralinPictures" folder under the public Pictures
                // directory, and each shot gets a GUID-based name so none overwrites another.
                var androidDir = new Java.IO.File(JavaEnvironment.GetExternalStoragePublicDirectory(JavaEnvironment.DirectoryPictures), "QuaralinPictures");
                if (!androidDir.Exists ())
                {
                    androidDir.Mkdirs ();
                }
                _pixFile = new Java.IO.File(androidDir, string.Format ("myPhoto_{0}.jpg", Guid.NewGuid ()));
                QuaralinDialogViewController.Current.TakePicture(_pixFile);
            }
            else
            {
                QuaralinDialogViewController.Current.SelectMediaFile();
            }
			
            // The handler is attached here, after the activity is launched; the result only
            // arrives later, so it is not missed.
            QuaralinDialogViewController.Current.ActivityResultEvent += LibraryCurrent_ActivityResultEvent;
            
           
            return _tcs.Task;
        }


        public async Task<IQuaralinPicture> DownloadImageFromUrl(string url, bool useCache = true)
        {
            try
            {
                QuaralinPicture toReturn = new QuaralinPicture();
                var cachedImageLocation = ConvertUrlToFilename(url);

                // With useCache false the cached file is skipped on read, but the download below
                // still writes it if it doesn't exist yet.
                if (useCache && cachedImageLocation != null && System.IO.File.Exists(cachedImageLocation))
                {
                    var fileStream = new System.IO.FileStream(cachedImageLocation, System.IO.FileMode.Open);

                    await toReturn.CreateFromStream(fileStream);

                    return toReturn;
                }
                else
                {
                    var client = new HttpClient();
                    var bytesTask = client.GetByteArrayAsync(url);
                    byte[] buffer = await bytesTask;

                    // Only a missing cache file is written, so an existing one is never refreshed,
                    // even on a download with useCache false.
                    if (cachedImageLocation != null && !System.IO.File.Exists (cachedImageLocation) )
                    {
                        System.IO.File.WriteAllBytes(cachedImageLocation, buffer);
                    }

                    toReturn.SetBytes (buffer);

                    return toReturn;
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged with the URL and turns into a null result. This covers a
                // malformed URL, a network error or a file error.
                ZenleLin.Core.DeviceServices.Services.Usage.LogException("DOWNLOAD IMAGE -> " + url, ex);
                return null;
            }




        }

        private string ConvertUrlToFilename(string url)
        {
            var uri = new System.Uri (url);
            using (var md5 = System.Security.Cryptography.MD5.Create ())
            {
                var hash = BitConverter.ToString (md5.ComputeHash (System.Text.Encoding.UTF8.GetBytes (url))).Replace ("-", "");
                return System.IO.Path.Combine (_imagePath, hash + "_" + System.IO.Path.GetFileName (uri.AbsolutePath));
            }
        }

        async void LibraryCurrent_ActivityResultEvent (object sender, QuaralinDialogViewController.ActivityResultEventArgs e)
        {
            // unsubscribe to prevent the other two sources from being repeatedly invoked
            QuaralinDialogViewController.Current.ActivityResultEvent -= LibraryCurrent_ActivityResultEvent;

            // Only an Ok result for one of the listed request codes yields a picture; any other
            // result completes the task with null.
            if ( e.ResultCode == Result.Ok && (e.RequestCode == QuaralinDialogViewController.PICKIMAGE_RESULT || e.RequestCode == QuaralinDialogViewController.TAKEPICTURE_RESULT 
                || e.RequestCode == QuaralinDialogViewController.PICKIMAGE_RESULT || e.RequestCode == QuaralinDialogViewController.TAKEPICTURE_RESULT 
                || e.RequestCode == QuaralinDialogViewController.PICKDOC_RESULT || e.RequestCode ==  QuaralinDialogViewController.TAKEPICTURE_RESULT))
            {
                string filename = "";

                IQuaralinPicture mp;

                if (e.RequestCode == QuaralinDialogViewController.TAKEPICTURE_RESULT)
                {
                    // A picture was taken by the camera
                    mp = new QuaralinPicture();

                    // The camera writes to the file chosen in GetPicture, so the path comes from
                    // _pixFile and not from the event args.
                    filename = _pixFile.Path;

                    FileStream fs  = new FileStream(filename, FileMode.Open);

                    await ((QuaralinPicture)mp).CreateFromStream(fs);

                    // Stores the full path of the camera file under "LastPicturePath" in
                    // preferences.
                    DependencyServices.PreferencesService.SetValueByKey("LastPicturePath", fs.Name);

                }
                else
                {
                    // A picture was picked from the ImagePicker
                    filename = e.FilePath;

                    if(string.IsNullOrEmpty(filename))
                    {
                        if(e.ContentUri != null)
                        {
                            // Content URIs whose scheme contains "http" are not queried, which
                            // leaves filename empty and gives a null result below.
                            if(!e.ContentUri.Scheme.ToLower().Contains("http"))
                            {
                                // Asks the content resolver for the MediaStore Data column, which
                                // holds the file path behind the URI. The first row is read.
                                string[] columns = { global::Android.Provider.MediaStore.Images.Media.InterfaceConsts.Data };
                                global::Android.Database.ICursor cursor = QuaralinDialogViewController.Current.ContentResolver.Query(e.ContentUri, columns, null, null, null);
                                cursor.MoveToFirst();
                                filename = cursor.GetString(cursor.GetColumnIndex(global::Android.Provider.MediaStore.Images.Media.InterfaceConsts.Data));
                                cursor.Dispose();
                            }
                        }
                    }
                    else
                    {
                        // A FilePath that doesn't exist as given is treated as relative to the
                        // Personal folder, so "photo.jpg" becomes "<Personal>/photo.jpg".
                        if(!System.IO.File.Exists (filename))
                        {
                            var folder = Environment.GetFolderPath (Environment.SpecialFolder.Personal);
                            filename = System.IO.Path.Combine (folder, filename);
                        }
                    }

                    if (string.IsNullOrEmpty(filename))
                    {
                        _tcs.TrySetResult(null);
                        return;
                    }

                    FileStream fs = new FileStream(filename, FileMode.Open);
                    mp = new QuaralinPicture();
                    await ((QuaralinPicture)mp).CreateFromStream(fs);
                }

                _tcs.TrySetResult(mp);
            }
            else
            {
                _tcs.SetResult(null);
            }
        }

        /// <summary>
        /// Returns a picture that carries only an Android resource id, looked up by name through
        /// IResourceLookup.
        /// </summary>
        public async Task<IQuaralinPicture> GetLocalPicture(string pictureName)
        {
            var resId = MvvmCross.Platform.Mvx.Resolve<IResourceLookup>().GetImageResourceId(pictureName);
            var img = new QuaralinPicture ();
            img.ResourceId = resId;
            // The one-millisecond delay gives the async method something to await before it
            // returns the picture.
            await Task.Delay (1);
            return img;
        }
    }
}
