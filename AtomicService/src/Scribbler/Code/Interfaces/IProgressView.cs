/*
 * Receives search progress ticks and each result as it is found.
 */
using AtomicBiz.View_Models;

namespace Scribbler.Code.Interfaces
{
    public interface IProgressView
    {
        void SearchProgress();
        void SearchResult(SearchItemViewModel result);
    }
}
