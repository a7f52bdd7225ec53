using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Soltebex
{
	/// <summary>
	/// Настройки программы: параметры печати, организация, порт монитора и шаблоны порогов.
	/// </summary>
	[Serializable]
	public class Settings
	{
		private bool connectViaBluetooth = false;
		private string md01Port = null;
		private string companyName = string.Empty;
		private string companyContacts = string.Empty;
		private bool printOnlyFirstDay = false;
		private bool printCosinorAnalysis = true;
		private bool printBMPGraph = true;
		private bool printMeasuresList = true;
		private bool printConclusion = true;
		private bool printControlMeasures = true;
		private bool printDayStats = true;
		private bool printHigherPressureIndexes = true;
		private bool printLowerPressureIndexes = true;
		private bool printMorningDynamic = true;
		private bool printNightDynamic = true;
		private List<ThresholdList> thresholdTemplates = new List<ThresholdList>();
		private List<HypotensionThresholdList> hypotensionThresholdTemplates = new List<HypotensionThresholdList>();

		/// <summary>
		/// Читает настройки из файла; если файла нет или он не читается - настройки по умолчанию.
		/// </summary>
		public static Settings Load(string path)
		{
			if (!File.Exists(path))
				return new Settings();
			try
			{
				using (FileStream stream = File.OpenRead(path))
					return (Settings)new BinaryFormatter().Deserialize(stream);
			}
			catch (Exception)
			{
				return new Settings();
			}
		}

		/// <summary>
		/// Сохраняет настройки в файл.
		/// </summary>
		public void Save(string path)
		{
			using (FileStream stream = File.Create(path))
				new BinaryFormatter().Serialize(stream, this);
		}

		/// <summary>
		/// Возвращает шаблон порогов по названию; null, если его нет.
		/// </summary>
		public ThresholdList GetThresholdList(string name)
		{
			foreach (ThresholdList list in this.thresholdTemplates)
				if (list.Name == name)
					return list;
			return null;
		}

		/// <summary>
		/// Возвращает шаблон порогов гипотонии по названию; null, если его нет.
		/// </summary>
		public HypotensionThresholdList GetHypotensionThresholdList(string name)
		{
			foreach (HypotensionThresholdList list in this.hypotensionThresholdTemplates)
				if (list.Name == name)
					return list;
			return null;
		}

		/// <summary>
		/// Шаблоны порогов.
		/// </summary>
		public List<ThresholdList> ThresholdTemplates
		{
			get { return this.thresholdTemplates; }
		}

		/// <summary>
		/// Шаблоны порогов гипотонии.
		/// </summary>
		public List<HypotensionThresholdList> HypotensionThresholdTemplates
		{
			get { return this.hypotensionThresholdTemplates; }
		}

		/// <summary>
		/// Подключение к монитору через Bluetooth.
		/// </summary>
		public bool ConnectViaBluetooth
		{
			get { return this.connectViaBluetooth; }
			set { this.connectViaBluetooth = value; }
		}

		/// <summary>
		/// Порт, на котором монитор был найден в последний раз.
		/// </summary>
		public string MD01Port
		{
			get { return this.md01Port; }
			set { this.md01Port = value; }
		}

		/// <summary>
		/// Название организации.
		/// </summary>
		public string CompanyName
		{
			get { return this.companyName; }
			set { this.companyName = value; }
		}

		/// <summary>
		/// Контакты организации.
		/// </summary>
		public string CompanyContacts
		{
			get { return this.companyContacts; }
			set { this.companyContacts = value; }
		}

		/// <summary>
		/// Печатать только первые сутки.
		/// </summary>
		public bool PrintOnlyFirstDay
		{
			get { return this.printOnlyFirstDay; }
			set { this.printOnlyFirstDay = value; }
		}

		/// <summary>
		/// Печатать косинор-анализ.
		/// </summary>
		public bool PrintCosinorAnalysis
		{
			get { return this.printCosinorAnalysis; }
			set { this.printCosinorAnalysis = value; }
		}

		/// <summary>
		/// Печатать график АД за весь период.
		/// </summary>
		public bool PrintBMPGraph
		{
			get { return this.printBMPGraph; }
			set { this.printBMPGraph = value; }
		}

		/// <summary>
		/// Печатать список измерений.
		/// </summary>
		public bool PrintMeasuresList
		{
			get { return this.printMeasuresList; }
			set { this.printMeasuresList = value; }
		}

		/// <summary>
		/// Печатать заключение.
		/// </summary>
		public bool PrintConclusion
		{
			get { return this.printConclusion; }
			set { this.printConclusion = value; }
		}

		/// <summary>
		/// Печатать контрольные измерения.
		/// </summary>
		public bool PrintControlMeasures
		{
			get { return this.printControlMeasures; }
			set { this.printControlMeasures = value; }
		}

		/// <summary>
		/// Печатать статистику суток.
		/// </summary>
		public bool PrintDayStats
		{
			get { return this.printDayStats; }
			set { this.printDayStats = value; }
		}

		/// <summary>
		/// Печатать индексы повышенного давления.
		/// </summary>
		public bool PrintHigherPressureIndexes
		{
			get { return this.printHigherPressureIndexes; }
			set { this.printHigherPressureIndexes = value; }
		}

		/// <summary>
		/// Печатать индексы пониженного давления.
		/// </summary>
		public bool PrintLowerPressureIndexes
		{
			get { return this.printLowerPressureIndexes; }
			set { this.printLowerPressureIndexes = value; }
		}

		/// <summary>
		/// Печатать утреннюю динамику.
		/// </summary>
		public bool PrintMorningDynamic
		{
			get { return this.printMorningDynamic; }
			set { this.printMorningDynamic = value; }
		}

		/// <summary>
		/// Печатать ночную динамику.
		/// </summary>
		public bool PrintNightDynamic
		{
			get { return this.printNightDynamic; }
			set { this.printNightDynamic = value; }
		}
	}
}
