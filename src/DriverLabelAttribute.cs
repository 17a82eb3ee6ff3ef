using System;

namespace AlvaVio.MasterOpc.Common
{
    /// <summary>
    /// Атрибут, задающий метку, публикуемую с классом драйвера
    /// </summary>
    public class DriverLabelAttribute:Attribute
    {
        /// <summary>
        /// Поле, содержащее метку
        /// </summary>
        public readonly string Label;

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="label">метка</param>
        public DriverLabelAttribute(string label)
        {
            Label = label;
        }
    }
}
