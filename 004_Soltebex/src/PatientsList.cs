using System;
using System.Collections.Generic;
using System.IO;

namespace Soltebex
{
	/// <summary>
	/// Список пациентов из файлов папки данных пользователя.
	/// </summary>
	public static class PatientsList
	{
		private static List<Patient> patients = new List<Patient>();

		/// <summary>
		/// Загружает пациентов из файлов *.xml папки данных пользователя.
		/// </summary>
		public static void Load()
		{
			Load(Env.UserDataPath);
		}

		/// <summary>
		/// Загружает пациентов из файлов *.xml папки; файлы, которые не читаются, пропускаются.
		/// </summary>
		public static void Load(string folder)
		{
			patients.Clear();
			if (!Directory.Exists(folder))
				return;

			string[] files = Directory.GetFiles(folder, "*.xml");
			Array.Sort(files);
			foreach (string file in files)
			{
				try
				{
					patients.Add(Patient.FromFile(file));
				}
				catch (Exception)
				{
					// Не файл пациента или поврежденный файл: пропускается.
				}
			}
		}

		/// <summary>
		/// Пациенты.
		/// </summary>
		public static List<Patient> Patients
		{
			get { return patients; }
		}
	}
}
