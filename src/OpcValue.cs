using System;

namespace AlvaVio.OPC
{
    /// <summary>
    /// Значение, передаваемое драйвером хосту от устройства: само значение, его качество и метка времени
    /// </summary>
    public class OpcValue
    {
        /// <summary>
        /// Значение
        /// </summary>
        public readonly object Value;

        /// <summary>
        /// Качество значения (код качества OPC DA, 192 - хорошее)
        /// </summary>
        public readonly int Quality;

        /// <summary>
        /// Метка времени значения
        /// </summary>
        public readonly DateTime Timestamp;

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="value">значение</param>
        /// <param name="quality">качество (код качества OPC DA)</param>
        /// <param name="timestamp">метка времени</param>
        public OpcValue(object value, int quality, DateTime timestamp)
        {
            Value = value;
            Quality = quality;
            Timestamp = timestamp;
        }
    }
}
