/*
 * Orders foam wrappers first by section number, then by block number within the same section.
 */
using System;
using System.Collections.Generic;

namespace revit_tester
{
    public partial class CommandClass
    {
        private class FoamComparer : IComparer<FoamWrapper>
        {
            public int Compare(FoamWrapper x, FoamWrapper y)
            {
                // Example: section 2 block 1 sorts after section 1 block 9, because the section
                // numbers differ.
                if (x.SectionNumber > y.SectionNumber) return 1;
                else if (x.SectionNumber == y.SectionNumber)
                {
                    return x.BlockNumber.CompareTo(y.BlockNumber);
                }
                else return -1;
            }
        }
    }
}
