// Stand-in for Revit's API: the model database. A Document holds elements and the paint on
// their faces; paint changes only inside a started Transaction, and one disposed without
// Commit rolls them back.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class ElementId
    {
        public ElementId(int integerValue) { IntegerValue = integerValue; }
        public int IntegerValue { get; }
    }

    public class ElementSet { }

    public class GeometryObject { }

    public class Face : GeometryObject { }

    /// <summary>Names one face of one element, by the face's number.</summary>
    public class Reference
    {
        public Reference(ElementId elementId, int faceIndex)
        {
            ElementId = elementId;
            FaceIndex = faceIndex;
        }

        public ElementId ElementId { get; }
        public int FaceIndex { get; }
    }

    public class Element
    {
        public ElementId Id { get; internal set; }
        public Document Document { get; internal set; }
        public string Name { get; set; }
        public BuiltInCategory? Category { get; set; }
        public IList<Face> Faces { get; } = new List<Face>();
        public IList<Parameter> Parameters { get; } = new List<Parameter>();

        public GeometryObject GetGeometryObjectFromReference(Reference reference)
        {
            return Faces[reference.FaceIndex];
        }

        public Parameter LookupParameter(string name)
        {
            return Parameters.FirstOrDefault(p => p.Definition.Name == name);
        }
    }

    public class Material : Element { }

    public class Level : Element
    {
        public double Elevation { get; set; }
    }

    public class View : Element { }

    public class FamilyInstance : Element { }

    public class Family : Element { }

    public class ElementType : Element
    {
        /// <summary>
        /// Copies and adds the type with no transaction check here; Revit throws when a document is
        /// changed outside a started transaction.
        /// </summary>
        public ElementType Duplicate(string name)
        {
            var copy = (ElementType)MemberwiseClone();
            copy.Name = name;
            return (ElementType)Document.Add(copy);
        }
    }

    public class FamilySymbol : ElementType
    {
        public Family Family { get; set; }
    }

    public class Definition
    {
        public Definition(string name) { Name = name; }
        public string Name { get; }
    }

    public class Parameter
    {
        private string value;

        public Parameter(string name, string value)
        {
            Definition = new Definition(name);
            this.value = value;
        }

        public Definition Definition { get; }

        public string AsString() { return value; }

        /// <summary>
        /// Always stores the text and returns true, even outside a transaction; Revit refuses
        /// changes to the document outside a started transaction.
        /// </summary>
        public bool SetValueString(string valueString)
        {
            value = valueString;
            return true;
        }
    }

    public enum BuiltInCategory { OST_StairsRailingBaluster, OST_StairsRailing, OST_Stairs, OST_StairsSupports }

    public class XYZ
    {
        public XYZ(double x, double y, double z) { }
    }

    public class Curve { }

    public class Line : Curve
    {
        public static Line CreateBound(XYZ endpoint1, XYZ endpoint2) { return new Line(); }
    }

    public class CurveArray
    {
        private readonly List<Curve> curves = new List<Curve>();

        public void Append(Curve curve) { curves.Add(curve); }
    }

    public class Document
    {
        private readonly List<Element> elements = new List<Element>();
        private Dictionary<(int, Face), ElementId> paint = new Dictionary<(int, Face), ElementId>();
        private Dictionary<(int, Face), ElementId> paintAtStart;

        public Document() { Create = new Creation.Document(this); }

        public Creation.Document Create { get; }

        /// <summary>
        /// The first View added stands for the active one, or null if there is none; in Revit it is
        /// the view the user has open.
        /// </summary>
        public View ActiveView { get { return elements.OfType<View>().FirstOrDefault(); } }

        internal IEnumerable<Element> Elements { get { return elements; } }

        /// <summary>The stand-in's one way of adding an element: it gets the next id, from 1.</summary>
        public Element Add(Element element)
        {
            element.Id = new ElementId(elements.Count + 1);
            element.Document = this;
            elements.Add(element);
            return element;
        }

        public Element GetElement(ElementId id)
        {
            return elements.FirstOrDefault(e => e.Id.IntegerValue == id.IntegerValue);
        }

        public Element GetElement(Reference reference)
        {
            return GetElement(reference.ElementId);
        }

        public void Paint(ElementId elementId, Face face, ElementId materialId)
        {
            if (paintAtStart == null)
                throw new InvalidOperationException("The document can be changed only inside a started transaction.");
            paint[(elementId.IntegerValue, face)] = materialId;
        }

        /// <summary>The material painted on the face, or null where it has none.</summary>
        public ElementId GetPaintedMaterial(ElementId elementId, Face face)
        {
            ElementId materialId;
            return paint.TryGetValue((elementId.IntegerValue, face), out materialId) ? materialId : null;
        }

        internal void StartTransaction()
        {
            paintAtStart = new Dictionary<(int, Face), ElementId>(paint);
        }

        internal void EndTransaction(bool commit)
        {
            if (!commit)
                paint = paintAtStart;
            paintAtStart = null;
        }
    }

    public class Transaction : IDisposable
    {
        private readonly Document document;
        private bool started;

        public Transaction(Document document, string name) { this.document = document; }

        public void Start()
        {
            document.StartTransaction();
            started = true;
        }

        public void Commit()
        {
            document.EndTransaction(true);
            started = false;
        }

        public void Dispose()
        {
            if (started)
                document.EndTransaction(false);
            started = false;
        }
    }

    public class ElementClassFilter
    {
        private readonly Type type;

        public ElementClassFilter(Type type) { this.type = type; }

        internal bool Passes(Element element) { return type.IsInstanceOfType(element); }
    }

    /// <summary>Filters the document's elements; each filter narrows this collector in place.</summary>
    public class FilteredElementCollector : IEnumerable<Element>
    {
        private IEnumerable<Element> elements;

        /// <summary>
        /// Enumerating a collector with no filter gives every element here; Revit's collector
        /// throws until at least one filter is applied.
        /// </summary>
        public FilteredElementCollector(Document document) { elements = document.Elements; }

        public FilteredElementCollector OfClass(Type type)
        {
            return WherePasses(new ElementClassFilter(type));
        }

        public FilteredElementCollector OfCategory(BuiltInCategory category)
        {
            elements = elements.Where(e => e.Category == category);
            return this;
        }

        public FilteredElementCollector WherePasses(ElementClassFilter filter)
        {
            elements = elements.Where(filter.Passes);
            return this;
        }

        public IList<Element> ToElements() { return elements.ToList(); }

        public IEnumerator<Element> GetEnumerator() { return elements.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}

namespace Autodesk.Revit.DB.Architecture
{
    public class StairsType : ElementType
    {
        public bool HasMiddleSupports { get; set; }
        public ElementId MiddleSupportType { get; set; }
        public double MinRunWidth { get; set; }
    }
}

namespace Autodesk.Revit.Creation
{
    public class Document
    {
        private readonly DB.Document document;

        public Document(DB.Document document) { this.document = document; }

        /// <summary>
        /// The levels and the profile are ignored and no transaction is needed, so this only adds
        /// an element named Opening, while Revit builds a shaft opening from the profile between
        /// the two levels inside a transaction.
        /// </summary>
        public DB.Element NewOpening(DB.Level bottomLevel, DB.Level topLevel, DB.CurveArray profile)
        {
            return document.Add(new DB.Element { Name = "Opening" });
        }
    }
}
