/*
 * Lets the user pick faces in the model and paints each picked face with the first material the
 * document's collector returns. The picking and painting all happen inside one manual transaction,
 * which is committed after the loop.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.ApplicationServices;

namespace RevitPaintSample
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class CommandClass : IExternalCommand
    {
        //Implement IExternalCommand interface
        public Result Execute(ExternalCommandData commandData,
          ref string message, ElementSet elements)
        {
            UIApplication uiApp = commandData.Application;
            UIDocument uidoc = uiApp.ActiveUIDocument;
            Document currentDoc = uiApp.ActiveUIDocument.Document;
            
            // Document.Paint changes the model, so it needs an open transaction; with
            // TransactionMode.Manual the command must start and commit it itself.
            using (Transaction trans = new Transaction(currentDoc, "paint faces"))
            {
                trans.Start();
                IList<Reference> faces = uidoc.Selection.PickObjects(ObjectType.Face, "Select faces to paint");

                List<Autodesk.Revit.DB.Material> materials 
                    = new FilteredElementCollector(currentDoc)
                      .OfClass(typeof(Autodesk.Revit.DB.Material))
                      .Cast<Autodesk.Revit.DB.Material>().ToList<Autodesk.Revit.DB.Material>();
                // The material is whichever comes first in collector order, not one the user
                // chose; First throws if the document holds no materials.
                Autodesk.Revit.DB.Material material1 = materials.First<Autodesk.Revit.DB.Material>();

                if (faces != null)
                {
                    foreach(Reference r in faces)
                    {
                        Element element = currentDoc.GetElement(r);
                        // Each reference comes from a face pick, so its geometry object is cast to
                        // Face for Paint.
                        GeometryObject geometryObject = element.GetGeometryObjectFromReference(r);
                        currentDoc.Paint(r.ElementId, (Face)geometryObject, material1.Id);
                    }
                }
                trans.Commit();
            }
            return Result.Succeeded;
        }
    }
}
