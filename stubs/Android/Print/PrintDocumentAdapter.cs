// Stand-in for Android.Print.PrintDocumentAdapter (with its layout and write callbacks), PrintDocumentInfo, PageRange and PrintAttributes (Mono.Android): what an app hands to the print service; the stand-in
// PrintManager calls OnLayout and then OnWrite, and the callbacks keep what the app answered.
namespace Android.Print
{
    public abstract class PrintDocumentAdapter : Java.Lang.Object
    {
        #region Methods

        public abstract void OnLayout(PrintAttributes oldAttributes, PrintAttributes newAttributes, Android.OS.CancellationSignal cancellationSignal, LayoutResultCallback callback, Android.OS.Bundle extras);

        public abstract void OnWrite(PageRange[] pages, Android.OS.ParcelFileDescriptor destination, Android.OS.CancellationSignal cancellationSignal, WriteResultCallback callback);

        #endregion

        #region Callbacks

        public class LayoutResultCallback : Java.Lang.Object
        {
            internal PrintDocumentInfo _info;

            internal LayoutResultCallback()
            {
            }

            public virtual void OnLayoutFinished(PrintDocumentInfo info, bool changed)
            {
                _info = info;
            }
        }

        public class WriteResultCallback : Java.Lang.Object
        {
            internal bool _written;

            internal WriteResultCallback()
            {
            }

            public virtual void OnWriteFinished(PageRange[] pages)
            {
                _written = true;
            }
        }

        #endregion
    }

    public sealed class PrintDocumentInfo : Java.Lang.Object
    {
        PrintDocumentInfo()
        {
        }

        public sealed class Builder : Java.Lang.Object
        {
            /// <summary>
            /// The name is ignored and an empty one is accepted, whereas Android's builder throws
            /// on an empty name; the built info holds nothing.
            /// </summary>
            public Builder(string name)
            {
            }

            public PrintDocumentInfo Build()
            {
                return new PrintDocumentInfo();
            }
        }
    }

    public sealed class PageRange : Java.Lang.Object
    {
        PageRange()
        {
        }

        public static PageRange AllPages { get; } = new PageRange();
    }

    public sealed class PrintAttributes : Java.Lang.Object
    {
        internal PrintAttributes()
        {
        }
    }
}
