using System;
using System.Collections;
using AlvaVio.OPC;

namespace AlvaVio.MasterOpc.Common
{
    /// <summary>
    /// Интерфейс элемента, имеющего дочерние элементы
    /// </summary>
    public interface IDriverElement
    {
        /// <summary>
        /// Добавить дочерний элемент
        /// </summary>
        /// <param name="options">Конфигурационные опции элемента, созданного драйвером</param>
        /// <param name="callback">Интерфейс, который будет вызываться при изменении состояния элемента</param>
        /// <returns>Созданный элемент (только необходимый для чтения/записи информации)</returns>
        IDriverElement AddChild(IElementOptions options, IItemCallback callback);

        /// <summary>
        /// Удалить дочерний элемент
        /// </summary>
        /// <param name="element"></param>
        void RemoveChild(IDriverElement element);
    }

    /// <summary>
    /// Сервисы, связанные с элементом драйвера
    /// </summary>
    public interface IDriverElementServices
    {
        /// <summary>
        /// Интерфейс, через который сообщается об изменении состояния элемента
        /// </summary>
        IItemCallback Callback { get; }

        /// <summary>
        /// Конфигурационные опции элемента
        /// </summary>
        IElementOptions Options { get; }
    }

    /// <summary>
    /// Tells a driver where its element sits in the server configuration. It is reached through
    /// IElementOptions.Context, so each element's options carry their own path and identifier.
    /// </summary>
    public interface IElementContext
    {
        /// <summary>
        /// Путь до OPC элемента в конфигурации
        /// </summary>
        string ConfigurationName { get; }
        /// <summary>
        /// Идентификатор OPC элемента
        /// </summary>
        string ConfigurationId { get; }
    }

    /// <summary>
    /// Коллекция элементов драйвера
    /// </summary>
    public interface IDriverElementCollection : ICollection
    {
        /// <summary>
        /// Элемент с определенным индексом
        /// </summary>
        IDriverElement this[int index] { get; }
    }

    /// <summary>
    /// Конфигурационный объект элемента
    /// </summary>
    public interface IElementOptions:IOptions
    {
        /// <summary>
        /// Недоступные коллекции других элементов
        /// </summary>
        IDriverElementCollection References { get; }
        /// <summary>
        /// Configuration path and identifier of the OPC element these options belong to. Use it to
        /// tell apart elements whose Properties are otherwise identical.
        /// </summary>
        IElementContext Context { get; }
    }

    /// <summary>
    /// Интерфейс, через который драйвер сообщает об изменении параметров элемента
    /// </summary>
    public interface IItemCallback
    {
        /// <summary>
        /// Передача массива значений от драйвера
        /// </summary>
        [Obsolete("Устаревший метод, больше неподдерживается. Для передачи архивных значений должен реализовываться интерфейс IHistoricRuntimeElement ")]
        void OnData(OpcValue[] values);

        /// <summary>
        /// Передача значений от драйвера драйвера
        /// </summary>
        /// <param name="value">Новое значение</param>
        void OnData(OpcValue value);

        /// <summary>
        /// Действительный период подписки для элемента
        /// </summary>
        TimeSpan SubscribePeriod { get; }
    }

    /// <summary>
    /// Интерфейс элемента, через который обеспечивается взаимодействие с устройством
    /// </summary>
    public interface IRuntimeElement
    {
        /// <summary>
        /// Чтение данных из элемента
        /// </summary>
        /// <param name="reading">интерфейс, куда будут переданы прочитанные данные</param>
        void Read(IReadAnswer reading);

        /// <summary>
        /// Запись данных в элемент
        /// </summary>
        /// <param name="value">значение</param>
        /// <param name="writing">интерфейс, куда будет передан результат операции</param>
        void Write(object value, IWriteAnswer writing);

        /// <summary>
        /// Момент добавления/удаления дочерних элементов, и необходимости переинициализации опроса
        /// </summary>
        void OnChange();
    }

    /// <summary>
    /// Драйвер, корневой элемент дерева элементов, заполняемого хостом
    /// </summary>
    public interface IDriver : IDriverElement
    {
    }

    /// <summary>
    /// Интерфейс создания драйвера и его объектов-описателей
    /// </summary>
    public interface IDriverFactory
    {
        /// <summary>
        /// Сервисы, предоставляемые драйвером
        /// </summary>
        IServices Services { get; set; }

        /// <summary>
        /// Создание генератора описания
        /// </summary>
        IDescriptionGenerator CreateGenerator();

        /// <summary>
        /// Создать драйвер
        /// </summary>
        IDriver CreateDriver();
    }

    /// <summary>
    /// Host services the factory receives through the settable IDriverFactory.Services property.
    /// Logger is the single channel for driver messages and exchanged frames. IsEnableLogging takes
    /// an object, and the LoggingCategory constants are strings passed in that way.
    /// </summary>
    public interface IServices
    {
        /// <summary>
        /// Возвращает сервис журналирования
        /// </summary>
        ILogging Logger { get; }
    }

    /// <summary>
    /// Интерфейс пользовательского элемента, вызывающего действия драйвера
    /// </summary>
    public interface IUIElement
    {
        /// <summary>
        /// Доступность к вызову метода
        /// </summary>
        /// <param name="methodName">имя метода</param>
        /// <returns>метод доступен для вызова</returns>
        bool IsEnable(string methodName);

        /// <summary>
        /// Вызов метода
        /// </summary>
        /// <param name="methodName">имя метода</param>
        void Execute(string methodName);
    }

    /// <summary>
    /// Описывает элемент драйвера, в котором содержится интерфейс для чтения архивных значений
    /// </summary>
    public interface IHistoricRuntimeElement
    {
        /// <summary>
        /// Метод для чтения архивных данных
        /// </summary>
        /// <param name="startTime">Начало интервала времени</param>
        /// <param name="endTime">Конец интервала времени</param>
        /// <param name="answer">Ссылка на архивные данные</param>
        void Read(DateTime startTime, DateTime endTime, IHistorianReadAnswer answer);

        /// <summary>
        /// Метод для чтения подписки архивных данных
        /// </summary>
        /// <param name="startTime">Начало интервала времени</param>
        /// <param name="answer">Сообщает о полученном значении</param>
        /// <returns>Интерфейс для отмены подписки</returns>
        IHistoricAdvising Advise(DateTime startTime, IHistoricAdviseAnswer answer);
    }

    /// <summary>
    /// Receives the outcome of IHistoricRuntimeElement.Read. The int overload reports completion
    /// with an error code. The array overloads deliver values, and the flag marks values that are
    /// absent or were computed incorrectly for the requested interval.
    /// </summary>
    public interface IHistorianReadAnswer
    {
        /// <summary>
        /// Вызывается при завершении операции Read
        /// </summary>
        /// <param name="error">Код ошибки</param>
        void OnRead(Int32 error);
        /// <summary>
        /// Вызывается при успешном завершении операции Read
        /// </summary>
        /// <param name="values">Полученные значения</param>
        void OnRead(OpcValue[] values);
        /// <summary>
        /// Вызывается при неудачном завершении операции Read
        /// </summary>
        /// <param name="values">Полученные значения</param>
        /// <param name="isInsufficient">Признак, говорит о том, что запрошенные значения отсутствуют или вычислены некорректно</param>
        void OnRead(OpcValue[] values, Boolean isInsufficient);
    }

    /// <summary>
    /// Интерфейс для сообщении об изменении значений подписки
    /// </summary>
    public interface IHistoricAdviseAnswer
    {
        /// <summary>
        /// Reports an error code for the subscription opened by IHistoricRuntimeElement.Advise,
        /// through the answer object passed to that call.
        /// </summary>
        void OnRead(Int32 error);
        /// <summary>
        /// Delivers a batch of values for the subscription opened by
        /// IHistoricRuntimeElement.Advise. A single call may carry several values, unlike
        /// IItemCallback.OnData, which takes one value.
        /// </summary>
        void OnRead(OpcValue[] values);
    }

    /// <summary>
    /// Интерфейс для отмены подписки
    /// </summary>
    public interface IHistoricAdvising
    {
        /// <summary>
        /// Stops the subscription that IHistoricRuntimeElement.Advise returned. This object is the
        /// only handle these contracts give for ending it, so the caller must keep it for as long
        /// as the subscription runs.
        /// </summary>
        void Cancel();
    }

    /// <summary>
    /// Интерфейс, позволяющий элементам группы опроса быть управляемыми сервисом драйверов
    /// </summary>
    public interface IStartableElement
    {
        /// <summary>
        /// Старт опроса
        /// </summary>
        void Start();

        /// <summary>
        /// Стоп опроса
        /// </summary>
        void Stop();
    }

    /// <summary>
    /// Служит для передачи дампированной информации между хостом и драйвером
    /// </summary>
    public interface IDumping
    {
       /// <summary>
       /// Служит для создания дампа состояния
       /// </summary>
       /// <param name="directory">Директория для создания дампа</param>
        void Dump(String directory); 
    }
}
