/*
 * Migration to version 3 that creates the WorkStats table for dated word, character and
 * working-time figures, plus a unique index on ID. Every column is NOT NULL and defaults to 0,
 * except Status, which defaults to 1.
 */
namespace AtomicDb.Migrations
{
    public class MigrationScriptVersion3 : MigrationScript
    {
        //Word Stats

        private const string CreateTableWordStats = @"CREATE TABLE 'WorkStats' ('ID'  INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL DEFAULT 0, 'WorkDate'  INTEGER NOT NULL DEFAULT 0, 
                'DocumentWordCount'  INTEGER NOT NULL DEFAULT 0, 'DocumentCharacterCount'  INTEGER NOT NULL DEFAULT 0, 
                'FragmentsWordCount'  INTEGER NOT NULL DEFAULT 0, 'FragmentsCharacterCount'  INTEGER NOT NULL DEFAULT 0, 
                'DailyWorkingTime'  INTEGER NOT NULL DEFAULT 0, 'Status'  INTEGER NOT NULL DEFAULT 1 )";

        private const string CreateIndexWordStats = "CREATE UNIQUE INDEX 'workstats_idx' ON 'WorkStats' ('ID')";

        public MigrationScriptVersion3()
            : base(3)
        {
            // The table is queued before its index, because the index statement refers to it.
            this.Commands.Add(CreateTableWordStats);
            this.Commands.Add(CreateIndexWordStats);
        }
    }
}
