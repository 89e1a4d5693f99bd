/*
 * Turns one day's cumulative word totals into display values for daily statistics. The static
 * Type, shared by every instance, selects document, fragment or combined counts. WordCountInt
 * subtracts the linked previous day's totals to get the words written that day, while
 * TotalWordCount shows the running total. Both are clamped at zero and formatted with thousands
 * separators.
 */
using System;
using Core.Common;

namespace AtomicBiz.View_Models
{
    public class DailyStatsViewModel:BaseViewModel
    {
        /// <summary>
        /// Static, so setting it changes the figures shown by every instance at once; any value
        /// other than Document or Fragments gives the combined count.
        /// </summary>
        public static StatsType Type { get; set; }

        public DateTime Date { get; set; }

        public long DocWordCount { get; set; }

        public long FragmentsWordCount { get; set; }
        
        public DailyStatsViewModel PreviousDay { get; set; }

        public string DateString
        {
            get { return string.Format("{0}", Date.ConvertToLocalString(false)); }
        }

        /// <summary>
        /// Example with Document: 12,500 today and 12,000 the previous day give 500. With no
        /// previous day the whole 12,500 counts. A drop to 11,800 gives 0, not -200.
        /// </summary>
        public long WordCountInt
        {
            get
            {
                long wordCount = 0;
                if (Type == StatsType.Document)
                {
                    wordCount = PreviousDay == null
                                    ? DocWordCount
                                    : DocWordCount - PreviousDay.DocWordCount;
                }
                else if (Type == StatsType.Fragments)
                {
                    wordCount = PreviousDay == null
                ? FragmentsWordCount
                : FragmentsWordCount - PreviousDay.FragmentsWordCount;
                }
                else
                {
                    wordCount = PreviousDay == null
                ? DocWordCount + FragmentsWordCount
                : (DocWordCount + FragmentsWordCount) - (PreviousDay.DocWordCount + PreviousDay.FragmentsWordCount);
                }
                if (wordCount < 0)
                    wordCount = 0;

                return wordCount;
            }
        }

        public string WordCount
        {
            get
            {
                return string.Format("{0:n0}", WordCountInt);
            }
        }

        public string TotalWordCount
        {
            get
            {
                long wordCount = 0;
                if (Type == StatsType.Document)
                {
                    wordCount = DocWordCount;
                }
                else if (Type == StatsType.Fragments)
                {
                    wordCount = FragmentsWordCount;
                }
                else { wordCount = DocWordCount + FragmentsWordCount; }
                if (wordCount < 0)
                    wordCount = 0;

                return string.Format("{0:n0}", wordCount);
            }
        }

    }
}
