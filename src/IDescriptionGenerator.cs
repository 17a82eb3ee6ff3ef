namespace AlvaVio.MasterOpc.Common
{
    /// <summary>
    /// Служит для генерации описания
    /// </summary>
    public interface IDescriptionGenerator
    {
        /// <summary>
        /// Сгенерированное описание для элемента
        /// </summary>
        string Description { get;}
    }

}
