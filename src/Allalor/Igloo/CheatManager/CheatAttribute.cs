using System;

namespace Allalor.Igloo.CheatManager
{
    /// <summary>
    /// Marks a static method as a cheat listed by CheatManager under a category and a name, with
    /// the default values of its parameters. A cheat declared with the category and name only
    /// keeps the list open; the cheats hide it themselves where they mean to.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class CheatAttribute : Attribute
    {
        public string Category { get; private set; }
        public string Name { get; private set; }
        public bool CloseAfterUse { get; private set; }
        public object[] DefaultValues { get; private set; }
        public int Order { get; private set; }

        public CheatAttribute(string aCategory, string aName)
            : this(aCategory, aName, false, null, 0)
        {
        }

        public CheatAttribute(string aCategory, string aName, bool aCloseAfterUse, object[] aDefaultValues, int aOrder)
        {
            Category = aCategory;
            Name = aName;
            CloseAfterUse = aCloseAfterUse;
            DefaultValues = aDefaultValues;
            Order = aOrder;
        }
    }
}
