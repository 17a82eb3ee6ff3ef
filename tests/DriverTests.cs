/*
 * Tests run the example host and memory driver through the library contracts. Each test loads the
 * factory the same way the console host does, gives it a Recorder as host services, and drives
 * tags created from "address=value" style options. The Recorder collects logs, callbacks and read
 * and write answers in lists, and the assertions inspect those lists.
 */
using System;
using System.Collections.Generic;
using AlvaVio.MasterOpc.Common;
using AlvaVio.MasterOpc.Example;
using AlvaVio.OPC;
using Xunit;

namespace AlvaVio.MasterOpc.Common.Tests
{
    /// <summary>
    /// Проверки встречи хоста и драйвера примера через контракты библиотеки
    /// </summary>
    public class DriverTests
    {
        /// <summary>
        /// Хост находит фабрику по метке, получает описание и драйвер
        /// </summary>
        [Fact]
        public void HostFindsFactoryByLabel()
        {
            string label;
            IDriverFactory factory = Program.LoadFactory(typeof(Program).Assembly, out label);
            // Services must be set before CreateDriver, because MemoryDriverFactory.CreateDriver
            // reads Services.Logger.
            factory.Services = new Recorder(true);

            // The label comes from the DriverLabel attribute on the first labelled type found,
            // which here is MemoryDriverFactory.
            Assert.Equal("Memory", label);
            Assert.False(string.IsNullOrEmpty(factory.CreateGenerator().Description));
            Assert.IsType<MemoryDriver>(factory.CreateDriver());
        }

        /// <summary>
        /// Записанное значение читается с качеством 192 и меткой времени; чтение до записи дает ошибку
        /// </summary>
        [Fact]
        public void WrittenValueReadsBack()
        {
            var recorder = new Recorder(true);
            // Recorder acts as both the item callback and the read and write answer, so every
            // output of the tag lands in its lists.
            var tag = (IRuntimeElement)CreateDriver(recorder).AddChild(new ElementOptions("Pump1", "Pump1=42"), recorder);

            // Reading before any write finds no stored value, so the tag answers with NoValueError
            // instead of a value.
            tag.Read(recorder);
            tag.Write("42", recorder);
            tag.Read(recorder);

            // Read errors and write answers share one list, so its order follows the calls: the
            // first read fails, then the write answers 0.
            Assert.Equal(new[] { MemoryTag.NoValueError, 0 }, recorder.Errors);
            Assert.NotEqual(0, MemoryTag.NoValueError);
            OpcValue read = Assert.Single(recorder.Reads);
            Assert.Equal("42", read.Value);
            Assert.Equal(192, read.Quality);
            Assert.NotEqual(default(DateTime), read.Timestamp);
            // Write stores one OpcValue, passes that same instance to OnData, and later returns it
            // from Read.
            Assert.Same(read, Assert.Single(recorder.Data));
        }

        /// <summary>
        /// Пустой адрес и добавление элемента в тег отвергаются исключением UserException
        /// </summary>
        [Fact]
        public void BadSettingsThrowUserException()
        {
            var recorder = new Recorder(true);
            IDriver driver = CreateDriver(recorder);

            // An empty Address fails the IsNullOrEmpty check, and the message includes
            // ConfigurationName, which ElementOptions takes from the argument "=7".
            var error = Assert.Throws<UserException>(() => driver.AddChild(new ElementOptions("", "=7"), recorder));
            Assert.Contains("=7", error.Message);
            IDriverElement tag = driver.AddChild(new ElementOptions("Pump1", "Pump1=42"), recorder);
            // A MemoryTag always rejects child elements.
            Assert.Throws<UserException>(() => tag.AddChild(new ElementOptions("Inner", "Inner=1"), recorder));
        }

        /// <summary>
        /// Сообщения и кадры попадают в журнал, только когда он включает категорию All
        /// </summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void LoggingFollowsCategoryAll(bool enabled)
        {
            var recorder = new Recorder(enabled);
            var tag = (IRuntimeElement)CreateDriver(recorder).AddChild(new ElementOptions("Pump1", "Pump1=42"), recorder);
            tag.Write(42, recorder);

            // The driver checks category All before logging each of two entries: the "added"
            // message in AddChild and the frame in Write. So the log holds 2 entries when logging
            // is on and 0 when it is off.
            Assert.Equal(enabled ? 2 : 0, recorder.Log.Count);
        }

        private static IDriver CreateDriver(IServices services)
        {
            string label;
            IDriverFactory factory = Program.LoadFactory(typeof(Program).Assembly, out label);
            factory.Services = services;
            return factory.CreateDriver();
        }

        /// <summary>
        /// Записывает все, что драйвер передает хосту
        /// </summary>
        private class Recorder : IServices, ILogging, IItemCallback, IReadAnswer, IWriteAnswer
        {
            private readonly bool enabled;
            public readonly List<string> Log = new List<string>();
            public readonly List<int> Errors = new List<int>();
            public readonly List<OpcValue> Reads = new List<OpcValue>();
            public readonly List<OpcValue> Data = new List<OpcValue>();

            public Recorder(bool enabled)
            {
                this.enabled = enabled;
            }

            public ILogging Logger => this;
            public TimeSpan SubscribePeriod => TimeSpan.Zero;
            public void AddMessage(string message) => Log.Add(message);
            public void AddFrame(byte[] frame, FrameKind kind) => AddFrame(frame, kind, "");
            public void AddFrame(byte[] frame, FrameKind kind, string description) => Log.Add(kind + " " + description);
            /// <summary>
            /// When logging is turned off, only the Error category still reports as enabled.
            /// </summary>
            public bool IsEnableLogging(object loggingCategory) => enabled || LoggingCategory.Error.Equals(loggingCategory);
            /// <summary>
            /// The array overload adds every value at once, while the single overload adds one.
            /// </summary>
            public void OnData(OpcValue[] values) => Data.AddRange(values);
            public void OnData(OpcValue value) => Data.Add(value);
            public void OnRead(int error) => Errors.Add(error);
            public void OnRead(OpcValue value) => Reads.Add(value);
            public void OnWrite(int error) => Errors.Add(error);
        }
    }
}
