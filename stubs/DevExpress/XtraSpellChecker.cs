// Stand-in for the DevExpress WinForms suite: the spell checker of DevExpress.XtraSpellChecker as
// a word list checker. A word is spelt right when the system's Hunspell dictionary for the
// checker's culture (read through the WeCantSpell.Hunspell package), one of the checker's
// dictionaries or one of the shared dictionary storages holds it.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using WeCantSpell.Hunspell;

namespace DevExpress.XtraSpellChecker
{
    /// <summary>
    /// A list of words, compared without regard to case; Load reads one word a line from
    /// DictionaryPath.
    /// </summary>
    public class SpellCheckerCustomDictionary
    {
        private readonly HashSet<string> words = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        public string DictionaryPath { get; set; }

        public void Load()
        {
            words.Clear();
            foreach (var line in File.ReadAllLines(DictionaryPath))
                AddWord(line);
        }

        public void AddWord(string word)
        {
            if (!string.IsNullOrWhiteSpace(word))
                words.Add(word.Trim());
        }

        public bool Contains(string word) => words.Contains(word);
    }

    /// <summary>
    /// Dictionaries that every spell checker of the program uses.
    /// </summary>
    public class SharedDictionaryStorage : Component
    {
        internal static readonly List<SharedDictionaryStorage> Storages = new List<SharedDictionaryStorage>();

        public SharedDictionaryStorage()
        {
            Storages.Add(this);
        }

        public List<SpellCheckerCustomDictionary> Dictionaries { get; } = new List<SpellCheckerCustomDictionary>();

        protected override void Dispose(bool disposing)
        {
            Storages.Remove(this);
            base.Dispose(disposing);
        }
    }

    public class SpellChecker : Component
    {
        public List<SpellCheckerCustomDictionary> Dictionaries { get; } = new List<SpellCheckerCustomDictionary>();
        public bool UseSharedDictionaries { get; set; } = true;

        /// <summary>
        /// The language of the words: the system's dictionary for it (en_US.dic and .aff in the
        /// Hunspell folder) checks them, where the system has one.
        /// </summary>
        public CultureInfo Culture { get; set; }

        private const string SystemDictionaryFolder = "/usr/share/hunspell";
        private static readonly Dictionary<string, WordList> SystemDictionaries = new Dictionary<string, WordList>();

        public bool IsMisspelledWord(string word)
        {
            var shared = UseSharedDictionaries ? SharedDictionaryStorage.Storages.SelectMany(s => s.Dictionaries) : Enumerable.Empty<SpellCheckerCustomDictionary>();
            return SystemDictionary()?.Check(word) != true && !Dictionaries.Concat(shared).Any(d => d.Contains(word));
        }

        private WordList SystemDictionary()
        {
            if (Culture == null)
                return null;
            var name = Culture.Name.Replace('-', '_');
            lock (SystemDictionaries)
            {
                if (!SystemDictionaries.TryGetValue(name, out var words))
                {
                    var file = Path.Combine(SystemDictionaryFolder, name + ".dic");
                    SystemDictionaries[name] = words = File.Exists(file) ? WordList.CreateFromFiles(file) : null;
                }
                return words;
            }
        }
    }
}
