// Stand-in for Android.Database.ICursor (Mono.Android): rows answered by a content query.
using System;

namespace Android.Database
{
    public interface ICursor : IDisposable
    {
        int GetColumnIndex(string columnName);

        string GetString(int columnIndex);

        bool MoveToFirst();
    }
}
