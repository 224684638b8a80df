// Stand-in for Revit's API: the user interface side, with face picking read from standard input.
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    public enum Result { Failed = -1, Succeeded = 0, Cancelled = 1 }

    public interface IExternalCommand
    {
        Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements);
    }

    public class ExternalCommandData
    {
        public ExternalCommandData(UIApplication application) { Application = application; }
        public UIApplication Application { get; }
    }

    public class UIApplication
    {
        public UIApplication(Document document) { ActiveUIDocument = new UIDocument(document); }
        public UIDocument ActiveUIDocument { get; }
        public System.Drawing.Rectangle DrawingAreaExtents { get; }
    }

    public class UIDocument
    {
        public UIDocument(Document document)
        {
            Document = document;
            Selection = new Selection.Selection(document);
        }

        public Document Document { get; }
        public Selection.Selection Selection { get; }

        // The stand-in host has no placement tool, so the request is dropped.
        public void PostRequestForElementTypePlacement(ElementType elementType) { }
    }
}

namespace Autodesk.Revit.UI.Selection
{
    public enum ObjectType { Face }

    public class Selection
    {
        private readonly Document document;

        public Selection(Document document) { this.document = document; }

        /// <summary>
        /// Shows the prompt and reads one line of picks, "element:face" separated by spaces.
        /// A blank line or the end of input is Esc: the pick is cancelled.
        /// </summary>
        public IList<Reference> PickObjects(ObjectType objectType, string prompt)
        {
            Console.WriteLine(prompt + " (element:face ...):");
            string line = Console.ReadLine();
            if (string.IsNullOrWhiteSpace(line))
                throw new OperationCanceledException("The user cancelled the pick.");
            var picks = new List<Reference>();
            foreach (string pick in line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = pick.Split(':');
                var id = new ElementId(int.Parse(parts[0]));
                int face = int.Parse(parts[1]);
                Element element = document.GetElement(id);
                if (element == null || face < 0 || face >= element.Faces.Count)
                    throw new ArgumentException("No face " + pick + " in the model.");
                picks.Add(new Reference(id, face));
            }
            return picks;
        }
    }
}
