using System;

namespace Soltebex.MD01M
{
    /// <summary>
    /// Монитор, подключенный к компьютеру: инициализация нового обследования и чтение законченного.
    /// </summary>
    public abstract class Device : IDisposable
    {
        public delegate void ProgressChangedEventHandler(Device sender, int percent);

        /// <summary>
        /// Ход долгого обмена с монитором, в процентах.
        /// </summary>
        public event ProgressChangedEventHandler ProgressChanged;

        /// <summary>
        /// Истина, если монитор не ведет обследование.
        /// </summary>
        public abstract bool IsInitialized();

        /// <summary>
        /// Истина, если в мониторе нет измерений.
        /// </summary>
        public abstract bool IsEmpty();

        /// <summary>
        /// Записывает в монитор параметры нового обследования.
        /// </summary>
        public abstract void Initialize(int id, DateTime initializeTime, int dayInterval, int nightInterval, int dayStart,
            int dayEnd, int hand, int cuff, bool childMode, bool enableOrient);

        /// <summary>
        /// Читает обследование; null, если оно еще идет.
        /// </summary>
        public abstract MonitoringSession ReadData();

        /// <summary>
        /// Закрывает связь с монитором.
        /// </summary>
        public abstract void Dispose();

        protected void OnProgressChanged(int percent)
        {
            ProgressChangedEventHandler handler = ProgressChanged;
            if (handler != null)
                handler(this, percent);
        }
    }
}
