using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Soltebex
{
	/// <summary>
	/// Сеанс мониторирования: измерения, их правка, коррекции, отбраковка, пороги и данные пациента.
	/// </summary>
	public class MonitoringSession
	{
		/// <summary>
		/// Обработчик изменения сеанса.
		/// </summary>
		public delegate void ChangedEventHandler(MonitoringSession sender);

		/// <summary>
		/// Обработчик смены активного измерения.
		/// </summary>
		public delegate void ActiveMeasurementChangedEventHandler(MonitoringSession sender);

		/// <summary>
		/// Сеанс или одно из его измерений изменился (один раз на пару SuspendUpdate/ReleaseUpdate).
		/// </summary>
		public event ChangedEventHandler Changed;

		/// <summary>
		/// Сменилось активное измерение.
		/// </summary>
		public event ActiveMeasurementChangedEventHandler ActiveMeasurementChanged;

		// Текущие измерения (все, в порядке номеров) и их оригиналы с теми же индексами.
		private MeasurementList measurements = new MeasurementList();
		private List<Measurement> originals = new List<Measurement>();

		private bool orientDetectorEnabled;
		private byte dayStart;
		private byte dayEnd;
		private int id;
		private string name = string.Empty;
		private DateTime dateTime;
		private Hand hand;
		private Cuff cuff;
		private int dayInterval;
		private int nightInterval;
		private bool childMode;

		private Measurement activeMeasurement;
		private List<Day> days = new List<Day>();

		private ThresholdList thresholds = new ThresholdList();
		private HypotensionThresholdList hypotensionThresholds = new HypotensionThresholdList();
		private ControlMeasures beforeControlMeasures = new ControlMeasures();
		private ControlMeasures afterControlMeasures = new ControlMeasures();

		private int sadCorrection;
		private int dadCorrection;
		private bool compressionCorrection;

		// Пределы отбраковки; по умолчанию принимается любое значение.
		private int dropSADMin = 0;
		private int dropSADMax = 255;
		private int dropDADMin = 0;
		private int dropDADMax = 255;

		private string conclusion = string.Empty;
		private int age;
		private int height;
		private int weight;
		private string historyNum = string.Empty;
		private string section = string.Empty;
		private string palace = string.Empty;
		private string reason = string.Empty;
		private string sleepQuality = string.Empty;
		private string healer = string.Empty;
		private string diagnostic = string.Empty;

		// Вложенность SuspendUpdate и отложенные события.
		private int updateCount;
		private bool changedWhileSuspended;
		private bool activeChangedPending;

		/// <summary>
		/// Конструктор.
		/// </summary>
		/// <param name="measurements">Измерения, как их прочли; сеанс хранит свои копии (оригиналы и текущие).</param>
		/// <param name="orientDetectorEnabled">Включен ли датчик положения.</param>
		/// <param name="dayStart">Час начала дневного периода.</param>
		/// <param name="dayEnd">Час конца дневного периода.</param>
		public MonitoringSession(List<Measurement> measurements, bool orientDetectorEnabled, byte dayStart, byte dayEnd)
		{
			this.orientDetectorEnabled = orientDetectorEnabled;
			this.dayStart = dayStart;
			this.dayEnd = dayEnd;

			// OrderBy сортирует устойчиво: равные номера остаются в прежнем порядке.
			foreach (Measurement m in measurements.OrderBy(x => x.Number))
			{
				this.originals.Add(m.Clone());
				Measurement current = m.Clone();
				current.session = this;
				this.measurements.Add(current);
			}

			// Начало сеанса до того, как его задаст читающий: время первого измерения.
			if (this.measurements.Count > 0)
			{
				this.dateTime = this.measurements[0].DateTime;
				foreach (Measurement m in this.measurements)
					if (m.DateTime < this.dateTime) this.dateTime = m.DateTime;
			}

			ApplyDropLimits();
			this.activeMeasurement = FindFirstActiveMeasurement();
			this.activeChangedPending = false;
		}

		/// <summary>
		/// Читает сеанс из текстового файла pathWithoutExtension + ".rpt".
		/// </summary>
		/// <remarks>
		/// Формат (UTF-8 или ASCII, поля через пробелы или табуляцию, пустые строки пропускаются):
		/// первая строка - дата и время начала, час начала и час конца дневного периода:
		///   12.12.2026 10:00 7 22
		/// далее по строке на измерение - время, САД, ДАД, пульс, код ошибки монитора (0 - нет):
		///   10:15 120 80 70 0
		/// Время меньше предыдущего означает переход на следующую дату. Номера идут с 1 по порядку,
		/// СрАД = ДАД + (САД - ДАД) / 3 с округлением. Ошибка формата - FormatException с номером строки.
		/// </remarks>
		public static MonitoringSession FromRPT(string pathWithoutExtension)
		{
			string path = pathWithoutExtension + ".rpt";
			string[] lines = File.ReadAllLines(path);
			string file = Path.GetFileName(path);

			DateTime start = DateTime.MinValue;
			byte dayStart = 0, dayEnd = 0;
			bool header = false;
			DateTime previous = DateTime.MinValue;
			List<Measurement> list = new List<Measurement>();

			for (int i = 0; i < lines.Length; i++)
			{
				string[] f = lines[i].Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
				if (f.Length == 0)
					continue;

				if (!header)
				{
					if (f.Length != 4 || !DateTime.TryParseExact(f[0] + " " + f[1], "d.M.yyyy H:mm", CultureInfo.InvariantCulture, DateTimeStyles.None, out start))
						throw RptError(file, i, "ожидается \"дд.мм.гггг чч:мм час_начала_дня час_конца_дня\"");
					dayStart = ParseByte(f[2], 23, file, i, "час начала дня");
					dayEnd = ParseByte(f[3], 23, file, i, "час конца дня");
					previous = start;
					header = true;
					continue;
				}

				DateTime time;
				if (f.Length != 5 || !DateTime.TryParseExact(f[0], "H:mm", CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
					throw RptError(file, i, "ожидается \"чч:мм САД ДАД пульс код_ошибки\"");

				Measurement m = new Measurement();
				m.Number = list.Count + 1;
				m.DateTime = previous.Date + time.TimeOfDay;
				if (m.DateTime < previous)
					m.DateTime = m.DateTime.AddDays(1);
				previous = m.DateTime;
				m.SAD = ParseByte(f[1], 255, file, i, "САД");
				m.DAD = ParseByte(f[2], 255, file, i, "ДАД");
				m.Pulse = ParseByte(f[3], 255, file, i, "пульс");
				m.Error = (MeasureError)ParseByte(f[4], 255, file, i, "код ошибки");
				m.SrAD = (byte)Math.Round(m.DAD + (m.SAD - m.DAD) / 3.0, MidpointRounding.AwayFromZero);
				list.Add(m);
			}

			if (!header)
				throw RptError(file, lines.Length, "нет строки заголовка");
			if (list.Count == 0)
				throw new FormatException("В файле " + file + " нет измерений.");

			MonitoringSession session = new MonitoringSession(list, false, dayStart, dayEnd);
			session.DateTime = start;
			return session;
		}

		// Ошибка формата RPT со номером строки (index - номер с нуля).
		private static FormatException RptError(string file, int index, string text)
		{
			return new FormatException(string.Format("Файл {0}, строка {1}: {2}.", file, index + 1, text));
		}

		// Разбирает число 0..max.
		private static byte ParseByte(string s, int max, string file, int index, string what)
		{
			int value;
			if (!int.TryParse(s, NumberStyles.None, CultureInfo.InvariantCulture, out value) || value > max)
				throw RptError(file, index, "неверное значение (" + what + "): \"" + s + "\"");
			return (byte)value;
		}

		/// <summary>
		/// Задерживает событие Changed до парного ReleaseUpdate.
		/// </summary>
		public void SuspendUpdate()
		{
			this.updateCount++;
		}

		/// <summary>
		/// Снимает задержку; если были изменения, вызывает Changed один раз.
		/// </summary>
		public void ReleaseUpdate()
		{
			if (this.updateCount == 0)
				return;
			this.updateCount--;
			if (this.updateCount == 0 && this.changedWhileSuspended)
			{
				this.changedWhileSuspended = false;
				OnChanged();
			}
		}

		// Вызывает Changed (или откладывает его), затем отложенную смену активного измерения.
		private void OnChanged()
		{
			if (this.updateCount > 0)
			{
				this.changedWhileSuspended = true;
				return;
			}
			if (Changed != null)
				Changed(this);
			if (this.activeChangedPending)
			{
				this.activeChangedPending = false;
				if (ActiveMeasurementChanged != null)
					ActiveMeasurementChanged(this);
			}
		}

		// Меняет поле сеанса и вызывает Changed, если значение другое.
		private void Set<T>(ref T field, T value)
		{
			if (EqualityComparer<T>.Default.Equals(field, value))
				return;
			field = value;
			OnChanged();
		}

		/// <summary>
		/// Измерение сеанса изменилось.
		/// </summary>
		internal void OnMeasurementChanged(Measurement m)
		{
			ApplyDropLimits(m);
			CheckActiveMeasurement();
			OnChanged();
		}

		// Отбраковывает измерение вне пределов и возвращает отбракованное, вошедшее в пределы.
		private void ApplyDropLimits(Measurement m)
		{
			bool inside = this.dropSADMin <= m.SAD && m.SAD <= this.dropSADMax
				&& this.dropDADMin <= m.DAD && m.DAD <= this.dropDADMax;
			if (m.Error == MeasureError.None && !inside)
				m.SetError(MeasureError.OutOfDropLimits);
			else if (m.Error == MeasureError.OutOfDropLimits && inside)
				m.SetError(MeasureError.None);
		}

		private void ApplyDropLimits()
		{
			foreach (Measurement m in this.measurements)
				ApplyDropLimits(m);
		}

		// Если активное измерение выбыло из расчета, активным становится первое включенное;
		// событие о смене идет после Changed, когда списки уже перестроены.
		private void CheckActiveMeasurement()
		{
			if (this.activeMeasurement == null || this.activeMeasurement.Error == MeasureError.None)
				return;
			this.activeMeasurement = FindFirstActiveMeasurement();
			this.activeChangedPending = true;
		}

		// Значение после коррекции, в пределах байта.
		private static byte Corrected(int original, int correction)
		{
			return (byte)Math.Max(0, Math.Min(255, original - correction));
		}

		// Сдвигает значение на разницу коррекций; неправленое значение пересчитывается от оригинала.
		private static byte Shift(byte current, byte original, int oldCorrection, int newCorrection)
		{
			if (current == Corrected(original, oldCorrection))
				return Corrected(original, newCorrection);
			return Corrected(current, newCorrection - oldCorrection);
		}

		// Меняет коррекции, сдвигая текущие САД и ДАД.
		private void SetCorrections(int sad, int dad)
		{
			if (sad == this.sadCorrection && dad == this.dadCorrection)
				return;
			for (int i = 0; i < this.measurements.Count; i++)
			{
				Measurement m = this.measurements[i];
				Measurement o = this.originals[i];
				m.SetPressure(Shift(m.SAD, o.SAD, this.sadCorrection, sad), Shift(m.DAD, o.DAD, this.dadCorrection, dad));
			}
			this.sadCorrection = sad;
			this.dadCorrection = dad;
			ApplyDropLimits();
			CheckActiveMeasurement();
			OnChanged();
		}

		// Меняет предел отбраковки.
		private void SetDropLimit(ref int field, int value)
		{
			if (field == value)
				return;
			field = value;
			ApplyDropLimits();
			CheckActiveMeasurement();
			OnChanged();
		}

		/// <summary>
		/// Включенные измерения суток (всех суток, если day - null) за день, ночь или сутки целиком.
		/// </summary>
		public MeasurementList GetMeasures(Day day, DayTime time)
		{
			List<Measurement> result = new List<Measurement>();
			foreach (Measurement m in this.measurements)
			{
				if (m.Error != MeasureError.None)
					continue;
				if (day != null && !day.Contains(m.DateTime))
					continue;
				if (time != DayTime.Round && Day.IsDay(m.DateTime, this.dayStart, this.dayEnd) != (time == DayTime.Day))
					continue;
				result.Add(m);
			}
			return new MeasurementList(result);
		}

		/// <summary>
		/// Все включенные в расчет измерения.
		/// </summary>
		public MeasurementList GetSuccessfulMeasurements()
		{
			return GetMeasures(null, DayTime.Round);
		}

		/// <summary>
		/// Измерение (включенное или нет) по номеру, null - если его нет.
		/// </summary>
		public Measurement FindMeasurement(int number)
		{
			foreach (Measurement m in this.measurements)
				if (m.Number == number) return m;
			return null;
		}

		/// <summary>
		/// Первое включенное в расчет измерение, null - если таких нет.
		/// </summary>
		public Measurement FindFirstActiveMeasurement()
		{
			foreach (Measurement m in this.measurements)
				if (m.Error == MeasureError.None) return m;
			return null;
		}

		/// <summary>
		/// Копия измерения с номером number в том виде, как его прочли; null - если его нет.
		/// </summary>
		public Measurement GetOriginalMeasurement(int number)
		{
			foreach (Measurement m in this.originals)
				if (m.Number == number) return m.Clone();
			return null;
		}

		/// <summary>
		/// Отличаются ли значения измерения от прочитанных (с учетом коррекций).
		/// </summary>
		public bool IsMeasurementEdited(Measurement m)
		{
			int i = this.measurements.IndexOf(m);
			if (i < 0)
				return false;
			Measurement o = this.originals[i];
			return m.SAD != Corrected(o.SAD, this.sadCorrection) || m.DAD != Corrected(o.DAD, this.dadCorrection)
				|| m.SrAD != o.SrAD || m.Pulse != o.Pulse;
		}

		/// <summary>
		/// Все измерения (включенные и нет) с текущими значениями, в порядке номеров.
		/// </summary>
		public MeasurementList Measurements
		{
			get { return this.measurements; }
		}

		/// <summary>
		/// Сутки мониторирования: по 24 часа от начала сеанса до последнего измерения.
		/// </summary>
		public List<Day> Days
		{
			get
			{
				int count = 0;
				if (this.measurements.Count > 0)
				{
					DateTime last = this.measurements[0].DateTime;
					foreach (Measurement m in this.measurements)
						if (m.DateTime > last) last = m.DateTime;
					count = last < this.dateTime ? 1 : (int)((last - this.dateTime).Ticks / TimeSpan.TicksPerDay) + 1;
				}
				// Прежние объекты суток остаются, пока не сменились начало и число суток.
				if (this.days.Count != count || (count > 0 && this.days[0].StartDate != this.dateTime))
				{
					this.days = new List<Day>();
					for (int i = 0; i < count; i++)
						this.days.Add(new Day(this.dateTime.AddDays(i), this.dayStart, this.dayEnd));
				}
				return new List<Day>(this.days);
			}
		}

		/// <summary>
		/// Сутки активного измерения, null - если его нет.
		/// </summary>
		public Day ActiveDay
		{
			get
			{
				if (this.activeMeasurement == null)
					return null;
				foreach (Day day in this.Days)
					if (day.Contains(this.activeMeasurement.DateTime)) return day;
				return null;
			}
		}

		/// <summary>
		/// Активное (выбранное) измерение.
		/// </summary>
		public Measurement ActiveMeasurement
		{
			get { return this.activeMeasurement; }
			set
			{
				if (this.activeMeasurement == value)
					return;
				this.activeMeasurement = value;
				this.activeChangedPending = false;
				if (ActiveMeasurementChanged != null)
					ActiveMeasurementChanged(this);
			}
		}

		/// <summary>
		/// Идентификатор.
		/// </summary>
		public int ID { get { return this.id; } set { Set(ref this.id, value); } }

		/// <summary>
		/// Название.
		/// </summary>
		public string Name { get { return this.name; } set { Set(ref this.name, value ?? string.Empty); } }

		/// <summary>
		/// Начало мониторирования.
		/// </summary>
		public DateTime DateTime { get { return this.dateTime; } set { Set(ref this.dateTime, value); } }

		/// <summary>
		/// Рука.
		/// </summary>
		public Hand Hand { get { return this.hand; } set { Set(ref this.hand, value); } }

		/// <summary>
		/// Манжета.
		/// </summary>
		public Cuff Cuff { get { return this.cuff; } set { Set(ref this.cuff, value); } }

		/// <summary>
		/// Интервал между измерениями днем, минут.
		/// </summary>
		public int DayInterval { get { return this.dayInterval; } set { Set(ref this.dayInterval, value); } }

		/// <summary>
		/// Интервал между измерениями ночью, минут.
		/// </summary>
		public int NightInterval { get { return this.nightInterval; } set { Set(ref this.nightInterval, value); } }

		/// <summary>
		/// Детский режим.
		/// </summary>
		public bool ChildMode { get { return this.childMode; } set { Set(ref this.childMode, value); } }

		/// <summary>
		/// Включен ли датчик положения.
		/// </summary>
		public bool OrientDetectorEnabled { get { return this.orientDetectorEnabled; } set { Set(ref this.orientDetectorEnabled, value); } }

		/// <summary>
		/// Час начала дневного периода.
		/// </summary>
		public byte DayStart { get { return this.dayStart; } }

		/// <summary>
		/// Час конца дневного периода.
		/// </summary>
		public byte DayEnd { get { return this.dayEnd; } }

		/// <summary>
		/// Пороговые значения.
		/// </summary>
		public ThresholdList Thresholds { get { return this.thresholds; } set { Set(ref this.thresholds, value); } }

		/// <summary>
		/// Пороги гипотонии.
		/// </summary>
		public HypotensionThresholdList HypotensionThresholds { get { return this.hypotensionThresholds; } set { Set(ref this.hypotensionThresholds, value); } }

		/// <summary>
		/// Контрольные измерения до мониторирования.
		/// </summary>
		public ControlMeasures BeforeControlMeasures { get { return this.beforeControlMeasures; } set { Set(ref this.beforeControlMeasures, value); } }

		/// <summary>
		/// Контрольные измерения после мониторирования.
		/// </summary>
		public ControlMeasures AfterControlMeasures { get { return this.afterControlMeasures; } set { Set(ref this.afterControlMeasures, value); } }

		/// <summary>
		/// Коррекция САД: текущее значение равно прочитанному минус коррекция.
		/// </summary>
		public int SadCorrection { get { return this.sadCorrection; } set { SetCorrections(value, this.dadCorrection); } }

		/// <summary>
		/// Коррекция ДАД: текущее значение равно прочитанному минус коррекция.
		/// </summary>
		public int DadCorrection { get { return this.dadCorrection; } set { SetCorrections(this.sadCorrection, value); } }

		/// <summary>
		/// Коррекция на декомпрессию (отмечается в отчете).
		/// </summary>
		public bool CompressionCorrection { get { return this.compressionCorrection; } set { Set(ref this.compressionCorrection, value); } }

		/// <summary>
		/// Нижний предел отбраковки САД.
		/// </summary>
		public int DropSADMin { get { return this.dropSADMin; } set { SetDropLimit(ref this.dropSADMin, value); } }

		/// <summary>
		/// Верхний предел отбраковки САД.
		/// </summary>
		public int DropSADMax { get { return this.dropSADMax; } set { SetDropLimit(ref this.dropSADMax, value); } }

		/// <summary>
		/// Нижний предел отбраковки ДАД.
		/// </summary>
		public int DropDADMin { get { return this.dropDADMin; } set { SetDropLimit(ref this.dropDADMin, value); } }

		/// <summary>
		/// Верхний предел отбраковки ДАД.
		/// </summary>
		public int DropDADMax { get { return this.dropDADMax; } set { SetDropLimit(ref this.dropDADMax, value); } }

		/// <summary>
		/// Заключение.
		/// </summary>
		public string Conclusion { get { return this.conclusion; } set { Set(ref this.conclusion, value ?? string.Empty); } }

		/// <summary>
		/// Возраст.
		/// </summary>
		public int Age { get { return this.age; } set { Set(ref this.age, value); } }

		/// <summary>
		/// Рост, см.
		/// </summary>
		public int Height { get { return this.height; } set { Set(ref this.height, value); } }

		/// <summary>
		/// Вес, кг.
		/// </summary>
		public int Weight { get { return this.weight; } set { Set(ref this.weight, value); } }

		/// <summary>
		/// Номер истории болезни.
		/// </summary>
		public string HistoryNum { get { return this.historyNum; } set { Set(ref this.historyNum, value ?? string.Empty); } }

		/// <summary>
		/// Отделение.
		/// </summary>
		public string Section { get { return this.section; } set { Set(ref this.section, value ?? string.Empty); } }

		/// <summary>
		/// Палата.
		/// </summary>
		public string Palace { get { return this.palace; } set { Set(ref this.palace, value ?? string.Empty); } }

		/// <summary>
		/// Показания для постановки монитора.
		/// </summary>
		public string Reason { get { return this.reason; } set { Set(ref this.reason, value ?? string.Empty); } }

		/// <summary>
		/// Качество сна.
		/// </summary>
		public string SleepQuality { get { return this.sleepQuality; } set { Set(ref this.sleepQuality, value ?? string.Empty); } }

		/// <summary>
		/// Лечащий врач.
		/// </summary>
		public string Healer { get { return this.healer; } set { Set(ref this.healer, value ?? string.Empty); } }

		/// <summary>
		/// Врач-диагност.
		/// </summary>
		public string Diagnostic { get { return this.diagnostic; } set { Set(ref this.diagnostic, value ?? string.Empty); } }
	}
}
