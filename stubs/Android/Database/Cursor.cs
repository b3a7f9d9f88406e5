// Stand-in for Android.Database (ICursor, MatrixCursor) and Android.Database.Sqlite (Mono.Android). The app only
// imports Android.Database.Sqlite; it reads a cursor from Activity.ManagedQuery, which answers with a MatrixCursor.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Android.Database
{
    public interface ICursor : IDisposable
    {
        int GetColumnIndexOrThrow(string columnName);

        bool MoveToFirst();

        string GetString(int columnIndex);
    }

    // A cursor over rows held in memory.
    public class MatrixCursor : Java.Lang.Object, ICursor
    {
        readonly string[] columnNames;
        readonly List<object[]> rows = new List<object[]>();
        int position = -1;

        public MatrixCursor(string[] columnNames)
        {
            this.columnNames = columnNames;
        }

        public void AddRow(IEnumerable columnValues)
        {
            object[] row = columnValues.Cast<object>().ToArray();
            if (row.Length != columnNames.Length)
            {
                throw new Java.Lang.IllegalArgumentException("columnNames.length = " + columnNames.Length + ", columnValues.size() = " + row.Length);
            }
            rows.Add(row);
        }

        public int GetColumnIndexOrThrow(string columnName)
        {
            // Names match exactly here, whereas Android's cursor compares column names ignoring
            // case and drops a "table." prefix.
            int index = Array.IndexOf(columnNames, columnName);
            if (index < 0)
            {
                throw new Java.Lang.IllegalArgumentException("column '" + columnName + "' does not exist");
            }
            return index;
        }

        public bool MoveToFirst()
        {
            position = 0;
            return rows.Count > 0;
        }

        public string GetString(int columnIndex)
        {
            if (position < 0 || position >= rows.Count)
            {
                throw new CursorIndexOutOfBoundsException(position, rows.Count);
            }
            // A column index out of range throws .NET's IndexOutOfRangeException here, whereas
            // Android's MatrixCursor throws CursorIndexOutOfBoundsException.
            object value = rows[position][columnIndex];
            return value == null ? null : value.ToString();
        }
    }

    public class CursorIndexOutOfBoundsException : Java.Lang.IndexOutOfBoundsException
    {
        public CursorIndexOutOfBoundsException(int index, int size) : base("Index " + index + " requested, with a size of " + size)
        {
        }
    }
}

namespace Android.Database.Sqlite
{
    public class SQLiteDatabase : Java.Lang.Object
    {
    }
}
