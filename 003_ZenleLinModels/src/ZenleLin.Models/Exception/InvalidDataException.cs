/*
 * Exception that carries parent and child types, optional ids, notes and a module name as settable
 * properties. With only a parameterless constructor, its Message is the base default.
 */
using System;

namespace ZenleLin.Models
{
    public class InvalidDataException : Exception
    {
        public InvalidDataException()
        {
        }

        public Type ParentType { get; set; }
        public Type ChildType { get; set; }
        public Guid? ParentUID { get; set; }
        public Guid? ChildUID { get; set; }
        public string Notes { get; set; }
        public string Module { get; set; }
    }
}
