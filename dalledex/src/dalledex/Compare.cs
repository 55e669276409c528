/*
 * Treats two DownloadList items as equal when their sorceFileName strings match, for use in
 * hash-based collections or LINQ.
 */
using DataTransfer;
using System.Collections.Generic;

namespace dalledex
{
    public class Compare : IEqualityComparer<DownloadList>
    {
        public bool Equals(DownloadList x, DownloadList y)
        {
            return x.sorceFileName == y.sorceFileName;
        }

        public int GetHashCode(DownloadList obj)
        {
            return obj.sorceFileName.GetHashCode();
        }
    }
    
}
