/*
 * Migration to version 5 that creates the Charts table and a unique index on its ID. Apart from
 * ID, every column accepts NULL; the text columns have no default, the numeric columns default to
 * 0, and Type and Status default to 1.
 */
namespace AtomicDb.Migrations
{
    public class MigrationScriptVersion5 : MigrationScript
    {
        //Charts

        private const string CreateTableCharts = @"CREATE TABLE 'Charts' (
                'ID'  INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL DEFAULT 0,
                'Title' TEXT NULL,
                'Name' TEXT NULL,
                'StartDate'  INTEGER NULL DEFAULT 0,
                'EndDate'  INTEGER NULL DEFAULT 0,
                'Month'  INTEGER NULL DEFAULT 0, 
                'Year'  INTEGER NULL DEFAULT 0, 
                'WordTarget'  INTEGER NULL DEFAULT 0, 
                'TimeTarget'  INTEGER NULL DEFAULT 0, 
                'Days' INTEGER NULL DEFAULT 0,
                'UniqueId'  TEXT NULL, 
                'DeleteId'  TEXT NULL,
                'Type' INTEGER NULL DEFAULT 1, 
                'Status'  INTEGER NULL DEFAULT 1
                )";

        private const string CreateIndexCharts = "CREATE UNIQUE INDEX 'charts_idx' ON 'Charts' ('ID')";

        public MigrationScriptVersion5()
            : base(5)
        {
            // The table is queued before its index, because the index statement refers to it.
            this.Commands.Add(CreateTableCharts);
            this.Commands.Add(CreateIndexCharts);
        }
    }
}
