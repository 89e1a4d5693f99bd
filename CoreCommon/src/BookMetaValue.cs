/*
 * Holds an ID together with two integers, two strings and two nullable dates, with no logic of its
 * own.
 */
using System;

namespace Core.Common
{
    public class BookMetaValue
    {
        public string ID { get; set; }
        public int Number1 { get; set; }
        public int Number2 { get; set; }    
        public string String1 { get; set; }
        public string String2 { get; set; }
        public DateTime? Date1 { get; set; }
        public DateTime? Date2 { get; set; }
    }
}
