using Core.Common;
using System;
using System.Data.SQLite;

namespace AtomicDb
{
    public class Action
    {
        public static string ConnectionString => $"Data Source={DbFile};FailIfMissing=True;";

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
