using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using AlvaVio.MasterOpc.Common;
using AlvaVio.OPC;

namespace AlvaVio.MasterOpc.Example
{
    /// <summary>
    /// Фабрика драйвера устройства в памяти
    /// </summary>
    [DriverLabel("Memory")]
    public class MemoryDriverFactory : IDriverFactory
    {
        /// <summary>
        /// Сервисы, предоставляемые хостом
        /// </summary>
        public IServices Services { get; set; }

        /// <summary>
        /// Создание генератора описания
        /// </summary>
        public IDescriptionGenerator CreateGenerator()
        {
            return new MemoryDescription();
        }

        /// <summary>
        /// Создать драйвер
        /// </summary>
        public IDriver CreateDriver()
        {
            return new MemoryDriver(Services.Logger);
        }
    }

    /// <summary>
    /// Описание драйвера устройства в памяти
    /// </summary>
    public class MemoryDescription : IDescriptionGenerator
    {
        /// <summary>
        /// Описание драйвера
        /// </summary>
        public string Description
        {
            get { return "Keeps the last value written to each tag of an in-memory device and reads it back."; }
        }
    }

    /// <summary>
    /// Драйвер устройства в памяти: корень дерева тегов
    /// </summary>
    public class MemoryDriver : IDriver
    {
        private readonly ILogging logger;
        private readonly List<MemoryTag> tags = new List<MemoryTag>();

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="logger">сервис журналирования хоста</param>
        public MemoryDriver(ILogging logger)
        {
            this.logger = logger;
        }

        /// <summary>
        /// Добавить тег по свойству "Address"
        /// </summary>
        public IDriverElement AddChild(IElementOptions options, IItemCallback callback)
        {
            IProperty address = options.Properties.Find("Address");
            string name = address == null ? null : Convert.ToString(address.Value, CultureInfo.InvariantCulture);
            if (string.IsNullOrEmpty(name))
            {
                throw new UserException("No address given for " + options.Context.ConfigurationName);
            }
            var tag = new MemoryTag(name, callback, logger);
            tags.Add(tag);
            if (logger.IsEnableLogging(LoggingCategory.All))
            {
                logger.AddMessage("Tag " + name + " added");
            }
            return tag;
        }

        /// <summary>
        /// Удалить тег
        /// </summary>
        public void RemoveChild(IDriverElement element)
        {
            tags.Remove((MemoryTag)element);
        }
    }

    /// <summary>
    /// Тег устройства в памяти, хранящий последнее записанное значение
    /// </summary>
    public class MemoryTag : IDriverElement, IRuntimeElement
    {
        /// <summary>
        /// Код ошибки чтения тега, в который еще ничего не записано (E_FAIL)
        /// </summary>
        public const int NoValueError = unchecked((int)0x80004005);

        private readonly string address;
        private readonly IItemCallback callback;
        private readonly ILogging logger;
        private OpcValue lastValue;

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="address">адрес тега</param>
        /// <param name="callback">интерфейс, получающий новые значения</param>
        /// <param name="logger">сервис журналирования хоста</param>
        public MemoryTag(string address, IItemCallback callback, ILogging logger)
        {
            this.address = address;
            this.callback = callback;
            this.logger = logger;
        }

        /// <summary>
        /// Чтение последнего записанного значения
        /// </summary>
        public void Read(IReadAnswer reading)
        {
            if (lastValue == null)
            {
                reading.OnRead(NoValueError);
            }
            else
            {
                reading.OnRead(lastValue);
            }
        }

        /// <summary>
        /// Запись значения в тег
        /// </summary>
        public void Write(object value, IWriteAnswer writing)
        {
            lastValue = new OpcValue(value, 192, DateTime.UtcNow);
            if (logger.IsEnableLogging(LoggingCategory.All))
            {
                byte[] frame = Encoding.UTF8.GetBytes(Convert.ToString(value, CultureInfo.InvariantCulture) ?? "");
                logger.AddFrame(frame, FrameKind.Receive, "write to " + address);
            }
            callback.OnData(lastValue);
            writing.OnWrite(0);
        }

        /// <summary>
        /// У тега нет дочерних элементов
        /// </summary>
        public IDriverElement AddChild(IElementOptions options, IItemCallback callback)
        {
            throw new UserException("Tag " + address + " has no children");
        }

        /// <summary>
        /// У тега нет дочерних элементов
        /// </summary>
        public void RemoveChild(IDriverElement element)
        {
        }

        /// <summary>
        /// Опрос не переинициализируется: значение хранится в памяти
        /// </summary>
        public void OnChange()
        {
        }
    }
}
