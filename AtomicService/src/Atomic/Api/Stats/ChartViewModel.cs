using System;

namespace Atomic.Api.Stats
{
    // A word-count chart as the charts service takes it: the stored chart, with the time of the
    // request and its token.
    public class ChartViewModel
    {
        public int Id { get; set; }

        public string Title { get; set; }

        public string Name { get; set; }

        public DateTime? StartDate { get; set; }

        public DateTime? EndDate { get; set; }

        public int Month { get; set; }

        public int Year { get; set; }

        public int WordTarget { get; set; }

        public int TimeTarget { get; set; }

        public string UniqueId { get; set; }

        public string DeleteId { get; set; }

        public int Type { get; set; }

        public int Status { get; set; }

        public string Date { get; set; }

        public string Token { get; set; }
    }
}
