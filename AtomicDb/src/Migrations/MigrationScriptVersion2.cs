/*
 * Migration to version 2 that adds the ResearchTree and Bookmarks tables with unique indexes on
 * ItemId, then inserts a root Research item into MetaData and links it into the research tree. The
 * constructor builds the whole command list, formatting the current UTC time from DateHelper into
 * the insert statement.
 */
using Core.Common;

namespace AtomicDb.Migrations
{
    public class MigrationScriptVersion2 : MigrationScript
    {
        //Research Tree

        private const string CreateTableResearchTree = "CREATE TABLE 'ResearchTree' ('ItemId'  INTEGER PRIMARY KEY NOT NULL, 'ParentId'  INTEGER NOT NULL, 'Position'  INTEGER NOT NULL DEFAULT 0, 'Opened'  INTEGER NOT NULL DEFAULT 1, CONSTRAINT 'researchtree_item_ref' FOREIGN KEY('ItemId') REFERENCES 'MetaData' ('ID') )";
        private const string CreateTableBookmarks = "CREATE TABLE 'Bookmarks' ( 'ItemId'  INTEGER NOT NULL, 'Url' TEXT NOT NULL, CONSTRAINT 'bookmark_item_ref' FOREIGN KEY ('ItemId') REFERENCES 'MetaData' ('ID') )";

        private const string CreateIndexResearchTree = "CREATE UNIQUE INDEX 'meta_researchtree_idx' ON 'ResearchTree' ('ItemId')";
        private const string CreateIndexBookmark = "CREATE UNIQUE INDEX 'bookmarks_idx' ON 'Bookmarks' ('ItemId')";

        /// <summary>
        /// Both {0} placeholders take the same formatted value, so DateCreated and DateModified
        /// start equal.
        /// </summary>
        private const string InsertRootResearchRecord = @"INSERT INTO METADATA (ItemType, Section, Status, UserDefinedName, Notes, DateCreated, DateModified) VALUES (0, 6, 1, 'Research','', {0}, {0})";
        /// <summary>
        /// last_insert_rowid() must return the MetaData row from the previous command, so this has
        /// to run directly after it on the same connection; the node gets ParentId 0 and the
        /// default Position 0 and Opened 1.
        /// </summary>
        private const string InsertReaserchTreeRecord = @"insert into ResearchTree (ParentId, ItemId) values(0, (SELECT last_insert_rowid()));";

        public MigrationScriptVersion2()
            : base(2)
        {
            // The time is read once, when the script is constructed, not when its commands run.
            var dateModified = DateHelper.CurrentDateTimeUtc();

            this.Commands.Add(CreateTableResearchTree);
            this.Commands.Add(CreateTableBookmarks);

            this.Commands.Add(CreateIndexResearchTree);
            this.Commands.Add(CreateIndexBookmark);

            var addResearchRoot = string.Format(InsertRootResearchRecord, dateModified);

            this.Commands.Add(addResearchRoot);
            this.Commands.Add(InsertReaserchTreeRecord);
        }
    }
}
