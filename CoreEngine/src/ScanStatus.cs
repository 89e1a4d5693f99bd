/*
 * Holds progress state shared between a running scan and its observer: the current scan kind,
 * size, position and scan counter, plus a Stop flag that scanning loops check to end early.
 */
using Core.Common;

namespace Core.Engine
{
    public class ScanStatus
    {
        public IxteToScans ScanType;
        public int Size;
        public int Position;
        public int CurrentScan = 0;
        public int NumberOfScans = 7;
        public bool Stop;

        public void Update(IxteToScans scan_Type, int nSize, int nPosition, int nCurrentScan)
        {
            ScanType = scan_Type;
            Size = nSize;
            Position = nPosition;
            CurrentScan = nCurrentScan;
        }
    }
}
