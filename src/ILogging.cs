using System;

namespace AlvaVio.MasterOpc.Common
{
    /// <summary>
    /// Содержит список категорий для журналирования
    /// </summary>
    public class LoggingCategory
    {
        /// <summary>
        /// Не журналировать ничего
        /// </summary>
        public const string None = "None";

        /// <summary>
        /// Журналировать только ошибки
        /// </summary>
        public const string Error = "Error";

        /// <summary>
        /// Журналировать все
        /// </summary>
        public const string All = "All";
    }

    /// <summary>
    /// Предоставляет интерфейс журналирования для драйвера
    /// </summary>
    public interface ILogging
    {
        /// <summary>
        /// Метод добавляет в журнал сообщение
        /// </summary>
        void AddMessage(string message);

        /// <summary>
        /// Метод добавляет кадр, переданный или полученный устройством в журнал
        /// </summary>
        [Obsolete("Строго рекомендуется использовать метод AddFrame(frame, kind, description) вместо данного", false)]
        void AddFrame(byte[] frame, FrameKind kind);

        /// <summary>
        /// Метод добавляет кадр с описанием, переданный или полученный устройством в журнал
        /// </summary>
        /// <param name="description">Описание кадра</param>
        void AddFrame(byte[] frame, FrameKind kind, string description);

        /// <summary>
        /// Включать ли в журнал записи, с заданной категорией
        /// </summary>
        bool IsEnableLogging(object loggingCategory);
    }
}
