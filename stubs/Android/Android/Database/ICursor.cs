// Stand-in for android.database.Cursor.
using System;

namespace Android.Database
{
    public interface ICursor : IDisposable
    {
        int Count { get; }

        int GetColumnIndex(string columnName);

        bool MoveToFirst();

        string GetString(int columnIndex);

        void Close();
    }
}
