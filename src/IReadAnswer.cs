using AlvaVio.OPC;

namespace AlvaVio.MasterOpc.Common
{
    /// <summary>
    /// Интерфейс, через который драйвер передает результаты операции чтения в группе опроса
    /// </summary>
    public interface IReadAnswer
    {
        /// <summary>
        /// Вызывается при завершении операции Read
        /// </summary>
        /// <param name="error">Код ошибки</param>
        void OnRead(int error);

        /// <summary>
        /// Вызывается, если операция Read был успешно завершена
        /// </summary>
        /// <param name="value">Значения из устройства</param>
        void OnRead(OpcValue value);
    }
}
