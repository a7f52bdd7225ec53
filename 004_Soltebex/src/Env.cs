using System;
using System.IO;

namespace Soltebex
{
	/// <summary>
	/// Окружение программы: настройки и главное окно.
	/// </summary>
	public static class Env
	{
		private static Settings settings;
		private static MainForm mainForm;

		/// <summary>
		/// Папка данных пользователя.
		/// </summary>
		public static string UserDataPath
		{
			get
			{
				return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Soltebex3");
			}
		}

		/// <summary>
		/// Настройки; читаются из settings.dat папки данных пользователя при первом обращении.
		/// </summary>
		public static Settings Settings
		{
			get
			{
				if (settings == null)
					settings = Settings.Load(Path.Combine(UserDataPath, "settings.dat"));
				return settings;
			}
		}

		/// <summary>
		/// Главное окно программы.
		/// </summary>
		public static MainForm MainForm
		{
			get { return mainForm; }
			set { mainForm = value; }
		}
	}
}
