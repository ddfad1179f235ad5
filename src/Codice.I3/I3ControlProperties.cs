/*
 * Serializable record of a control's name, caption, position and size. Each field is written as an
 * XML attribute, and XmlSerializer omits fields equal to their DefaultValue.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace Codice.I3
{
    #region I3ControlProperties
    public class I3ControlProperties
    {
        [DefaultValue("")]
        [XmlAttribute]
        public string Name = "";

        [DefaultValue("")]
        [XmlAttribute]
        public string Caption = "";

        [DefaultValue(0)]
        [XmlAttribute]
        public int X = 0;

        [DefaultValue(0)]
        [XmlAttribute]
        public int Y = 0;

        [DefaultValue(100)]
        [XmlAttribute]
        public int Width = 100;

        [DefaultValue(100)]
        [XmlAttribute]
        public int Height = 100;
    }
    #endregion
}
