// Stand-in for Android.Content.ContentResolver (Mono.Android): the device has no content providers; a query on a
// file:// uri answers one row whose "_data" column is the file's path (what the media store gives for a picked image).
using System;
using Android.Database;

namespace Android.Content
{
    public class ContentResolver : Java.Lang.Object
    {
        internal ContentResolver()
        {
        }

        public ICursor Query(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
        {
            var row = uri != null && uri.Scheme == "file" ? new[] { uri.Path } : null;
            return new FileCursor(projection ?? new[] { "_data" }, row);
        }

        sealed class FileCursor : Java.Lang.Object, ICursor
        {
            readonly string[] _columns;
            readonly string _path;
            readonly bool _hasRow;
            bool _onRow;

            internal FileCursor(string[] columns, string[] row)
            {
                _columns = columns;
                _hasRow = row != null;
                _path = row?[0];
            }

            public int GetColumnIndex(string columnName)
            {
                return Array.IndexOf(_columns, columnName);
            }

            public string GetString(int columnIndex)
            {
                if (!_onRow || columnIndex < 0 || columnIndex >= _columns.Length)
                {
                    throw new InvalidOperationException("Cursor index out of bounds: " + columnIndex);
                }
                return _columns[columnIndex] == "_data" ? _path : null;
            }

            public bool MoveToFirst()
            {
                _onRow = _hasRow;
                return _onRow;
            }
        }
    }
}
