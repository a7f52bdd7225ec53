using System;
using System.Collections.Generic;
using System.IO;

namespace Soltebex
{
	/// <summary>
	/// Пациент: его данные и сеансы мониторирования, хранимые в одном файле.
	/// </summary>
	public class Patient
	{
		private string fileName;
		private string surname = string.Empty;
		private string name = string.Empty;
		private string patronymic = string.Empty;
		private bool? male;
		private List<MonitoringSession> sessions = new List<MonitoringSession>();

		/// <summary>
		/// Конструктор пациента, хранимого в файле fileName.
		/// </summary>
		public Patient(string fileName)
		{
			this.fileName = fileName;
		}

		/// <summary>
		/// Загружает пациента из файла.
		/// </summary>
		public static Patient FromFile(string path)
		{
			Patient patient;
			using (FileStream stream = File.OpenRead(path))
				patient = XmlMonitoringSessionFormatter.FromStream(stream);
			patient.fileName = path;
			return patient;
		}

		/// <summary>
		/// Сохраняет пациента со всеми сеансами в его файл.
		/// </summary>
		public void Save()
		{
			// Файл перезаписывается только целиком записанным содержимым.
			MemoryStream stream = new MemoryStream();
			XmlMonitoringSessionFormatter.ToStream(this, stream);
			File.WriteAllBytes(this.fileName, stream.ToArray());
		}

		/// <summary>
		/// Возвращает фамилию, имя и отчество.
		/// </summary>
		public string GetFullName()
		{
			List<string> parts = new List<string>();
			foreach (string part in new string[] { this.surname, this.name, this.patronymic })
				if (part.Trim() != string.Empty)
					parts.Add(part.Trim());
			return string.Join(" ", parts.ToArray());
		}

		/// <summary>
		/// Возвращает пол словом; пустая строка, если пол не указан.
		/// </summary>
		public string GetSexString()
		{
			if (!this.male.HasValue)
				return string.Empty;
			return this.male.Value ? "мужской" : "женский";
		}

		/// <summary>
		/// Ф.И.О., а без них - имя файла.
		/// </summary>
		public override string ToString()
		{
			string s = GetFullName();
			return s != string.Empty ? s : Path.GetFileNameWithoutExtension(this.fileName ?? string.Empty);
		}

		/// <summary>
		/// Файл пациента.
		/// </summary>
		public string FileName
		{
			get { return this.fileName; }
		}

		/// <summary>
		/// Фамилия.
		/// </summary>
		public string Surname
		{
			get { return this.surname; }
			set { this.surname = value ?? string.Empty; }
		}

		/// <summary>
		/// Имя.
		/// </summary>
		public string Name
		{
			get { return this.name; }
			set { this.name = value ?? string.Empty; }
		}

		/// <summary>
		/// Отчество.
		/// </summary>
		public string Patronymic
		{
			get { return this.patronymic; }
			set { this.patronymic = value ?? string.Empty; }
		}

		/// <summary>
		/// Пол: true - мужской, false - женский, null - не указан.
		/// </summary>
		public bool? Male
		{
			get { return this.male; }
			set { this.male = value; }
		}

		/// <summary>
		/// Сеансы мониторирования.
		/// </summary>
		public List<MonitoringSession> Sessions
		{
			get { return this.sessions; }
		}
	}
}
