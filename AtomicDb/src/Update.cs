/*
 * Changes existing rows in the project database. Single statements go through the private Execute,
 * which opens its own connection and binds @id, @value and the current UTC time as @date. Changes
 * that span several rows run on one connection inside one transaction, through the internal
 * Execute, which Insert also uses. WorkStats and Chart choose between insert and update: WorkStats
 * by whether the day already has a row, Chart by whether the chart has an ID.
 */
using AtomicDb.Data_Models;
using AtomicDb.Migrations;
using Core.Common;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;

namespace AtomicDb
{
    public class Update : Action
    {
        public static bool Rename(int id, string name)
        {
            // DateModified comes from the @date that the private Execute binds on every call.
            return Execute("update MetaData set UserDefinedName = @value, DateModified = @date where ID = @id;", id, name);
        }

        public static bool BookmarkUrl(int id, string url)
        {
            return Execute("update Bookmarks set Url = @value where ItemId = @id;", id, url);
        }

        public static bool ModifiedDate(int id)
        {
            // Only @id and @date are read; the null value is bound to @value and left unused.
            return Execute("update MetaData set DateModified = @date where ID = @id;", id, null);
        }

        public static bool Parent(int id, int parentId, ItemSection section)
        {
            // Only ParentId changes. The item keeps its old Position under the new parent.
            return Execute(string.Format("update {0} set ParentId = @value where ItemId = @id;", DisplayTreeForSection(section)), id, parentId);
        }

        /// <summary>
        /// Moves the item to the trash, and the items under it with it.
        /// </summary>
        public static bool Trash(int id, ItemSection section)
        {
            using (var db = new SQLiteConnection(ConnectionString))
            {
                db.Open();
                using (var transaction = db.BeginTransaction())
                {
                    // The children are read on this connection inside the transaction. The item's
                    // own ID is added after them, so the item itself is trashed too.
                    var ids = Get.ChildItems(id, section, db);
                    ids.Add(id);
                    foreach (var itemId in ids)
                    {
                        // The time is taken again for each row, so rows trashed in one call can
                        // differ slightly in DateModified.
                        Execute(db, "update MetaData set Status = @status, DateModified = @date where ID = @id;", new SQLiteParameter("@id", itemId),
                            new SQLiteParameter("@status", (int)ItemStatus.Trash), new SQLiteParameter("@date", DateHelper.CurrentDateTimeUtc()));
                    }

                    transaction.Commit();
                    // True is returned whatever count of rows changed; failures surface as
                    // exceptions instead.
                    return true;
                }
            }
        }

        /// <summary>
        /// Moves the item, and the items under it, to another section under a new parent.
        /// </summary>
        public static bool Section(int id, int parentId, ItemSection section)
        {
            // The old section is read on a separate connection before this one opens. The children
            // are then looked up in the old section's tree.
            var oldSection = Get.ItemDetails(id).ItemSection;
            string oldTree = DisplayTreeForSection(oldSection), newTree = DisplayTreeForSection(section);

            using (var db = new SQLiteConnection(ConnectionString))
            {
                db.Open();
                using (var transaction = db.BeginTransaction())
                {
                    var ids = Get.ChildItems(id, oldSection, db);
                    ids.Add(id);
                    foreach (var itemId in ids)
                    {
                        Execute(db, "update MetaData set Section = @section where ID = @id;", new SQLiteParameter("@id", itemId), new SQLiteParameter("@section", (int)section));
                        // When both sections use one tree table, the tree rows stay where they
                        // are. Otherwise each row is copied and then deleted, and select * needs
                        // both tables to have the same columns in the same order.
                        if (oldTree != newTree)
                        {
                            // One command holds both statements, and the copy runs before the
                            // delete so the row is never lost in between.
                            Execute(db, string.Format("insert into {0} select * from {1} where ItemId = @id; delete from {1} where ItemId = @id;", newTree, oldTree),
                                new SQLiteParameter("@id", itemId));
                        }
                    }

                    // Only the top item gets the new parent. Its children keep their parents,
                    // which moved with them, and every item keeps its Position.
                    Execute(db, string.Format("update {0} set ParentId = @parentId where ItemId = @id;", newTree),
                        new SQLiteParameter("@id", id), new SQLiteParameter("@parentId", parentId));
                    transaction.Commit();
                    return true;
                }
            }
        }

        /// <summary>
        /// Stores each item's parent, position and open state in its section's tree.
        /// </summary>
        public static void DisplayTree(IEnumerable<ItemDataModel> items, ItemSection section)
        {
            using (var db = new SQLiteConnection(ConnectionString))
            {
                db.Open();
                using (var transaction = db.BeginTransaction())
                {
                    foreach (var item in items)
                    {
                        // An item with no row in the tree table gets no new row; its update
                        // changes nothing. TreeOpen is stored as 1 or 0.
                        Execute(db, string.Format("update {0} set ParentId = @parentId, Position = @position, Opened = @opened where ItemId = @id;", DisplayTreeForSection(section)),
                            new SQLiteParameter("@id", item.ItemId), new SQLiteParameter("@parentId", item.ParentId),
                            new SQLiteParameter("@position", item.TreePosition), new SQLiteParameter("@opened", item.TreeOpen ? 1 : 0));
                    }

                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// The recently opened items, in this order.
        /// </summary>
        public static bool RecentDocs(IList<int> ids)
        {
            using (var db = new SQLiteConnection(ConnectionString))
            {
                db.Open();
                using (var transaction = db.BeginTransaction())
                {
                    // The table is cleared and rewritten so positions follow list order. For
                    // example, ids [7, 3] become (7, 0) and (3, 1). An empty list leaves Recent
                    // empty.
                    Execute(db, "delete from Recent;");
                    for (var i = 0; i < ids.Count; i++)
                    {
                        Execute(db, "insert into Recent (ItemId, Position) values (@id, @position);", new SQLiteParameter("@id", ids[i]), new SQLiteParameter("@position", i));
                    }

                    transaction.Commit();
                    return true;
                }
            }
        }

        /// <summary>
        /// Runs the migrations in one connection, as one may read what the one before inserted, and
        /// records the new version. Nothing is changed if any of it fails.
        /// </summary>
        public static bool BookVersion(List<MigrationScript> migrations, int major, int minor)
        {
            // Any exception is logged and gives false. The uncommitted transaction is rolled back
            // when it is disposed.
            try
            {
                using (var db = new SQLiteConnection(ConnectionString))
                {
                    db.Open();
                    using (var transaction = db.BeginTransaction())
                    {
                        // The commands run in list order, migration by migration, each in the
                        // order its migration lists them.
                        foreach (var command in migrations.SelectMany(m => m.Commands))
                        {
                            Execute(db, command);
                        }

                        // Number1 holds the major version and Number2 the minor, in the BookMeta
                        // row keyed by CurrentAtomicVersion.
                        Execute(db, "update BookMeta set Number1 = @major, Number2 = @minor where ID = @id;", new SQLiteParameter("@id", MetaValues.CurrentAtomicVersion),
                            new SQLiteParameter("@major", major), new SQLiteParameter("@minor", minor));
                        transaction.Commit();
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                Logger.LogException(e);
                return false;
            }
        }

        /// <summary>
        /// The day's row of the work statistics, added when the day has none.
        /// </summary>
        public static bool WorkStats(long date, long documentWords, long documentCharacters, long fragmentsWords, long fragmentsCharacters)
        {
            using (var db = new SQLiteConnection(ConnectionString))
            {
                db.Open();
                // An ID of 0 for the date is taken to mean the day has no row yet.
                var sql = Get.IdForWordCountDate(date, db) == 0
                    ? @"insert into WorkStats (WorkDate, DocumentWordCount, DocumentCharacterCount, FragmentsWordCount, FragmentsCharacterCount)
                        values (@date, @documentWords, @documentCharacters, @fragmentsWords, @fragmentsCharacters);"
                    : @"update WorkStats set DocumentWordCount = @documentWords, DocumentCharacterCount = @documentCharacters,
                        FragmentsWordCount = @fragmentsWords, FragmentsCharacterCount = @fragmentsCharacters where WorkDate = @date;";
                // Both statements get the same parameters, so the insert and the update store the
                // same counts.
                return Execute(db, sql, new SQLiteParameter("@date", date), new SQLiteParameter("@documentWords", documentWords),
                    new SQLiteParameter("@documentCharacters", documentCharacters), new SQLiteParameter("@fragmentsWords", fragmentsWords),
                    new SQLiteParameter("@fragmentsCharacters", fragmentsCharacters)) > 0;
            }
        }

        /// <summary>
        /// A chart's details; a chart without an ID yet is added as an active chart.
        /// </summary>
        public static bool Chart(ChartDataModel chart)
        {
            using (var db = new SQLiteConnection(ConnectionString))
            {
                db.Open();
                // An Id of 0 means a new chart, stored with Status 1. The update leaves Month,
                // Year, UniqueId and Status unchanged.
                var sql = chart.Id == 0
                    ? @"insert into Charts (Title, Name, Month, Year, WordTarget, TimeTarget, UniqueId, Type, Status)
                        values (@title, @name, @month, @year, @wordTarget, @timeTarget, @uniqueId, @type, 1);"
                    : "update Charts set Title = @title, Name = @name, WordTarget = @wordTarget, TimeTarget = @timeTarget, Type = @type where ID = @id;";
                return Execute(db, sql, new SQLiteParameter("@id", chart.Id), new SQLiteParameter("@title", chart.Title),
                    new SQLiteParameter("@name", chart.Name), new SQLiteParameter("@month", chart.Month), new SQLiteParameter("@year", chart.Year),
                    new SQLiteParameter("@wordTarget", chart.WordTarget), new SQLiteParameter("@timeTarget", chart.TimeTarget),
                    new SQLiteParameter("@uniqueId", chart.UniqueId), new SQLiteParameter("@type", chart.Type)) > 0;
            }
        }

        public static bool ChartDeleted(int id)
        {
            // Status 0 marks the chart as deleted; its row is kept.
            return Execute("update Charts set Status = 0 where ID = @id;", id, null);
        }

        /// <summary>
        /// The caller owns the open connection and any transaction on it. The result is the count
        /// of rows changed, and the command is disposed after it runs.
        /// </summary>
        internal static int Execute(SQLiteConnection db, string sql, params SQLiteParameter[] parameters)
        {
            using (var cmd = new SQLiteCommand(sql, db))
            {
                cmd.Parameters.AddRange(parameters);
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// True when the statement changed at least one row.
        /// </summary>
        private static bool Execute(string sql, int id, object value)
        {
            using (var db = new SQLiteConnection(ConnectionString))
            {
                db.Open();
                return Execute(db, sql, new SQLiteParameter("@id", id), new SQLiteParameter("@value", value),
                    new SQLiteParameter("@date", DateHelper.CurrentDateTimeUtc())) > 0;
            }
        }
    }
}
