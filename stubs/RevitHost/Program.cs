// Stand-in for the Revit program: it opens a model file, loads the external command that an
// .addin manifest names and runs it the way Revit does, then shows the painted faces.
// Usage: RevitHost <manifest.addin> <model file>
using System;
using System.IO;
using System.Reflection;
using System.Xml.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace RevitHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("Usage: RevitHost <manifest.addin> <model file>");
                return 2;
            }
            Document document = OpenModel(args[1]);

            XElement addIn = XDocument.Load(args[0]).Root.Element("AddIn");
            string assemblyPath = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(args[0])), addIn.Element("Assembly").Value);
            var command = (IExternalCommand)Assembly.LoadFrom(assemblyPath).CreateInstance(addIn.Element("FullClassName").Value);

            int exitCode = 0;
            string message = "";
            try
            {
                // The command's Transaction attribute is not checked and the message it sets is
                // never shown; Revit requires that attribute on an external command and shows the
                // message when the command returns Failed.
                Console.WriteLine(command.Execute(new ExternalCommandData(new UIApplication(document)), ref message, new ElementSet()));
            }
            catch (OperationCanceledException)
            {
                Console.WriteLine("Cancelled");
            }
            catch (Exception e)
            {
                Console.WriteLine("Failed: " + e.Message);
                exitCode = 1;
            }

            foreach (Element element in new FilteredElementCollector(document))
                for (int face = 0; face < element.Faces.Count; face++)
                {
                    ElementId materialId = document.GetPaintedMaterial(element.Id, element.Faces[face]);
                    if (materialId != null)
                        Console.WriteLine("Element {0} face {1}: {2}", element.Id.IntegerValue, face, document.GetElement(materialId).Name);
                }
            return exitCode;
        }

        /// <summary>
        /// One element a line, ids 1, 2, 3... in file order: "Material name" or "Element faces name".
        /// </summary>
        private static Document OpenModel(string path)
        {
            var document = new Document();
            foreach (string line in File.ReadAllLines(path))
            {
                string[] words = line.Split(new[] { ' ' }, 2);
                Element element;
                if (words[0] == "Material")
                    element = document.Add(new Material { Name = words[1] });
                else if (words[0] == "Element")
                {
                    words = words[1].Split(new[] { ' ' }, 2);
                    element = document.Add(new Element { Name = words[1] });
                    for (int face = 0; face < int.Parse(words[0]); face++)
                        element.Faces.Add(new Face());
                }
                else
                    throw new FormatException("Not a model line: " + line);
                Console.WriteLine("{0} {1} {2}{3}", element.Id.IntegerValue, element.GetType().Name, element.Name,
                    element.Faces.Count > 0 ? " (" + element.Faces.Count + " faces)" : "");
            }
            return document;
        }
    }
}
