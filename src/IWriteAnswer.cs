namespace AlvaVio.MasterOpc.Common
{
    /// <summary>
    /// Интерфейс, через который драйвер передает результаты операции записи в группе опроса
    /// </summary>
    public interface IWriteAnswer
    {
        /// <summary>
        /// Вызывается при завершении операции Write
        /// </summary>
        /// <param name="error">Код ошибки</param>
        void OnWrite(int error);
    }
}
