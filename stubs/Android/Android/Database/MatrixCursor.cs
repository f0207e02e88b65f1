// Stand-in for android.database.MatrixCursor: rows held in memory.
using System;
using System.Collections.Generic;

namespace Android.Database
{
    public class MatrixCursor : Java.Lang.Object, ICursor
    {
        private readonly string[] _columnNames;
        private readonly List<object[]> _rows = new List<object[]>();
        private int _position = -1;

        public MatrixCursor(string[] columnNames)
        {
            _columnNames = columnNames;
        }

        public int Count => _rows.Count;

        /// <summary>
        /// No length check here; Android throws IllegalArgumentException when the row's length
        /// differs from the column count.
        /// </summary>
        public void AddRow(object[] columnValues) => _rows.Add(columnValues);

        public int GetColumnIndex(string columnName) => Array.IndexOf(_columnNames, columnName);

        public bool MoveToFirst()
        {
            _position = 0;
            return _rows.Count > 0;
        }

        public string GetString(int columnIndex)
        {
            if (_position < 0 || _position >= _rows.Count || columnIndex < 0 || columnIndex >= _columnNames.Length)
            {
                throw new CursorIndexOutOfBoundsException($"Index {_position} requested, with a size of {_rows.Count}");
            }

            return _rows[_position][columnIndex]?.ToString();
        }

        public void Close() => _rows.Clear();
    }
}
