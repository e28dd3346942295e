// Stand-in for Android.Print.PrintManager and PrintJob (Mono.Android): the device's print service. It takes a job at
// once, as if a printer had been picked in the print dialog: it lays the document out and has the app write it, then
// keeps the job (its name and the size of what was written) in Android.StandIn.Screen.PrintJobs for the device to show.
using System.IO;
using Android.OS;
using Android.StandIn;

namespace Android.Print
{
    public class PrintManager : Java.Lang.Object
    {
        #region Fields

        internal static readonly PrintManager Instance = new PrintManager();

        #endregion

        #region Constructors

        PrintManager()
        {
        }

        #endregion

        #region Methods

        public PrintJob Print(string printJobName, PrintDocumentAdapter documentAdapter, PrintAttributes attributes)
        {
            // Layout and write run before Print returns; Android runs them later, after its print
            // dialog.
            var signal = new CancellationSignal();
            var layout = new PrintDocumentAdapter.LayoutResultCallback();
            documentAdapter.OnLayout(null, attributes ?? new PrintAttributes(), signal, layout, null);
            var document = new MemoryStream();
            var write = new PrintDocumentAdapter.WriteResultCallback();
            if (layout._info != null)
            {
                documentAdapter.OnWrite(new[] { PageRange.AllPages }, new ParcelFileDescriptor(document), signal, write);
            }
            var job = new PrintJob(printJobName, write._written ? document.Length : 0);
            Screen.AddPrintJob(job);
            return job;
        }

        #endregion
    }

    public class PrintJob : Java.Lang.Object
    {
        #region Constructors

        internal PrintJob(string name, long documentSize)
        {
            Name = name;
            DocumentSize = documentSize;
        }

        #endregion

        #region State

        /// <summary>The job's name (what Android shows in its print notification); read by the device.</summary>
        public string Name { get; }

        /// <summary>The bytes the app wrote for the printer; read by the device.</summary>
        public long DocumentSize { get; }

        #endregion
    }
}
