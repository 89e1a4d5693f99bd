/*
 * Migration to version 8 that creates the Categories table, which links a MetaData item id to an
 * integer category, plus a unique index on its row ID.
 */
namespace AtomicDb.Migrations
{
    public class MigrationScriptVersion8 : MigrationScript
    {
        /// <summary>
        /// Only ID is unique, so one item can have several category rows.
        /// </summary>
        private const string CreateTableCategories = @"CREATE TABLE 'Categories' ( 
                'ID'  INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL DEFAULT 0,
                'ItemId'  INTEGER NOT NULL, 
                'Category' INTEGER NOT NULL, 
                CONSTRAINT 'categories_item_ref' FOREIGN KEY ('ItemId') REFERENCES 'MetaData' ('ID') 
                )";

        private const string CreateIndexCategories = "CREATE UNIQUE INDEX 'categories_idx' ON 'Categories' ('ID')";

        public MigrationScriptVersion8()
            : base(8)
        {
            this.Commands.Add(CreateTableCategories);
            this.Commands.Add(CreateIndexCategories);
        }
    }
}
