using System.Collections;

namespace AlvaVio.MasterOpc.Common
{
    /// <summary>
    /// Общий интерфейс для опций
    /// </summary>
    public interface IOptions
    {
        /// <summary>
        /// Доступ к свойствам опций
        /// </summary>
        IPropertyCollection Properties { get; }

        /// <summary>
        /// Тип настроек драйвера
        /// </summary>
        string Kind { get; }
    }

    /// <summary>
    /// Содержит список драйверных опций
    /// </summary>
    public interface IPropertyCollection : ICollection
    {
        /// <summary>
        /// Опция с определенным именем
        /// </summary>
        /// <param name="name">Имя опции</param>
        /// <returns>Интерфейс к опции</returns>
        IProperty Find(string name);

        /// <summary>
        /// Опция с определенным индексом
        /// </summary>
        IProperty this[int index] { get; }

        /// <summary>
        /// Опция с определенным именем
        /// </summary>
        IProperty this[string name] { get; }
    }

    /// <summary>
    /// Интерфейс для опций
    /// </summary>
    public interface IProperty
    {
        /// <summary>
        /// Имя опции
        /// </summary>
        string Name { get; }
        /// <summary>
        /// Значение опции
        /// </summary>
        object Value { get; }
    }
}
