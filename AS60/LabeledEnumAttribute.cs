/*
 * Attaches a text label to enum members; GetLabel finds the value's member field by name through
 * reflection and returns that field's attribute label.
 */
using System;
using System.Reflection;

namespace Drameza.ELVERIX.AS60
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = false)]
    public class LabeledEnumAttribute : Attribute
    {
        private string label;
        public LabeledEnumAttribute(string label)
        {
            this.label = label;
        }

        public static string GetLabel(Enum value)
        {
            Type type = value.GetType();
            string name = Enum.GetName(type, value);
            FieldInfo fieldInfo = type.GetField(name);
            LabeledEnumAttribute[] attributeArray = (LabeledEnumAttribute[])fieldInfo.GetCustomAttributes(typeof(LabeledEnumAttribute), false);
            // A member without this attribute yields an empty array, so indexing throws
            // IndexOutOfRangeException.
            return attributeArray[0].label;
        }
    }
}
