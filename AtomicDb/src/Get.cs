/*
 * Reads a SQLite project database through static, read-only queries, each mapping rows into data
 * models, strings, ids or flags. Most public methods open their own connection from the inherited
 * ConnectionString, run a single command and dispose everything before returning. ChildItems and
 * IdForWordCountDate instead take an already open connection, and ChildItems shares it with the
 * private ItemDetails overload and with its own recursive calls. Tree queries get their table name
 * from DisplayTreeForSection, so Research items come from a different tree table than the other
 * sections.
 */
using AtomicDb.Data_Models;
using Core.Common;
using Core.Common.Helpers;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;

namespace AtomicDb
{
    public class Get : Action
    {         
        /// <summary>
        /// Reports whether a connection can be opened, without running any query. The connection
        /// string sets FailIfMissing=True, so a missing database file makes Open throw. The
        /// exception is logged and false is returned instead of propagating.
        /// </summary>
        public static bool IsDatabaseAccessible()
        {
            // Try to open database...
            using (var db = new SQLiteConnection(ConnectionString))
            {
                try
                {
                    db.Open();
                    return true;
                }
                catch (Exception e)
                {
                    Logger.LogException(e);
                    return false;
                }
            }
        }

        #region Charts

        /// <summary>
        /// Does the main db for the project contain any charts that exist at least once with a status == 1?
        /// </summary>
        /// <returns></returns>
        public static bool ActiveChartsExist()
        {
            
            // EXISTS yields 0 or 1, so the scalar converts straight to a flag; an empty Charts
            // table gives 0 and therefore false.
            using (var db = new SQLiteConnection(ConnectionString))
            {
                db.Open();
                using (var cmd = new SQLiteCommand("SELECT EXISTS(SELECT 1 FROM Charts WHERE status = 1);", db))
                {
                    return Convert.ToInt32(cmd.ExecuteScalar()) > 0;
                }                
            }
        }


        /// <summary>
        /// Returns every chart with status 1, highest ID first, or an empty list when none match.
        /// </summary>
        public static IList<ChartDataModel> ChartsForProject()
        {
            
            var charts = new List<ChartDataModel>();
            // string.Format has no arguments here, so the text is used as written.
            string sql = string.Format("select * from Charts where status = 1 order by ID desc");

            using (var db = new SQLiteConnection(ConnectionString))
            {
                db.Open();
                using (var cmd = new SQLiteCommand(sql, db))
                {
                    using (var r = cmd.ExecuteReader())
                    {
                        while (r.Read())
                        {
                            var chart = new ChartDataModel();
                            chart.Id = Convert.ToInt32(r["ID"]);
                            // Start and end dates are never read from the row; every chart
                            // returned here has them set to null.
                            chart.StartDate = null;
                            chart.EndDate = null;
                            chart.Title = r["Title"].ToString();
                            chart.Name = r["Name"].ToString();
                            chart.Month = Convert.ToInt32(r["Month"]);
                            chart.Year = Convert.ToInt32(r["Year"]);
                            chart.WordTarget = Convert.ToInt32(r["WordTarget"]);
                            // The null check uses column ordinal 8 while the value is read by
                            // name, so this relies on TimeTarget being the ninth column of the
                            // Charts table; a NULL becomes 0.
                            chart.TimeTarget = r.IsDBNull(8) ? 0 : Convert.ToInt32(r["TimeTarget"]);
                            chart.UniqueId = r["UniqueId"].ToString();
                            // Likewise ordinal 11 must be the DeleteId column; a NULL becomes an
                            // empty string rather than null.
                            chart.DeleteId = r.IsDBNull(11) ? string.Empty : r["DeleteId"].ToString();
                            chart.Type = Convert.ToInt32(r["Type"]);
                            chart.Status = Convert.ToInt32(r["Status"]);

                            charts.Add(chart);
                        }
                    }
                }
            }

            return charts;
        }

        /// <summary>
        /// Looks a chart up by ID whatever its status, returning the first matching row or null
        /// when there is none.
        /// </summary>
        public static ChartDataModel Chart(int id)
        {
            string sql = string.Format("select * from Charts where id = @id");

            using (var db = new SQLiteConnection(ConnectionString))
            {
                db.Open();
                using (var cmd = new SQLiteCommand(sql, db))
                {
                    cmd.Parameters.Add(new SQLiteParameter("@id", id));
                    using (var r = cmd.ExecuteReader())
                    {
                        while (r.Read())
                        {
                            // Returning from inside the loop ends the read after the first row,
                            // and the using blocks still dispose the reader, command and
                            // connection.
                            return new ChartDataModel()
                            {
                                Id = Convert.ToInt32(r["ID"]),
                                StartDate = null,
                                EndDate = null,
                                Title = r["Title"].ToString(),
                                Name = r["Name"].ToString(),
                                Month = Convert.ToInt32(r["Month"]),
                                Year = Convert.ToInt32(r["Year"]),
                                WordTarget = Convert.ToInt32(r["WordTarget"]),
                                TimeTarget = r.IsDBNull(8) ? 0 : Convert.ToInt32(r["TimeTarget"]),
                                UniqueId = r["UniqueId"].ToString(),
                                DeleteId = r.IsDBNull(11) ? string.Empty : r["DeleteId"].ToString(),
                                Type = Convert.ToInt32(r["Type"]),
                                Status = Convert.ToInt32(r["Status"])
                            };                            
                        }
                    }
                }
            }

            return null;
        }


        /// <summary>
        /// Finds the active chart (status 1) whose Month and Year match the current local date. For
        /// example, a call made during March 2024 matches only Month = 3 and Year = 2024. Returns
        /// null when no such chart exists.
        /// </summary>
        public static ChartDataModel ChartForCurrentMonth()
        {
            string sql = string.Format("select * from Charts where Month = @month and Year = @year and status = 1");

            using (var db = new SQLiteConnection(ConnectionString))
            {
                db.Open();
                using (var cmd = new SQLiteCommand(sql, db))
                {
                    // Month and Year are read from two separate DateTime.Now calls, so a call at
                    // the very turn of a year could pair the new month with the old year.
                    int month = DateTime.Now.Month;
                    int year = DateTime.Now.Year;
                    cmd.Parameters.Add(new SQLiteParameter("@month", month));
                    cmd.Parameters.Add(new SQLiteParameter("@year", year));

                    using (var r = cmd.ExecuteReader())
                    {
                        // Only the first matching row is used if several charts share the same
                        // month and year.
                        if (r.Read())
                        {
                            return new ChartDataModel()
                            {
                                Id = Convert.ToInt32(r["ID"]),
                                StartDate = null,
                                EndDate = null,
                                Title = r["Title"].ToString(),
                                Name = r["Name"].ToString(),
                                Month = Convert.ToInt32(r["Month"]),
                                Year = Convert.ToInt32(r["Year"]),
                                WordTarget = Convert.ToInt32(r["WordTarget"]),
                                TimeTarget = r.IsDBNull(8) ? 0 : Convert.ToInt32(r["TimeTarget"]),
                                UniqueId = r["UniqueId"].ToString(),
                                DeleteId = r.IsDBNull(11) ? string.Empty : r["DeleteId"].ToString(),
                                Type = Convert.ToInt32(r["Type"]),
                                Status = Convert.ToInt32(r["Status"])
                            };
                        }
                    }
                }
            }

            return null;
        }

        #endregion

        #region Statistics
        /// <summary>
        /// Returns all WorkStats rows, newest WorkDate first, with the stored long dates converted
        /// through the helper's non-UTC conversion.
        /// </summary>
        public static IList<StatsDataModel> StatsForProject()
        {

            var stats = new List<StatsDataModel>();
            string sql = string.Format("select * from WorkStats order by WorkDate desc");

            using (var db = new SQLiteConnection(ConnectionString))
            {
                db.Open();
                using (var cmd = new SQLiteCommand(sql, db))
                {
                    using (var r = cmd.ExecuteReader())
                    {
                        while (r.Read())
                        {
                            var stat = new StatsDataModel();
                            stat.Date = DateHelper.ConvertLongDateToDateTimeNotUtc(Convert.ToInt64(r["WorkDate"]));
                            stat.DocWordCount = Convert.ToInt64(r["DocumentWordCount"]);
                            stat.DocCharacterCount = Convert.ToInt64(r["DocumentCharacterCount"]);
                            stat.FragmentsWordCount = Convert.ToInt64(r["FragmentsWordCount"]);
                            stat.FragmentsCharacterCount = Convert.ToInt64(r["FragmentsCharacterCount"]);

                            stats.Add(stat);
                        }
                    }
                }
            }

            return stats;
        }


        /// <summary>
        /// Uses the caller's open connection and does not dispose it. A missing row makes
        /// ExecuteScalar return null, and Convert.ToInt32(null) gives 0, so 0 means that no stats
        /// row exists for that date.
        /// </summary>
        public static int IdForWordCountDate(long date, SQLiteConnection db)
        {
            int id = 0;

            using (var cmd = new SQLiteCommand(string.Format("select ID from WorkStats where WorkDate=@date"), db))
            {
                cmd.Parameters.Add(new SQLiteParameter("@date", date));
                id = Convert.ToInt32(cmd.ExecuteScalar());
            }

            return id;
        }

        #endregion

        /// <summary>
        /// Returns the Url of the bookmark for the item. Convert.ToString of a null scalar gives an
        /// empty string, so an item without a bookmark yields "" rather than null.
        /// </summary>
        public static string Bookmark(int itemId)
        {
            using (var db = new SQLiteConnection(ConnectionString))
            {
                string url = string.Empty;
                db.Open();
                
                using (var cmd = new SQLiteCommand(string.Format("select Url from Bookmarks where ItemId=@itemId"), db))
                {
                    cmd.Parameters.Add(new SQLiteParameter("@itemId", itemId));

                    url = Convert.ToString(cmd.ExecuteScalar());
                }

                return url;
            }
        }

        /// <summary>
        /// Finds the root item of a section as the MetaData row with that section and the Book item
        /// type. It returns 0 when there is no such row, and the first row the query returns if
        /// there are several.
        /// </summary>
        public static int RootItemIdForSection(ItemSection section)
        {
            using (var db = new SQLiteConnection(ConnectionString))
            {
                int id = 0;
                db.Open();
                using (var cmd = new SQLiteCommand(string.Format("select ID from MetaData where Section=@section and ItemType=@type"), db))
                {
                    cmd.Parameters.Add(new SQLiteParameter("@section", section));

                    // Only one root per type
                    cmd.Parameters.Add(new SQLiteParameter("@type", ItemType.Book));

                    id = Convert.ToInt32(cmd.ExecuteScalar());
                }

                return id;
            }
        }

        /// <summary>
        /// Loads every bookmeta row. Number and string columns are copied directly, but a stored
        /// date of 0 counts as unset and leaves Date1 or Date2 at its default.
        /// </summary>
        public static List<BookMetaValue> BookMetaData()
        {
            using (var db = new SQLiteConnection(ConnectionString))
            {
                var data = new List<BookMetaValue>();
                
                db.Open();
                using (var cmd = new SQLiteCommand("Select * from bookmeta;", db))
                {
                    using (var r = cmd.ExecuteReader())
                    {
                        while (r.Read())
                        {
                            var meta = new BookMetaValue();
                            meta.ID = r["ID"].ToString();
                            meta.Number1 = Convert.ToInt32(r["Number1"]);
                            meta.Number2 = Convert.ToInt32(r["Number2"]);
                            meta.String1 = r["String1"].ToString();
                            meta.String2 = r["String2"].ToString();

                            long date = Convert.ToInt64(r["Date1"]);
                            if(date != 0)
                            {
                                meta.Date1 = DateHelper.ConvertLongDateToDateTime(date);
                            }

                            date = Convert.ToInt64(r["Date2"]);
                            if (date != 0)
                            {
                                meta.Date2 = DateHelper.ConvertLongDateToDateTime(date);
                            }

                            data.Add(meta);
                        }
                    }
                }

                return data;
            }
        }

        #region Recent Docs

        /// <summary>
        /// Returns (ItemId, Position) pairs from the Recent table, in ascending Position order.
        /// </summary>
        public static List<Tuple<int, int>> RecentDocs()
        {
            using (var db = new SQLiteConnection(ConnectionString))
            {
                db.Open();
                var data = new List<Tuple<int, int>>();

                using (var cmd = new SQLiteCommand("SELECT * from Recent order by Position;", db))
                {
                    using (var r = cmd.ExecuteReader())
                    {
                        while (r.Read())
                        {
                            var itemId = Convert.ToInt32(r["ItemId"]);
                            var position = Convert.ToInt32(r["Position"]);
                            data.Add(Tuple.Create(itemId, position));
                        }
                    }
                }

                return data;
            }
        }

        #endregion

        /// <summary>
        /// Checks whether a MetaData row with this ID exists, whatever its status.
        /// </summary>
        public static bool ItemExists(int id)
        {
            using (var db = new SQLiteConnection(ConnectionString))
            {
                db.Open();
                int i = 0;
                using (var cmd = new SQLiteCommand("SELECT EXISTS(SELECT 1 FROM MetaData WHERE ID=@id);", db))
                {
                    cmd.Parameters.Add(new SQLiteParameter("@id", id));
                    i = Convert.ToInt32(cmd.ExecuteScalar());
                }

                return i > 0;
            }
        }

        /// <summary>
        /// Collects the ids of all descendants of parentId, depth first, using the caller's open
        /// connection for the lookup of the parent and for every nested query. Each child's own
        /// descendants are added before the child. For example, if item 1 has child 2 and item 2
        /// has child 3, then ChildItems(1) gives [3, 2]. Only children with status 1 are included,
        /// and the tree table follows the section argument.
        /// </summary>
        public static List<int> ChildItems(int parentId, ItemSection section, SQLiteConnection db)
        {
            // The parent's details are read first because the query filters children by the
            // parent's stored section, not by the section argument.
            var parent = Get.ItemDetails(parentId, db);
            List<int> children = new List<int>();
            // The table name is formatted into the SQL because SQL parameters can only carry
            // values; it comes from DisplayTreeForSection, not from caller text.
            string sql = string.Format(@"select 
                    {0}.ItemId as ItemId,
                    {0}.ParentId as ParentId,                    
                    MetaData.ID
                    from {0}, MetaData where {0}.ParentId = @id and MetaData.Section = @section and MetaData.Status = 1 and {0}.ItemId = MetaData.ID;",
                DisplayTreeForSection(section));

            using (var cmd = new SQLiteCommand(sql, db))
            {
                cmd.Parameters.Add(new SQLiteParameter("@id", parentId));
                cmd.Parameters.Add(new SQLiteParameter("@section", parent.ItemSection));
                using (var r = cmd.ExecuteReader())
                {
                    while (r.Read())
                    {
                        var itemId = Convert.ToInt32(r["ItemId"]);

                        // Recursion call, fun!
                        children.AddRange(ChildItems(itemId, section, db));
                        // The recursive call runs while this reader is still open, so each nested
                        // query runs on the same connection as its caller.
                        children.Add(itemId);
                    }
                }
            }

            return children;
        }

        #region Files
        /// <summary>
        /// Returns the type of file for this ID
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static FileType DocumentType(int id)
        {
            // Reads the Type column of the Documents row for the item and casts it to FileType.
            // FileText is returned when the item has no Documents row.
            using (var db = new SQLiteConnection(ConnectionString))
            {
                db.Open();

                using (var cmd = new SQLiteCommand("select Type from Documents where ItemId = @id;", db))
                {
                    cmd.Parameters.Add(new SQLiteParameter("@id", id));

                    using (var r = cmd.ExecuteReader())
                    {
                        while (r.Read())
                        {
                            return (FileType)Convert.ToInt32(r["Type"]);
                        }
                    }
                }

                return FileType.FileText;
            }
        }

        /// <summary>
        /// Returns the extension for this ID
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string FileExtension(int id)
        {
            // Returns the Extension of the first Files row for the item, or an empty string when
            // the item has no Files row.
            using (var db = new SQLiteConnection(ConnectionString))                        
            {
                db.Open();

                using (var cmd = new SQLiteCommand("select * from Files where ItemId = @id;", db))
                {
                    cmd.Parameters.Add(new SQLiteParameter("@id", id));

                    using (var r = cmd.ExecuteReader())
                    {
                        while (r.Read())
                        {
                            return r["Extension"].ToString();
                        }
                    }
                }

                return string.Empty;
            }

        }
        #endregion 

        #region Items

        /// <summary>
        /// Opens a connection and delegates to the private overload that ChildItems also uses. The
        /// result is the item's type, section and caption, or null when the ID is not found.
        /// </summary>
        public static ItemDataModel ItemDetails(int id)
        {
            using (var db = new SQLiteConnection(ConnectionString))
            {
                db.Open();
                return ItemDetails(id, db);
            }
        }

        /// <summary>
        /// ItemId is taken from the argument instead of the row. Only the first matching row is
        /// mapped.
        /// </summary>
        private static ItemDataModel ItemDetails(int id, SQLiteConnection db)
        {
            using (var cmd = new SQLiteCommand("select * from MetaData where ID = @id;", db))
            {
                cmd.Parameters.Add(new SQLiteParameter("@id", id));

                using (var r = cmd.ExecuteReader())
                {
                    while (r.Read())
                    {
                        return new ItemDataModel()
                        {
                            ItemId = id,
                            ItemType = (ItemType)Convert.ToInt32(r["ItemType"]),
                            ItemSection = (ItemSection)Convert.ToInt32(r["Section"]),
                            Caption = r["UserDefinedName"].ToString()
                        };
                    }
                }
            }

            return null;
        }


        /// <summary>
        /// Returns all the items for the given section.
        /// </summary>
        /// <param name="section"></param>
        /// <returns></returns>
        public static List<ItemDataModel> ItemsForTree(ItemSection section)
        {
            // Builds the flat list of active items for a section's tree, including parent ids,
            // positions, open state, file extensions and category ids. Callers have to rebuild the
            // hierarchy from ParentId and TreePosition.
            using( var db = new SQLiteConnection(ConnectionString))
            {
                db.Open();
                var items = new List<ItemDataModel>();

                // The tree table and MetaData are joined through the WHERE clause. The left join
                // keeps items that have no Files row; their Extension is DBNull, which ToString
                // turns into an empty string.
                string sql = string.Format(@"select 
                    {0}.ItemId as ItemId,
                    {0}.ParentId as ParentId,
                    {0}.Position as Position,
                    {0}.Opened as Opened,
                    MetaData.UserDefinedName as Name,
                    MetaData.ItemType as ItemType,
                    MetaData.ID,                    
                    MetaData.DateCreated,
                    Files.Extension as Extension
                    from {0}, MetaData 
                    left join Files
	                ON MetaData.ID = Files.ItemId
                    where MetaData.Section = @section and MetaData.Status = 1 and {0}.ItemId = MetaData.ID;",
                     DisplayTreeForSection(section));

                using (var cmd = new SQLiteCommand(sql, db))
                {
                    cmd.Parameters.Add(new SQLiteParameter("@section", (int)section));
                    using (var r = cmd.ExecuteReader())
                    {
                        while (r.Read())
                        {
                            var item = new ItemDataModel();
                            // The item is added before its fields are set, so the root lookup
                            // below already sees it in the list.
                            items.Add(item);

                            item.ItemType = (ItemType)Convert.ToInt32(r["ItemType"]);
                            item.ItemSection = section;
                            item.Caption = r["Name"].ToString();
                            item.ItemId = Convert.ToInt32(r["ItemId"]);
                            item.ParentId = Convert.ToInt32(r["ParentId"]);
                            item.TreePosition = Convert.ToInt32(r["Position"]);
                            item.TreeOpen = Convert.ToInt32(r["Opened"]) == 1;
                            item.FileExtension = r["Extension"].ToString();

                            // If this item is its own parent, this is an Atomic Quirk... Since we never select a parent of <= 0
                            // set parent to the root of the appropriate type.
                            if (item.ItemId == item.ParentId)
                            {
                                // Each of these runs its own query on a new connection, and the
                                // query runs only for rows whose item is its own parent.
                                int novelRootId = Get.RootItemIdForSection(ItemSection.Book);
                                int notesRootId = Get.RootItemIdForSection(ItemSection.Notes);
                                int researchRootId = Get.RootItemIdForSection(ItemSection.Research);

                                // The first Book-type item read so far for this section, possibly
                                // the current item itself, is preferred as the new parent. The
                                // per-section root id from MetaData is used only when no such item
                                // has been read yet.
                                var rootItem = items.FirstOrDefault(i => i.ItemType == ItemType.Book);
                                if(section == ItemSection.Notes)
                                {
                                    item.ParentId = rootItem != null ? rootItem.ItemId : notesRootId;
                                }
                                else if (section == ItemSection.Research)
                                {
                                    item.ParentId = rootItem != null ? rootItem.ItemId : researchRootId;
                                }
                                else
                                {
                                    item.ParentId = rootItem != null ? rootItem.ItemId : novelRootId;
                                }


                                Logger.Log($"Parent, child the same: ID {item.ItemId}", Logtype.LogDebug);
                            }

                            var dt = DateHelper.ConvertLongDateToDateTime(Convert.ToInt64(r["DateCreated"]));                            
                        }
                    }
                }

                // Set categories
                string sql2 = string.Format(@"select * from categories");
                // Categories are loaded for every item in the table, then matched to the section's
                // items in memory.
                var cats = new List<Category>();
                using (var cmd = new SQLiteCommand(sql2, db))
                {
                    using (var r = cmd.ExecuteReader())
                    {
                        while (r.Read())
                        {
                            var cat = new Category();

                            cat.ItemId = Convert.ToInt32(r["ItemId"]);
                            cat.CategoryId = Convert.ToInt32(r["Category"]);

                            cats.Add(cat);
                        }
                    }
                }

                // Each item gets the category ids of the rows carrying its ItemId. For example,
                // rows (5, 2) and (5, 7) give item 5 the list [2, 7]. Items with no rows get an
                // empty list, not null.
                foreach(var item in items)
                {
                    item.Categories = cats.Where(a => a.ItemId == item.ItemId)
                        .Select(b => b.CategoryId)
                        .ToList();
                }

                return items;
            }            
        }

        /// <summary>
        /// Returns every item whose MetaData status equals ItemStatus.Trash, across all sections,
        /// with its file extension if it has one. Unlike ItemsForTree, the section is read from
        /// each row, and no parent, position or category data is filled in.
        /// </summary>
        public static List<ItemDataModel> TrashedItems()
        {
            using (var db = new SQLiteConnection(ConnectionString))
            {
                db.Open();
                var items = new List<ItemDataModel>();

                using (var cmd = new SQLiteCommand(@"select MetaData.*, Files.Extension as Extension from MetaData
                    left join Files ON MetaData.ID = Files.ItemId where MetaData.Status = @status;", db))
                {
                    cmd.Parameters.Add(new SQLiteParameter("@status", (int)ItemStatus.Trash));
                    using (var r = cmd.ExecuteReader())
                    {
                        while (r.Read())
                        {
                            items.Add(new ItemDataModel()
                            {
                                ItemId = Convert.ToInt32(r["ID"]),
                                ItemType = (ItemType)Convert.ToInt32(r["ItemType"]),
                                ItemSection = (ItemSection)Convert.ToInt32(r["Section"]),
                                Caption = r["UserDefinedName"].ToString(),
                                FileExtension = r["Extension"].ToString()
                            });
                        }
                    }
                }

                return items;
            }
        }
        #endregion
    }
}
