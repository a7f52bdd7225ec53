/*
 * Command-line tool that either reads a monitoring session from an MD01M device into an XML file
 * or initializes the device with settings, as chosen by the mode argument. Go parses and
 * dispatches, then maps each failure kind to a console message and a negative exit code.
 */
using System;
using Soltebex;
using Soltebex.MD01M;

namespace MD01M
{
    class Program
    {
        public const int COMMON_ERROR = -1;

        public const int MODE_ERROR = -2;

        public const int ARGUMENT_ERROR = -3;

        public const int DEVICE_ERROR = -4;

        public const int WRITE_FILE_ERROR = -5;

        public static int Main(string[] rawArgs)
        {
            // The arguments are rejoined with spaces and split again, so an argument containing a
            // space becomes separate tokens.
            return Go(string.Join(" ", rawArgs));
        }

        static int Go(string commandLineArgs)
        {
            try
            {
                var args = new CommandLineArguments(commandLineArgs);

                if (args.IsValueEqual("mode", "read", StringComparison.OrdinalIgnoreCase))
                {
                    return Read(args);
                }

                if (args.IsValueEqual("mode", "init", StringComparison.OrdinalIgnoreCase))
                {
                    return Initialize(args);
                }

                // Reached when mode is absent or is neither read nor init. Nothing is printed.
                return MODE_ERROR;
            }
            catch (CommandLineArgumentException ex)
            {
                // The specific exception types must be caught before the general one. The general
                // catch also receives parse failures such as a non-numeric id or a repeated
                // argument name.
                Console.WriteLine("Argument error: " + ex.Message);
                Console.WriteLine("Argument name: " + ex.ArgumentName);
                return ARGUMENT_ERROR;
            }
            catch (DeviceException ex)
            {
                Console.WriteLine("Device error: " + ex.Message);
                return DEVICE_ERROR;
            }
            catch (WriteFileException ex)
            {
                Console.WriteLine("Write file error: " + ex.Message);
                Console.WriteLine("File name: " + ex.FileName);
                return WRITE_FILE_ERROR;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error: " + ex.Message);
                return COMMON_ERROR;
            }
        }

        static Soltebex.MD01M.MD01M OpenDevice(CommandLineArguments args)
        {
            // Port is specified explicitly

            if (args.ContainsKey("port"))
            {
                // An explicit port is used as given, and a failure opening it is not retried on
                // other ports.
                return new Soltebex.MD01M.MD01M(args.GetValue("port"));
            }

            // Automatically detect port

            foreach (string portName in Soltebex.MD01M.MD01M.GetPortNames())
            {
                try
                {
                    return new Soltebex.MD01M.MD01M(portName);
                }
                catch
                {
                    // A failure on one port moves on to the next, and the first port that opens is
                    // returned.
                    continue;
                }
            }

            throw new DeviceException("MD01M not found");
        }

        // General usage: <EXE> mode:read [port:<COM-port>] out:<XML-file>

        static int Read(CommandLineArguments args)
        {
            // The out argument is read before the device is opened, so a missing file name fails
            // without touching any port.
            string outFileName = args.GetValue("out");

            var device = OpenDevice(args);

            // OpenDevice stays outside this try, so its DeviceException is not rewrapped. Any
            // error reading the session or writing the file is reported as a write-file error, and
            // the device is disposed either way.
            try
            {
                // Forward: device -> session -> xml -> stream -> file

                MonitoringSession session = device.ReadData();

                using (var stream = System.IO.File.Create(outFileName))
                {
                    XmlMonitoringSessionFormatter.ToStream(session, null, stream);

                    stream.Flush();
                }
            }
            catch (Exception ex)
            {
                throw new WriteFileException(ex.Message, outFileName);
            }
            finally
            {
                device.Dispose();
            }

            return 0;
        }

        // General usage: <EXE> mode:init [port:<COM-port>]
        // [id:<Id>] [dayInterval:<DayInterval>] [nightInterval:<NightInterval>]
        // [dayStart:<DayStart>] [dayEnd:<DayEnd>] [cuff:<Cuff>] [hand:<Hand>]
        // [orient:0|1] [dateTime:<DateTime>]

        static int Initialize(CommandLineArguments args)
        {
            // Each setting falls back to its default when absent. A bare "id" stores null, which
            // int.Parse rejects.
            int id = int.Parse(args.GetValue("id", "0"));

            int dayInterval = int.Parse(args.GetValue("dayInterval", "30"));
            int nightInterval = int.Parse(args.GetValue("nightInterval", "60"));
            int dayStart = int.Parse(args.GetValue("dayStart", "7"));
            int dayEnd = int.Parse(args.GetValue("dayEnd", "23"));

            int cuff = int.Parse(args.GetValue("cuff", "1"));
            // Only cuff values 0 to 3 and hand values 0 or 1 pass, and other values report an
            // argument error naming the key.
            if (cuff < 0 || cuff > 3)
            {
                throw new CommandLineArgumentException("Invalid value", "cuff");
            }

            int hand = int.Parse(args.GetValue("hand", "1"));
            if (hand < 0 || hand > 1)
            {
                throw new CommandLineArgumentException("Invalid value", "hand");
            }

            // True only when the value is exactly 1. A missing key or any other value gives false.
            bool child = args.IsValueEqual("child", "1", StringComparison.OrdinalIgnoreCase);
            bool orient = args.IsValueEqual("orient", "1", StringComparison.OrdinalIgnoreCase);

            var dateTime = DateTime.Now;

            try
            {
                if (args.ContainsKey("dateTime"))
                {
                    // Parsed with the current culture, and a parse failure becomes an argument
                    // error. Without the key, the current local time is sent.
                    dateTime = DateTime.Parse(args.GetValue("dateTime"));
                }
            }
            catch (Exception ex)
            {
                throw new CommandLineArgumentException(ex.Message, "dateTime");
            }

            using (var device = OpenDevice(args))
            {
                device.Initialize(id, dateTime, dayInterval, nightInterval, dayStart, dayEnd, hand, cuff, child, orient);
            }

            return 0;
        }
    }
}
