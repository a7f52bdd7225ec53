/*
 * Starts the WinForms application: it makes sure a per-user data folder exists, loads the patient
 * list, then picks how to open the main form from the command-line arguments. One argument is a
 * patient file, opened at its first monitoring session. Two or three arguments add a date-time
 * that selects a session, and a third argument of showconclusion also opens the conclusion view.
 * Any other argument count opens an empty main form, and settings are saved to the data folder
 * once the form closes. A separate thread-exception handler appends error details to errors.log
 * beside the executable and rethrows.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using Soltebex.Properties;

namespace Soltebex
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                // Пути данных пользователя

                String userDataPath = Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                    "Soltebex3");

                // The folder must exist before settings.dat is written into it after the form
                // closes.
                if (!Directory.Exists(userDataPath))
                {
                    Directory.CreateDirectory(userDataPath);
                }

                // Загрузка списка пациентов

                PatientsList.Load();

                // Запуск формы приложения
                // Передача ей правильных атрибутов запуска

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);


                // These defaults stay null and false when the argument count is 0 or above 3, so
                // the parameterless MainForm is used.
                Patient patient = null;
                MonitoringSession session = null;
                Boolean displayConclusion = false;

                if (args.Length == 1) // Запуск с пациентом
                {
                    // Загрузка пациента 

                    try
                    {
                        // A load failure shows the file path and message, then returns, so the
                        // application never starts and no settings are saved.
                        patient = Patient.FromFile(args[0]);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(
                            "Ошибка при открытии файла " + args[0] + ":\r\n" + ex.Message,
                            Resources.ProgramName,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);

                        return;
                    }

                    // A file without sessions ends the program here, because the form needs a
                    // session as well as a patient.
                    if (patient.Sessions.Count == 0)
                    {
                        MessageBox.Show(
                            "Файл не содержит данных мониторирования",
                            Resources.ProgramName,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);

                        return;
                    }

                    session = patient.Sessions[0];
                }
                if (args.Length == 2 || args.Length == 3) // Запуск с пациентом и датой мониторирования
                {
                    // Проверка даты мониторирования

                    DateTime dt;

                    // The date is checked before the file is read, so a malformed date is reported
                    // without opening the file; parsing follows the current culture.
                    if (!DateTime.TryParse(args[1], out dt))
                    {
                        MessageBox.Show(
                            "Ошибка формата даты мониторирования",
                            Resources.ProgramName,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);

                        return;
                    }
                    
                    // Загрузка данных о пациенте
                    
                    try
                    {
                        patient = Patient.FromFile(args[0]);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(
                            "Ошибка при открытии файла " + args[0] + ":\r\n" + ex.Message,
                            Resources.ProgramName,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);

                        return;
                    }

                    // The session list is searched in order, and session stays null if no entry is
                    // within the one-minute window.
                    foreach (MonitoringSession s in patient.Sessions)
                    {
                        TimeSpan ts = s.DateTime.Subtract(dt);
                        // The whole span is tested: any gap under one minute matches. The first
                        // session in list order that passes is taken.
                        if ((int)ts.TotalMinutes == 0)
                        {
                            session = s;
                            break;
                        }
                    }

                    if (session == null)
                    {
                        // Only the time part of the requested date appears in this message.
                        MessageBox.Show(
                            "Данные мониторирования на " + dt.ToShortTimeString() + " не найдены",
                            Resources.ProgramName,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);

                        return;
                    }

                    // Отображение заключения

                    if (args.Length == 3 && 
                        args[2].ToLower().Trim() == "showconclusion")
                    {
                        // The match is case-insensitive and ignores surrounding whitespace, so "
                        // ShowConclusion " also sets the flag.
                        displayConclusion = true;
                    }
                }

                // Создание формы приложения

                if (patient != null && session != null)  // С данными пациента
                {
                    // Both values must be set, which only happens in the one-argument branch or
                    // the two-or-three-argument branch after a session was found.
                    Env.MainForm = new MainForm(patient, session);

                    // Запуск с признаком отображения заключения по данным мониторинга
                    if (displayConclusion)
                    {
                        // The toolbar click handler is called directly, with the form as sender,
                        // before the message loop starts.
                        Env.MainForm.tlbConclusion_Click(Env.MainForm, EventArgs.Empty);
                    }
                }
                else // Без данных пациента
                {
                    Env.MainForm = new MainForm();
                }

                // Запуск приложения
                Application.Run(Env.MainForm);

                // Сохранение установок и списка пациентов

                try
                {
                    // This runs only after Application.Run returns, when the main form has closed;
                    // any earlier return or exception skips it.
                    Env.Settings.Save(Path.Combine(userDataPath,"settings.dat"));
                }
                catch (Exception ex)
                {
                    MessageBox.Show(
                        "Ошибка при сохранении настроек:\r" + ex.Message,
                        "ОРМАД",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                // Failures not caught above, such as folder creation, PatientsList.Load or form
                // construction, end up here and show only the message text with no caption.
                MessageBox.Show(ex.Message);
            }
        }

        private static void Application_ThreadException(
            object sender, 
            ThreadExceptionEventArgs e)
        {
            try
            {
                String s = Path.Combine(
                    Path.GetDirectoryName(Application.ExecutablePath),
                    "errors.log");

                // Each entry holds the local date and time, the message and the stack trace,
                // ending with CRLF so entries stay separate when appended.
                String t =
                    DateTime.Now.ToLongDateString() + " " +
                    DateTime.Now.ToLongTimeString() + "\r\n" +
                    e.Exception.Message + "\r\n" +
                    e.Exception.StackTrace + "\r\n";

                // Logging failures are swallowed by the empty catch, so the original exception is
                // still rethrown below.
                File.AppendAllText(s, t);
            }
            catch
            {
            }

            throw e.Exception;
        }
    }
}
