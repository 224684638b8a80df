/*
 * Holds one floor's foam thickness, size and volume with its foam strips and purlins, both lists
 * starting empty.
 */
using System.Collections.Generic;

namespace revit_tester
{
    public class Floor
    {
        public double FoamThickness { set; get; }
        public double Width { set; get; }
        public double Length { set; get; }
        public double Volume { set; get; }
        public List<FoamStrip> FoamStrips { set; get; }
        public List<Purlin> Purlins { set; get; }
        public  Floor()
        {
            FoamStrips = new List<FoamStrip>();
            Purlins = new List<Purlin>();
        }
    }
}
