using System;

namespace AlvaVio.MasterOpc.Common
{
    /// <summary>
    /// Исключение, возникающее при ошибках ввода пользователя
    /// </summary>
    public class UserException : Exception
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="message">Сообщение об ошибке</param>
        public UserException(string message)
            : base(message)
        { }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="message">Сообщение об ошибке</param>
        /// <param name="innerException">внутреннее исключение</param>
        public UserException(string message, Exception innerException)
            : base(message, innerException)
        { }
    }
}
