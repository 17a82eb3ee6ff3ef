using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AlvaVio.MasterOpc.Common;
using AlvaVio.OPC;

namespace AlvaVio.MasterOpc.Example
{
    /// <summary>
    /// Хост: находит драйвер по метке, создает теги по аргументам "адрес=значение", читает и пишет их
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Точка входа
        /// </summary>
        /// <param name="args">аргументы вида "адрес=значение"</param>
        public static void Main(string[] args)
        {
            string label;
            IDriverFactory factory = LoadFactory(typeof(Program).Assembly, out label);
            factory.Services = new ConsoleLogger();
            Console.WriteLine("Driver: " + label);
            Console.WriteLine("Description: " + factory.CreateGenerator().Description);
            IDriver driver = factory.CreateDriver();
            foreach (string argument in args)
            {
                string[] parts = argument.Split(new[] { '=' }, 2);
                var answer = new ConsoleAnswer(argument);
                try
                {
                    IDriverElement tag = driver.AddChild(new ElementOptions(parts[0], argument), answer);
                    var runtime = (IRuntimeElement)tag;
                    runtime.Read(answer);
                    runtime.Write(parts.Length > 1 ? parts[1] : null, answer);
                    runtime.Read(answer);
                    driver.RemoveChild(tag);
                }
                catch (UserException e)
                {
                    Console.WriteLine(argument + ": " + e.Message);
                }
            }
        }

        /// <summary>
        /// Находит в сборке класс с атрибутом DriverLabelAttribute и создает его как фабрику драйвера
        /// </summary>
        /// <param name="assembly">сборка драйвера</param>
        /// <param name="label">метка драйвера</param>
        public static IDriverFactory LoadFactory(Assembly assembly, out string label)
        {
            Type type = assembly.GetTypes().First(t => t.GetCustomAttribute<DriverLabelAttribute>() != null);
            label = type.GetCustomAttribute<DriverLabelAttribute>().Label;
            return (IDriverFactory)Activator.CreateInstance(type);
        }
    }

    /// <summary>
    /// Сервисы хоста с журналом, выводимым в консоль
    /// </summary>
    public class ConsoleLogger : IServices, ILogging
    {
        /// <summary>
        /// Сервис журналирования
        /// </summary>
        public ILogging Logger
        {
            get { return this; }
        }

        /// <summary>
        /// Вывести сообщение
        /// </summary>
        public void AddMessage(string message)
        {
            Console.WriteLine("log: " + message);
        }

        /// <summary>
        /// Вывести кадр без описания
        /// </summary>
        public void AddFrame(byte[] frame, FrameKind kind)
        {
            AddFrame(frame, kind, "");
        }

        /// <summary>
        /// Вывести кадр в шестнадцатеричном виде с направлением и описанием
        /// </summary>
        public void AddFrame(byte[] frame, FrameKind kind, string description)
        {
            Console.WriteLine("log: " + kind + " " + BitConverter.ToString(frame) + " " + description);
        }

        /// <summary>
        /// Журналируется все, кроме категории None
        /// </summary>
        public bool IsEnableLogging(object loggingCategory)
        {
            return !LoggingCategory.None.Equals(loggingCategory);
        }
    }

    /// <summary>
    /// Выводит в консоль данные и ответы на чтение и запись одного тега
    /// </summary>
    public class ConsoleAnswer : IItemCallback, IReadAnswer, IWriteAnswer
    {
        private readonly string argument;

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="argument">аргумент, по которому создан тег</param>
        public ConsoleAnswer(string argument)
        {
            this.argument = argument;
        }

        /// <summary>
        /// Период подписки
        /// </summary>
        public TimeSpan SubscribePeriod
        {
            get { return TimeSpan.Zero; }
        }

        /// <summary>
        /// Передает каждое значение массива в OnData(OpcValue)
        /// </summary>
        public void OnData(OpcValue[] values)
        {
            foreach (OpcValue value in values)
            {
                OnData(value);
            }
        }

        /// <summary>
        /// Вывести новое значение
        /// </summary>
        public void OnData(OpcValue value)
        {
            Print("data", value);
        }

        /// <summary>
        /// Вывести код ошибки чтения
        /// </summary>
        public void OnRead(int error)
        {
            Console.WriteLine(argument + ": read error 0x" + error.ToString("X8"));
        }

        /// <summary>
        /// Вывести прочитанное значение
        /// </summary>
        public void OnRead(OpcValue value)
        {
            Print("read", value);
        }

        /// <summary>
        /// Вывести ответ на запись
        /// </summary>
        public void OnWrite(int error)
        {
            Console.WriteLine(argument + ": write answer " + error);
        }

        private void Print(string what, OpcValue value)
        {
            Console.WriteLine(argument + ": " + what + " " + value.Value + ", quality " + value.Quality + ", at " + value.Timestamp.ToString("o"));
        }
    }

    /// <summary>
    /// Опции элемента с единственным свойством "Address"; контекстом служит сам аргумент
    /// </summary>
    public class ElementOptions : IElementOptions, IElementContext
    {
        private readonly string argument;

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="address">адрес тега</param>
        /// <param name="argument">аргумент, по которому создан элемент</param>
        public ElementOptions(string address, string argument)
        {
            this.argument = argument;
            Properties = new PropertyList(new Property("Address", address));
        }

        /// <summary>
        /// Свойства элемента
        /// </summary>
        public IPropertyCollection Properties { get; private set; }

        /// <summary>
        /// Тип настроек
        /// </summary>
        public string Kind
        {
            get { return "Tag"; }
        }

        /// <summary>
        /// Коллекции других элементов (пусто)
        /// </summary>
        public IDriverElementCollection References
        {
            get { return new ElementList(); }
        }

        /// <summary>
        /// Положение элемента в конфигурации
        /// </summary>
        public IElementContext Context
        {
            get { return this; }
        }

        /// <summary>
        /// Путь до элемента в конфигурации
        /// </summary>
        public string ConfigurationName
        {
            get { return argument; }
        }

        /// <summary>
        /// Идентификатор элемента
        /// </summary>
        public string ConfigurationId
        {
            get { return argument; }
        }
    }

    /// <summary>
    /// Опция с именем и значением
    /// </summary>
    public class Property : IProperty
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public Property(string name, object value)
        {
            Name = name;
            Value = value;
        }

        /// <summary>
        /// Имя опции
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Значение опции
        /// </summary>
        public object Value { get; private set; }
    }

    /// <summary>
    /// Коллекция только для чтения поверх списка
    /// </summary>
    public class ItemList<T> : ICollection
    {
        /// <summary>
        /// Элементы коллекции
        /// </summary>
        protected readonly List<T> Items;

        /// <summary>
        /// Конструктор
        /// </summary>
        public ItemList(params T[] items)
        {
            Items = new List<T>(items);
        }

        /// <summary>
        /// Элемент с определенным индексом
        /// </summary>
        public T this[int index]
        {
            get { return Items[index]; }
        }

        /// <summary>
        /// Число элементов
        /// </summary>
        public int Count
        {
            get { return Items.Count; }
        }

        /// <summary>
        /// Коллекция не синхронизирована
        /// </summary>
        public bool IsSynchronized
        {
            get { return false; }
        }

        /// <summary>
        /// Объект синхронизации
        /// </summary>
        public object SyncRoot
        {
            get { return Items; }
        }

        /// <summary>
        /// Копировать элементы в массив
        /// </summary>
        public void CopyTo(Array array, int index)
        {
            ((ICollection)Items).CopyTo(array, index);
        }

        /// <summary>
        /// Перечислитель элементов
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return Items.GetEnumerator();
        }
    }

    /// <summary>
    /// Коллекция опций
    /// </summary>
    public class PropertyList : ItemList<IProperty>, IPropertyCollection
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public PropertyList(params IProperty[] properties)
            : base(properties)
        { }

        /// <summary>
        /// Опция с определенным именем или null
        /// </summary>
        public IProperty Find(string name)
        {
            return Items.Find(p => p.Name == name);
        }

        /// <summary>
        /// Опция с определенным именем
        /// </summary>
        public IProperty this[string name]
        {
            get { return Find(name); }
        }
    }

    /// <summary>
    /// Коллекция элементов драйвера
    /// </summary>
    public class ElementList : ItemList<IDriverElement>, IDriverElementCollection
    {
    }
}
