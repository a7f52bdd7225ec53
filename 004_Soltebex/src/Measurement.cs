using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Soltebex
{
	/// <summary>
	/// Одно измерение монитора.
	/// </summary>
	public class Measurement
	{
		/// <summary>
		/// Период отсчетов волны осциллограммы, секунд.
		/// </summary>
		public const double OSCSamplePeriod = 0.01;

		// Номер измерения.
		private int number;
		// Время измерения.
		private DateTime dateTime;
		// САД.
		private byte sad;
		// ДАД.
		private byte dad;
		// СрАД.
		private byte srad;
		// Пульс.
		private byte pulse;
		// Код ошибки.
		private MeasureError error;
		// Примечание.
		private string note = string.Empty;
		// Положение тела.
		private Orientation orientation;
		// Ступеньки пульсаций.
		private List<PulsationsStage> pulsationsStages = new List<PulsationsStage>();

		// Сеанс, которому принадлежит измерение (null у оригиналов и у нового измерения).
		internal MonitoringSession session;
		// Вложенность SuspendUpdate.
		private int updateCount;
		// Было ли изменение за время SuspendUpdate.
		private bool changedWhileSuspended;

		/// <summary>
		/// Создает копию значений без связи с сеансом; список ступенек новый, ступеньки общие.
		/// </summary>
		internal Measurement Clone()
		{
			Measurement m = new Measurement();
			m.number = this.number;
			m.dateTime = this.dateTime;
			m.sad = this.sad;
			m.dad = this.dad;
			m.srad = this.srad;
			m.pulse = this.pulse;
			m.error = this.error;
			m.note = this.note;
			m.orientation = this.orientation;
			m.pulsationsStages.AddRange(this.pulsationsStages);
			return m;
		}

		/// <summary>
		/// Задерживает событие изменения до парного ReleaseUpdate.
		/// </summary>
		public void SuspendUpdate()
		{
			this.updateCount++;
		}

		/// <summary>
		/// Снимает задержку; если были изменения, сообщает о них сеансу один раз.
		/// </summary>
		public void ReleaseUpdate()
		{
			if (this.updateCount == 0)
				return;
			this.updateCount--;
			if (this.updateCount == 0 && this.changedWhileSuspended)
			{
				this.changedWhileSuspended = false;
				if (this.session != null)
					this.session.OnMeasurementChanged(this);
			}
		}

		// Сообщает сеансу об изменении (или запоминает его до ReleaseUpdate).
		private void OnChanged()
		{
			if (this.updateCount > 0)
				this.changedWhileSuspended = true;
			else if (this.session != null)
				this.session.OnMeasurementChanged(this);
		}

		// Меняет значение и сообщает об изменении, если оно другое.
		private void Set<T>(ref T field, T value)
		{
			if (EqualityComparer<T>.Default.Equals(field, value))
				return;
			field = value;
			OnChanged();
		}

		/// <summary>
		/// Задает значения САД и ДАД без события (сдвиг коррекцией внутри сеанса).
		/// </summary>
		internal void SetPressure(byte sad, byte dad)
		{
			this.sad = sad;
			this.dad = dad;
		}

		/// <summary>
		/// Задает код ошибки без события (отбраковка внутри сеанса).
		/// </summary>
		internal void SetError(MeasureError error)
		{
			this.error = error;
		}

		/// <summary>
		/// Номер измерения.
		/// </summary>
		public int Number
		{
			get { return this.number; }
			set { Set(ref this.number, value); }
		}

		/// <summary>
		/// Время измерения.
		/// </summary>
		public DateTime DateTime
		{
			get { return this.dateTime; }
			set { Set(ref this.dateTime, value); }
		}

		/// <summary>
		/// Систолическое АД.
		/// </summary>
		public byte SAD
		{
			get { return this.sad; }
			set { Set(ref this.sad, value); }
		}

		/// <summary>
		/// Диастолическое АД.
		/// </summary>
		public byte DAD
		{
			get { return this.dad; }
			set { Set(ref this.dad, value); }
		}

		/// <summary>
		/// Среднее АД.
		/// </summary>
		public byte SrAD
		{
			get { return this.srad; }
			set { Set(ref this.srad, value); }
		}

		/// <summary>
		/// Пульс.
		/// </summary>
		public byte Pulse
		{
			get { return this.pulse; }
			set { Set(ref this.pulse, value); }
		}

		/// <summary>
		/// Пульсовое АД (САД - ДАД).
		/// </summary>
		public int PAD
		{
			get { return this.sad - this.dad; }
		}

		/// <summary>
		/// Код ошибки; None - измерение входит в расчет.
		/// </summary>
		public MeasureError Error
		{
			get { return this.error; }
			set { Set(ref this.error, value); }
		}

		/// <summary>
		/// Примечание.
		/// </summary>
		public string Note
		{
			get { return this.note; }
			set { Set(ref this.note, value ?? string.Empty); }
		}

		/// <summary>
		/// Положение тела (датчик положения).
		/// </summary>
		public Orientation Orientation
		{
			get { return this.orientation; }
			set { Set(ref this.orientation, value); }
		}

		/// <summary>
		/// Ступеньки пульсаций.
		/// </summary>
		public List<PulsationsStage> PulsationsStages
		{
			get { return this.pulsationsStages; }
		}

		/// <summary>
		/// Длина самой длинной волны ступеньки в секундах (отсчеты через OSCSamplePeriod).
		/// </summary>
		public double MaxOSCLength
		{
			get
			{
				int max = 0;
				foreach (PulsationsStage stage in this.pulsationsStages)
					if (stage.OSC != null && stage.OSC.Length > max)
						max = stage.OSC.Length;
				return max * OSCSamplePeriod;
			}
		}
	}
}
