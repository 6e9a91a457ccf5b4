// Stand-in for the SharpShell library's registration attributes: which shell items an extension is associated with.
using System;

namespace SharpShell.Attributes
{
    public enum AssociationType
    {
        AllFiles,
        Directory
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class COMServerAssociationAttribute : Attribute
    {
        public COMServerAssociationAttribute(AssociationType associationType, params string[] associations)
        {
            AssociationType = associationType;
            Associations = associations;
        }

        public AssociationType AssociationType { get; private set; }

        public string[] Associations { get; private set; }
    }
}
