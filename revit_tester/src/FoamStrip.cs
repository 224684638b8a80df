/*
 * Holds one foam strip's size, volume and section, block and foam numbers, all set by callers.
 */
namespace revit_tester
{
    public class FoamStrip
    {
        public double Thickness { set; get; }
        public double Length { set; get; }
        public double Width { set; get; }
        public int BlockNumber { set; get; }
        public int Foam { set; get; }
        public int SectionNumber { set; get; }
        public double Volume { set; get; }
        public FoamStrip()
        {
        }

    }
}
