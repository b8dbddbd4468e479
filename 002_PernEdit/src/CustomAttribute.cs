/*
 * Holds one named, typed custom value as a string, and maps between the AttributeType enum, CLR
 * types and display names. Name, Type and Value are stored properties shown under one
 * property-grid category. IsValid checks that Value parses for the numeric and char types, and it
 * is hidden from both XML serialization and the grid. TypeStrings, TypeFromString and TypeString
 * use the same eight names, so a name from TypeStrings converts to the enum and back unchanged.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Drawing;

namespace PernEdit
{
    [Serializable]
    public class CustomAttribute
    {
        #region Fields
        /// <summary>
        /// Callers get this list through TypeStrings, and each name has to match a case in
        /// TypeFromString and TypeString to round-trip.
        /// </summary>
        private static string[] m_typeStrings = { "String", "Text", "Int", "ShortInt", "Char", "Color", "Float", "Script" };
        #endregion

        #region Properties

        [Category("CustomAttributeProperties")]
        [Description("Name of the custom property.")]
        public string Name
        {
            get
            {
                return m_name;
            }
            set
            {
                m_name = value;
            }
        }

        [Category("CustomAttributeProperties")]
        [Description("Type of the custom property.")]
        public AttributeType Type
        {
            get
            {
                return m_type;
            }
            set
            {
                m_type = value;
            }
        }

        [Category("CustomAttributeProperties")]
        [Description("Value of the custom property.")]
        public string Value
        {
            get
            {
                return m_value;
            }
            set
            {
                m_value = value;
            }
        }

        [Browsable(false)]
        [XmlIgnore]
        public bool IsValid
        {
            get
            {
                switch (m_type)
                {
                    // String, Text, Color and Script accept any text, because Value is not parsed
                    // for them.
                    case AttributeType.String:
                        return true;

                    case AttributeType.Text:
                        return true;

                    case AttributeType.Int:
                        int temp_int;
                        // An empty Value, which is the default, fails here and for the other
                        // parsed types; parsing follows the current culture's number format.
                        return int.TryParse(m_value, out temp_int);

                    case AttributeType.ShortInt:
                        short temp_short;
                        // Range matters as well as format; e.g. "40000" passes as Int but fails as
                        // ShortInt because it exceeds 32767.
                        return short.TryParse(m_value, out temp_short);

                    case AttributeType.Char:
                        char temp_char;
                        // char.TryParse succeeds only for a string of exactly one character, so
                        // "ab" and "" both fail.
                        return char.TryParse(m_value, out temp_char);

                    case AttributeType.Color:
                        return true;

                    case AttributeType.Float:
                        float temp_float;
                        return float.TryParse(m_value, out temp_float);

                    case AttributeType.Script:
                        return true;

                    default:
                        // An enum value outside the named cases is reported as invalid.
                        return false;
                }
            }
        }

        /// <summary>
        /// Text and Script share string with String, and any enum value outside the named cases
        /// also falls back to string.
        /// </summary>
        public static System.Type GetType(AttributeType type)
        {
            switch (type)
            {
                case AttributeType.String:
                    return typeof(string);

                case AttributeType.Text:
                    return typeof(string);

                case AttributeType.Int:
                    return typeof(int);

                case AttributeType.ShortInt:
                    return typeof(short);

                case AttributeType.Char:
                    return typeof(char);

                case AttributeType.Color:
                    return typeof(Color);

                case AttributeType.Float:
                    return typeof(float);

                case AttributeType.Script:
                    return typeof(string);

                default:
                    return typeof(string);
            }
        }

        [Browsable(false)]
        public static string[] TypeStrings
        {
            get
            {
                return m_typeStrings;
            }
        }

        /// <summary>
        /// Matching is exact and case-sensitive, so any other input, including null or "int",
        /// becomes String instead of failing.
        /// </summary>
        public static AttributeType TypeFromString(string type)
        {
            switch (type)
            {
                case "String":
                    return AttributeType.String;

                case "Text":
                    return AttributeType.Text;

                case "Int":
                    return AttributeType.Int;

                case "ShortInt":
                    return AttributeType.ShortInt;

                case "Char":
                    return AttributeType.Char;

                case "Color":
                    return AttributeType.Color;

                case "Float":
                    return AttributeType.Float;

                case "Script":
                    return AttributeType.Script;

                default:
                    return AttributeType.String;
            }
        }

        [Category("CustomAttributeProperties")]
        [Description("Type of the custom property.")]
        public string TypeString
        {
            // This is the read-only counterpart of TypeFromString; an enum value outside the eight
            // yields an empty string, which TypeFromString would map to String.
            get
            {
                switch (m_type)
                {
                    case AttributeType.String:
                        return "String";

                    case AttributeType.Text:
                        return "Text";

                    case AttributeType.Int:
                        return "Int";

                    case AttributeType.ShortInt:
                        return "ShortInt";

                    case AttributeType.Char:
                        return "Char";

                    case AttributeType.Color:
                        return "Color";

                    case AttributeType.Float:
                        return "Float";

                    case AttributeType.Script:
                        return "Script";

                    default:
                        return "";
                }
            }
        }

        #endregion
        #region Private Fields

        string m_name = "";
        /// <summary>
        /// A new attribute is Int with an empty Value, so IsValid stays false until a whole number
        /// is set.
        /// </summary>
        AttributeType m_type = AttributeType.Int;
        string m_value = "";

        #endregion
    }
}
