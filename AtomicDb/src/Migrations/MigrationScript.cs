/*
 * Base for schema migrations: each subclass passes its target version to the constructor and
 * appends SQL statement strings to Commands.
 */
using System.Collections.Generic;

namespace AtomicDb.Migrations
{
    public abstract class MigrationScript
    {
        public int MajorVersion { get; set; }
        public List<string> Commands { get; set; }     
        public MigrationScript(int version)
        {
            this.Commands = new List<string>();
            this.MajorVersion = version;
        }
    }
}
