using Core.Common;
using System;
using System.Data.SQLite;

namespace AtomicDb
{
    public class Action
    {
        // The code builds paths with backslashes; the native library gets this system's separator.
        public static string ConnectionString => $"Data Source={DbFile?.Replace('\\', System.IO.Path.DirectorySeparatorChar)};FailIfMissing=True;";

        public static string DbFile { private get; set; }

        protected static long GetLastInsertId(SQLiteConnection con)
        {
            return con.LastInsertRowId;
        }

        protected static string DisplayTreeForSection(ItemSection section)
        {            
            if (section == ItemSection.Research)
                return "ResearchTree";

            // ref to display trees, yes. It just works.
            return "DisplayTrees";
        }
    }

}
