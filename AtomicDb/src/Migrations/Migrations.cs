/*
 * Picks the migrations that a database at version DbVersion still needs, keeping only scripts with
 * a higher version, sorted ascending.
 */
using System.Collections.Generic;
using System.Linq;

namespace AtomicDb.Migrations
{ 
   public class Migrations
    {
        public List<MigrationScript> GetMigrations(int DbVersion)
        {
            // Every script is constructed again on each call, so version 2 takes a fresh timestamp
            // each time.
            var mList = new List<MigrationScript>();
            mList.Add(new MigrationScriptVersion2());
            mList.Add(new MigrationScriptVersion3());
            mList.Add(new MigrationScriptVersion5());
            mList.Add(new MigrationScriptVersion8());

            // For example, DbVersion 3 keeps versions 5 and 8, and DbVersion 8 or higher yields an
            // empty list.
            var filteredMigrations = mList.Where(m => m.MajorVersion > DbVersion);
            var migrations = filteredMigrations.OrderBy(v => v.MajorVersion);
            return migrations.ToList();
        }
    }
}
