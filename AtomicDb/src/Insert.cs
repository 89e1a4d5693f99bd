/*
 * Adds new rows to the project database. Each public item method goes through the private Item,
 * which in one connection and transaction inserts the MetaData row, reads its new ID, places that
 * ID in the section's tree table under the given parent and position, and can add one detail row
 * keyed by the same ID. Category and BookMetaDate each open their own connection and run a single
 * statement without a transaction.
 */
using Core.Common;
using System.Data.SQLite;

namespace AtomicDb
{
    public class Insert : Action
    {
        /// <summary>
        /// Adds an item (a folder, say) to its section's tree and returns its ID.
        /// </summary>
        public static int Item(ItemType type, ItemSection section, string name, int parentId, int position)
        {
            // A null detail statement makes Item skip the detail row, so this item gets only its
            // MetaData and tree rows.
            return Item(type, section, name, parentId, position, null, null);
        }

        /// <summary>
        /// Adds a document or a note, whose file is in the Documents folder.
        /// </summary>
        public static int Document(ItemType type, ItemSection section, string name, int parentId, int position, FileType fileType)
        {
            // The file type is stored as its int value; in the detail statement, @id takes the new
            // item's ID and @value takes this type.
            return Item(type, section, name, parentId, position, "insert into Documents (ItemId, Type) values (@id, @value);", (int)fileType);
        }

        /// <summary>
        /// Adds a file, kept in the Files folder under its ID and this extension.
        /// </summary>
        public static int File(ItemSection section, string name, int parentId, int position, string extension)
        {
            return Item(ItemType.File, section, name, parentId, position, "insert into Files (ItemId, Extension) values (@id, @value);", extension);
        }

        /// <summary>
        /// The item type is BookmarkExt, and the URL goes to a Bookmarks row keyed by the new
        /// item's ID.
        /// </summary>
        public static int Bookmark(ItemSection section, string name, int parentId, int position, string url)
        {
            return Item(ItemType.BookmarkExt, section, name, parentId, position, "insert into Bookmarks (ItemId, Url) values (@id, @value);", url);
        }

        /// <summary>
        /// True when the insert reports at least one changed row.
        /// </summary>
        public static bool Category(int itemId, int category)
        {
            using (var db = new SQLiteConnection(ConnectionString))
            {
                db.Open();
                return Update.Execute(db, "insert into Categories (ItemId, Category) values (@id, @category);",
                    new SQLiteParameter("@id", itemId), new SQLiteParameter("@category", category)) > 0;
            }
        }

        /// <summary>
        /// When an existing row clashes on a unique key, insert or replace deletes it and inserts a
        /// new row. That row then holds only ID and Date1 from this statement.
        /// </summary>
        public static void BookMetaDate(string id, long date)
        {
            using (var db = new SQLiteConnection(ConnectionString))
            {
                db.Open();
                Update.Execute(db, "insert or replace into BookMeta (ID, Date1) values (@id, @date);",
                    new SQLiteParameter("@id", id), new SQLiteParameter("@date", date));
            }
        }

        private static int Item(ItemType type, ItemSection section, string name, int parentId, int position, string detailSql, object detail)
        {
            using (var db = new SQLiteConnection(ConnectionString))
            {
                db.Open();
                // The inserts commit together. If one throws, the transaction is disposed without
                // Commit and rolls back, so no MetaData row is left without its tree row.
                using (var transaction = db.BeginTransaction())
                {
                    // One timestamp serves both columns, so a new item's created and modified
                    // dates are equal.
                    var date = DateHelper.CurrentDateTimeUtc();
                    Update.Execute(db, @"insert into MetaData (ItemType, Section, Status, UserDefinedName, DateCreated, DateModified)
                        values (@type, @section, @status, @name, @date, @date);",
                        new SQLiteParameter("@type", (int)type), new SQLiteParameter("@section", (int)section),
                        new SQLiteParameter("@status", (int)ItemStatus.Active), new SQLiteParameter("@name", name), new SQLiteParameter("@date", date));
                    // The ID is read on this connection right after the MetaData insert. The tree
                    // and detail inserts that follow would change what the connection reports as
                    // last inserted.
                    var id = (int)GetLastInsertId(db);

                    // A table name can't be a SQL parameter, so the section's tree table is
                    // formatted into the text.
                    Update.Execute(db, string.Format("insert into {0} (ItemId, ParentId, Position) values (@id, @parentId, @position);", DisplayTreeForSection(section)),
                        new SQLiteParameter("@id", id), new SQLiteParameter("@parentId", parentId), new SQLiteParameter("@position", position));

                    if (detailSql != null)
                    {
                        Update.Execute(db, detailSql, new SQLiteParameter("@id", id), new SQLiteParameter("@value", detail));
                    }

                    // The ID is returned only after all the rows are committed.
                    transaction.Commit();
                    return id;
                }
            }
        }
    }
}
