/*
 * Holds one foam piece's section and block numbers, its family instance, volume, length and foam
 * value, starting at zero or null.
 */
using Autodesk.Revit.DB;
using System;

namespace revit_tester
{
    public partial class CommandClass
    {

        private class FoamWrapper
        {
            public int SectionNumber = 0;
            public int BlockNumber = 0;
            public FamilyInstance Familyinstance = null;
            public Double Volume = 0;
            public Double Length = 0;
            public int Foam = 0;
        }
    }
}
