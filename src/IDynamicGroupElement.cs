namespace AlvaVio.MasterOpc.Common
{
    /// <summary>
    /// При подписке на динамическую группу сообщает - каждый каждый ли дочерний элемент драйвера динамической группы имеет обработчик на изменения или добавления элементов
    /// </summary>
    public interface IDynamicGroupElement
    {
        /// <summary>
        /// Описание дочерних элементов группы
        /// </summary>
        string ChildElementsDescription { get; }
        /// <summary>
        /// A change marker for the group's child elements; this contract fixes no unit or starting
        /// value.
        /// </summary>
        long ChangeTick { get; }
    }
}
