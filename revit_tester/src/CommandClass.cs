/*
 * Runs as a Revit external command that lets the user pick faces and paints each one with a
 * material from the document, all inside one transaction. Execute stores the application, UI
 * document and document in fields, and getViewLevel, createOpenings and mytimer_Tick read those
 * fields, so they depend on Execute having run first. The other helpers query the document: levels
 * sorted by elevation, elements filtered by category and class, or the first element with a given
 * name. Further methods open a shaft-like opening between the lowest and highest levels, print
 * stair-related types to debug output, or duplicate a stairs type and ask Revit to place it.
 */
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using System.IO;

namespace revit_tester
{
    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    public partial class CommandClass : IExternalCommand
    {
        /// <summary>
        /// Filled in by Execute on each run and read by the helper methods in place of passing the
        /// document around.
        /// </summary>
        UIApplication uiapplication = null;
        UIDocument uiDocument = null;
        Document document = null;
        System.Windows.Forms.Timer mytimer = new Timer();
        private System.Drawing.Point cursorpos;
        
        public Result Execute(ExternalCommandData commandData,
                                ref string message,
                                ElementSet elements)
        {

            uiapplication = commandData.Application;

            uiDocument = uiapplication.ActiveUIDocument;
            document = uiapplication.ActiveUIDocument.Document;

            // The command uses manual transaction mode, so Paint only works inside a transaction
            // this code opens itself.
            using (Transaction tr = new Transaction(document, "inserting family"))
            {
                tr.Start();
                // If the user cancels the pick, Revit throws, and disposing the uncommitted
                // transaction rolls it back.
                IList<Reference> refs = uiDocument.Selection.PickObjects(Autodesk.Revit.UI.Selection.ObjectType.Face, "Select faces to paint");
                // Collects every material in collector order; Last() throws if the document has no
                // materials at all.
                List<Material> paintmaterials = (from m in new FilteredElementCollector(document).OfClass(typeof(Material)) select m as Material).ToList<Material>();
                Material mat = paintmaterials.Last<Material>();
                if (refs != null)
                {
                    foreach (var r in refs)
                    {
                        Autodesk.Revit.DB.Element e = document.GetElement(r);
                        // The cast to Face holds because the pick was limited to faces.
                        GeometryObject geoObject = e.GetGeometryObjectFromReference(r);
                        // Paints only that face of element r.ElementId with the chosen material,
                        // leaving the element's other faces as they are.
                        document.Paint(r.ElementId, (Face)geoObject, mat.Id);
                    }
                }
                    
                
                
                // Committing once makes all the painted faces a single undo step.
                tr.Commit();
            }
            return Autodesk.Revit.UI.Result.Succeeded;
        }

        
        public static string AssemblyDirectory
        {
            get
            {
                string codeBase = Assembly.GetExecutingAssembly().CodeBase;
                return System.IO.Path.GetDirectoryName(new Uri(codeBase).LocalPath);
            }
        }

        /// <summary>
        /// Draws a line on screen from cursorpos to the current cursor position.
        /// </summary>
        private void mytimer_Tick(Object sender, EventArgs e)
        {
            System.Drawing.Point cursorposclick = System.Windows.Forms.Cursor.Position;
            // Draws only while the cursor is inside the drawing area, inset by 2 pixels at the
            // left and top and 20 pixels at the right and bottom; with Left 0 and Right 1000, X
            // must lie between 3 and 979.
            if (cursorposclick.X > uiapplication.DrawingAreaExtents.Left + 2 && cursorposclick.X < uiapplication.DrawingAreaExtents.Right - 20 && cursorposclick.Y < uiapplication.DrawingAreaExtents.Bottom - 20 && cursorposclick.Y > uiapplication.DrawingAreaExtents.Top + 2)
            {
                // A Graphics made from a zero handle draws straight onto the screen, so the line
                // belongs to no window and is not kept when windows repaint.
                using (var g = Graphics.FromHwnd(IntPtr.Zero))
                {
                    // Opaque black pen, 3 pixels wide.
                    using (Pen p = new Pen(System.Drawing.Color.FromArgb(255, 0, 0, 0), 3))
                        g.DrawLine(p, cursorpos, cursorposclick);
                }
            }
        }

        /// <summary>
        /// Returns the level named by the active view's "Associated Level" parameter; views without
        /// that parameter let the user choose from a dialog instead; returns null on cancel or when
        /// no name matches.
        /// </summary>
        private Level getViewLevel(Document doc)
        {

            Autodesk.Revit.DB.View currentView = doc.ActiveView;

            Parameter param = currentView.LookupParameter("Associated Level");

            if (param == null)
            {
                // Reads the document field set by Execute, not doc; the levels go to the dialog
                // unsorted.
                List<Level> listLevel = (from m in new FilteredElementCollector(document).OfClass(typeof(Level)) select m as Level).ToList<Level>();
                Form_SelectLevel f = new Form_SelectLevel();
                f.levels = listLevel;

                // Only the dialog's OK button, with an item selected, yields OK.
                if (f.ShowDialog() == DialogResult.OK)
                    return f.SelectedLevel;
                else
                    return null;
            }
            else
            {
                FilteredElementCollector collector = new FilteredElementCollector(doc);
                ICollection<Element> levels = collector.OfClass(typeof(Level)).ToElements();
                foreach (Element level in
                  levels)
                {
                    Level level2 = level as Level;
                    // The first level whose name equals the parameter text exactly is returned.
                    if (level2.Name == param.AsString())
                        return level2;
                }
            }
            return null;


        }

        /// <summary>
        /// Pads input on the right with spaces up to length; for example "ab" with length 5 gives
        /// "ab   ". Inputs already at or over length come back unchanged, not truncated.
        /// </summary>
        private string getConstantStringLength(String input, int length)
        {
            int space = length - input.Length;
            if (space > 0)
            {
                return (input + "                      ").Substring(0, length);

            }
            else
                return input;
        }

        /// <summary>
        /// levels must be sorted by elevation, so First is the lowest and Last the highest; with a
        /// single level both are the same.
        /// </summary>
        private void createOpenings(IOrderedEnumerable<Level> levels)
        {
            Level currentLevel = levels.First();
            Level upperLevel = levels.Last();
            using (Transaction tran = new Transaction(document, "inserting opening"))
            {
                tran.Start();
                // Feet per millimetre, about 1/304.8, because Revit's internal length unit is the
                // foot; 1000 mm becomes 3.2808 ft.
                double ftPermm = 0.0032808;
                double xBack = -6000 * ftPermm;
                double yRight = 6000 * ftPermm;
                double width = 1000 * ftPermm;
                // Corners of a 1000 mm square whose first corner lies at x = -6000 mm, y = 6000
                // mm.
                XYZ p1 = new XYZ(xBack + 0, yRight + 0, 0);
                XYZ p2 = new XYZ(xBack + 0, yRight + width, 0);
                XYZ p3 = new XYZ(xBack + width, yRight + width, 0);
                XYZ p4 = new XYZ(xBack + width, yRight + 0, 0);
                // The four lines run p1 to p2 to p3 to p4 and back to p1, so the profile is one
                // closed loop.
                Curve curve1 = Line.CreateBound(p1, p2);
                Curve curve2 = Line.CreateBound(p2, p3);
                Curve curve3 = Line.CreateBound(p3, p4);
                Curve curve4 = Line.CreateBound(p4, p1);
                CurveArray openingCurves = new CurveArray();
                openingCurves.Append(curve1);
                openingCurves.Append(curve2);
                openingCurves.Append(curve3);
                openingCurves.Append(curve4);
                // Creates the opening through the span between the two levels using the square
                // profile.
                document.Create.NewOpening(currentLevel, upperLevel, openingCurves);
                tran.Commit();
            }
        }
        /// <summary>
        /// gets all the levels of a document
        /// </summary>
        private IOrderedEnumerable<Level> getLevels(Document doc)
        {
            // Returns the same elevation-sorted sequence as FindAndSortLevels.
            return FindAndSortLevels(doc);
        }

        /// <summary>
        /// The query is deferred: the collector runs again each time the result is enumerated, and
        /// levels come out from lowest to highest elevation.
        /// </summary>
        public static IOrderedEnumerable<Level> FindAndSortLevels(Document doc)
        {
            return
              from Level e in
                new FilteredElementCollector( doc )
                  .WherePasses( new ElementClassFilter(
                    typeof( Level ) ) )
              orderby e.Elevation
              select e;
        }

        /// <summary>
        /// OfCategory and OfClass both narrow the same collector, so the result must match both the
        /// category and the class.
        /// </summary>
        public static FilteredElementCollector GetElementsOfType(
        Document doc,
        Type type,
        BuiltInCategory bic)
        {
            // Use the overloaded constructor and then use the 
            // methods on the class to refine the search.

            FilteredElementCollector collector
              = new FilteredElementCollector(doc);

            collector.OfCategory(bic);
            collector.OfClass(type);

            return collector;
        }

        /// <summary>
        /// Returns "" only for exactly 1, so 0 or 2 give "s", as in "0 symbols" but "1 symbol".
        /// </summary>
        public static string PluralSuffix(int n)
        {
            return 1 == n ? "" : "s";
        }

        /// <summary>
        /// Prints four groups of stair-related types to debug output, each with a count line and
        /// then one family and type name line per item.
        /// </summary>
        private void testing(ExternalCommandData commandData)
        {
            UIApplication uiapp = commandData.Application;
            Document doc = uiapp.ActiveUIDocument.Document;
            UIDocument uidoc = uiapp.ActiveUIDocument;

            // 1. Get all family symbols of specific category

            BuiltInCategory bic = BuiltInCategory.OST_StairsRailingBaluster;
            // Filtering on FamilySymbol makes the cast in the loop below safe for every item.
            IList<Element> a
              = GetElementsOfType(doc, typeof(FamilySymbol),
                bic).ToElements();

            int n = a.Count;

            System.Diagnostics.Debug.Print(
              "\n{0} OST_StairsRailingBaluster family symbol{1}:",
              n, PluralSuffix(n));

            foreach (FamilySymbol fs in a)
            {
                System.Diagnostics.Debug.Print(
                  "Family name={0}, symbol name={1}",
                  fs.Family.Name, fs.Name);
            }


            // 2. Get all stairs railing types

            bic = BuiltInCategory.OST_StairsRailing;
            a = GetElementsOfType(doc, typeof(ElementType),
              bic).ToElements();
            n = a.Count;

            System.Diagnostics.Debug.Print(
              "\n{0} OST_StairsRailing symbol{1}:",
              n, PluralSuffix(n));

            foreach (ElementType et in a)
            {
                FamilySymbol fs = et as FamilySymbol;

                System.Diagnostics.Debug.Print(
                  "Family name={0}, symbol name={1}",
                  null == fs ? "<none>" : fs.Family.Name, et.Name);
            }

            // 3. Get all stairs types

            bic = BuiltInCategory.OST_Stairs;
            a = GetElementsOfType(doc, typeof(ElementType),
              bic).ToElements();
            n = a.Count;

            System.Diagnostics.Debug.Print(
              "\n{0} OST_Stairs symbol{1}:",
              n, PluralSuffix(n));

            foreach (ElementType et in a)
            {
                FamilySymbol fs = et as FamilySymbol;

                System.Diagnostics.Debug.Print(
                  "Family name={0}, symbol name={1}",
                  null == fs ? "<none>" : fs.Family.Name, et.Name);
            }

            // 4. Get all stairs support types

            bic = BuiltInCategory.OST_StairsSupports;
            a = GetElementsOfType(doc, typeof(ElementType),
              bic).ToElements();
            n = a.Count;

            System.Diagnostics.Debug.Print(
              "\n{0} OST_Stairs symbol{1}:",
              n, PluralSuffix(n));

            foreach (ElementType et in a)
            {
                FamilySymbol fs = et as FamilySymbol;

                System.Diagnostics.Debug.Print(
                  "Family name={0}, symbol name={1}",
                  null == fs ? "<none>" : fs.Family.Name, et.Name);
            }

        }

        /// <summary>
        /// Duplicates the first stairs type, turns on middle supports, sets the support type's
        /// Width to 600 mm and the minimum run width, then asks Revit to place the new type.
        /// </summary>
        private void oldCode( ExternalCommandData commandData)
        {
            UIApplication uiapp = commandData.Application;
            Document doc = uiapp.ActiveUIDocument.Document;
            UIDocument uidoc = uiapp.ActiveUIDocument;
            using (Transaction tran = new Transaction(doc, "inserting family"))
            {
                tran.Start();
                List<Autodesk.Revit.DB.Architecture.StairsType> mytypes = (from m in new FilteredElementCollector(doc).OfClass(typeof(StairsType)) select m as StairsType).ToList<StairsType>();
                StairsType newType = null;
                if (mytypes.Count > 0)
                {
                    Autodesk.Revit.DB.Architecture.StairsType stype = mytypes.First<StairsType>();

                    newType = stype.Duplicate("New stairs type") as StairsType;
                    
                    newType.HasMiddleSupports = true;

                    // The middle support type is read only after supports are turned on on the
                    // duplicated type.
                    Element elem = doc.GetElement(newType.MiddleSupportType);

                    foreach (Parameter param in elem.Parameters)
                    {
                        if (param.Definition.Name == "Width")
                            param.SetValueString("600 mm");
                    }
                    // Value in feet: 9.8425197 ft × 304.8 = 3000 mm.
                    newType.MinRunWidth = 9.8425197;
                    
                    
                    
                }
                
                tran.Commit();
                
                // The placement request is made only after the commit, once the new type exists in
                // the document.
                if (newType != null)
                    commandData.Application.ActiveUIDocument.PostRequestForElementTypePlacement(newType);
            }

        }

        /// <summary>
        /// Returns the first element of targetType whose name matches exactly and case-sensitively,
        /// or null when none does.
        /// </summary>
        public static Element FindElementByName(Document doc, Type targetType, string targetName)
        {
            return new FilteredElementCollector(doc).OfClass(targetType).FirstOrDefault<Element>(e => e.Name.Equals(targetName));
        }

        

    }
}
