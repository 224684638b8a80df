/*
 * Holds a purlin's length and structural material name.
 */
namespace revit_tester
{
    public class Purlin
    {
        public double Length { get; set; }
        public  string StructuralMaterial { get; set; }
        public Purlin()
        {
        }
    }
}
