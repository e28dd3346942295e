/*
 * Prints a document fetched from a URL. The bytes are downloaded first, and a failed download is
 * logged and gives false. The top activity's print manager is then handed an adapter that passes
 * the bytes on unchanged. The result is true when the print manager returns a job, not when
 * printing finishes.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Print;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;
using ZenleLin.Core.DeviceServices;

namespace ZenleLin.Core.Android.DeviceServices
{
    public class PrintServices : IPrintServices
    {
        public async Task<Boolean> PrintRemoteDocument(String jobName, String documentUrl)
        {
            byte[] document;
            try
            {
                document = await new HttpClient().GetByteArrayAsync(documentUrl);
            }
            catch (Exception ex)
            {
                ZenleLin.Core.DeviceServices.Services.Usage.LogException("PRINT DOCUMENT -> " + documentUrl, ex);
                return false;
            }

            var activity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity;
            var printManager = (PrintManager)activity.GetSystemService(Context.PrintService);
            return printManager.Print(jobName, new DocumentAdapter(jobName, document), null) != null;
        }

        private class DocumentAdapter : PrintDocumentAdapter
        {
            private readonly string _name;
            private readonly byte[] _document;

            public DocumentAdapter(string name, byte[] document)
            {
                _name = name;
                _document = document;
            }

            public override void OnLayout(PrintAttributes oldAttributes, PrintAttributes newAttributes, CancellationSignal cancellationSignal, LayoutResultCallback callback, Bundle extras)
            {
                // Reports one document with only a name and no page count, and passes true to say
                // the layout changed.
                callback.OnLayoutFinished(new PrintDocumentInfo.Builder(_name).Build(), true);
            }

            public override void OnWrite(PageRange[] pages, ParcelFileDescriptor destination, CancellationSignal cancellationSignal, WriteResultCallback callback)
            {
                // Writes the whole byte array whatever pages were asked for, then reports all
                // pages as written.
                var output = new Java.IO.FileOutputStream(destination.FileDescriptor);
                output.Write(_document);
                output.Close();
                callback.OnWriteFinished(new[] { PageRange.AllPages });
            }
        }
    }
}
