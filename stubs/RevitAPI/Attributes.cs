// Stand-in for Revit's API: the command attributes and the application, as the add-ins call them.
using System;

namespace Autodesk.Revit.Attributes
{
    public enum TransactionMode { Manual }

    public enum RegenerationOption { Manual }

    [AttributeUsage(AttributeTargets.Class)]
    public class TransactionAttribute : Attribute
    {
        public TransactionAttribute(TransactionMode mode) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class RegenerationAttribute : Attribute
    {
        public RegenerationAttribute(RegenerationOption option) { }
    }
}

// Both commands import this namespace, and a referenced namespace exists only with a type in it.
namespace Autodesk.Revit.ApplicationServices
{
    public class Application { }
}
