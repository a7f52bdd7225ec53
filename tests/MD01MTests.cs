using System;
using System.IO;
using Soltebex.MD01M;
using Soltebex.Stubs;
using Xunit;

namespace Soltebex.Tests
{
    /// <summary>
    /// The MD01M tool run through its Main against monitor images in MD01M_PORTS (the stand-in).
    /// </summary>
    public class MD01MTests : IDisposable
    {
        // The tool lowercases argument values, so the folder and file names are lowercase.
        private readonly string folder = Path.Combine(Path.GetTempPath(), "md01m-" + Guid.NewGuid().ToString("n"));

        public MD01MTests()
        {
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("MD01M_PORTS", folder);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("MD01M_PORTS", null);
            Directory.Delete(folder, true);
        }

        private static int Tool(string args)
        {
            var main = typeof(global::MD01M.CommandLineArguments).Assembly.EntryPoint;
            return (int)main.Invoke(null, new object[] { args.Split(' ') });
        }

        private string Port(byte[] image)
        {
            File.WriteAllBytes(Path.Combine(folder, "COM7.md01"), image);
            return Path.Combine(folder, "COM7.md01");
        }

        /// <summary>
        /// RAM1 (32 KB) followed by RAM2; RAM1 7FFB-7FFD point past the RAM2 bytes in use.
        /// </summary>
        private static byte[] Image(byte[] ram1, params byte[] ram2)
        {
            byte[] image = new byte[0x8000 + ram2.Length + 64];
            for (int i = 0; i < image.Length; i++)
                image[i] = i < 0x8000 ? (ram1 == null ? (byte)0 : ram1[i]) : (byte)0xFF;
            ram2.CopyTo(image, 0x8000);
            image[0x7FFB] = 0;
            image[0x7FFC] = (byte)ram2.Length;
            image[0x7FFD] = (byte)(0x80 + ram2.Length / 256);
            return image;
        }

        private MonitoringSession ReadBack()
        {
            string file = Path.Combine(folder, "out.xml");
            Assert.Equal(0, Tool("mode:read port:com7 out:" + file));
            return Patient.FromFile(file).Sessions[0];
        }

        [Fact]
        public void InitWritesTheSessionThatReadFindsAgain()
        {
            string path = Port(Image(null, 0xFE));
            Assert.Equal(0, Tool("mode:init port:COM7 id:7 dayInterval:15 nightInterval:30 dayStart:7 dayEnd:22 cuff:2 hand:0 orient:1"));

            // The monitor starts recording: RAM2 in use again (Initialize cleared the pointer).
            byte[] image = File.ReadAllBytes(path);
            Port(Image(image, 0xFE));

            MonitoringSession session = ReadBack();
            Assert.Equal(7, session.ID);
            Assert.Equal(15, session.DayInterval);
            Assert.Equal(30, session.NightInterval);
            Assert.Equal(7, session.DayStart);
            Assert.Equal(22, session.DayEnd);
            Assert.Equal((Cuff)2, session.Cuff);
            Assert.Equal((Hand)0, session.Hand);
            Assert.True(session.OrientDetectorEnabled);
            Assert.Empty(session.Measurements);
            Assert.True(Math.Abs((DateTime.Now - session.DateTime).TotalMinutes) < 2);
        }

        /// <summary>
        /// A finished session of two measurements: one with a pulsation stage, one with error 0x51.
        /// </summary>
        private static byte[] FinishedSession()
        {
            byte[] ram1 = new byte[0x8000];
            ram1[0x204D] = 2;                                   // measurements
            BitConverter.GetBytes(1234).CopyTo(ram1, 0x2091);   // session ID
            new byte[] { 30, 8, 5, 3, 0xE8, 0x07 }.CopyTo(ram1, 0x2099); // 2024-03-05 08:30
            ram1[0x21CD] = 1;                                   // hand
            ram1[0x202D] = 6;
            ram1[0x2030] = 21;
            ram1[0x202E] = 20;
            ram1[0x2031] = 40;
            // Records from 0x22A0: -, minutes from the start, pulse, DAD, SAD, error, SrAD.
            new byte[] { 0, 0, 70, 80, 120, 0, 93, 0, 30, 0, 0, 0, 0x51, 0 }.CopyTo(ram1, 0x22A0);
            // RAM2: measurement 1 with one stage (gain code 2, threshold, intervals, 01 FE, pressure,
            // A1, A2) and FE FE; measurement 2 (error 0x51) with no stages.
            return Image(ram1, 1, 2, 10, 5, 6, 7, 0x01, 0xFE, 150, 0, 3, 4, 0xFE, 0xFE, 2, 0xFE, 0xFE);
        }

        [Fact]
        public void ReadTakesMeasurementsAndPulsationStagesOfAFinishedSession()
        {
            Port(FinishedSession());

            MonitoringSession session = ReadBack();
            Assert.Equal(1234, session.ID);
            Assert.Equal(new DateTime(2024, 3, 5, 8, 30, 0), session.DateTime);
            Assert.Equal((Hand)1, session.Hand);
            Assert.Equal(20, session.DayInterval);
            Assert.Equal(40, session.NightInterval);
            Assert.Equal(6, session.DayStart);

            Measurement first = session.FindMeasurement(1);
            Assert.Equal(120, first.SAD);
            Assert.Equal(80, first.DAD);
            Assert.Equal(70, first.Pulse);
            PulsationsStage stage = Assert.Single(first.PulsationsStages);
            Assert.Equal(100, stage.Gain);
            Assert.Equal(10, stage.Thr);
            Assert.Equal(new byte[] { 5, 6, 7 }, stage.OSC);
            Assert.Equal(150, stage.Pressure);
            Assert.Equal(3, stage.A1);
            Assert.Equal(4, stage.A2);

            Measurement second = session.FindMeasurement(2);
            Assert.Equal(new DateTime(2024, 3, 5, 9, 0, 0), second.DateTime);
            Assert.Equal((MeasureError)0x51, second.Error);
            Assert.Empty(second.PulsationsStages);
        }

        [Fact]
        public void ToolErrorsGiveTheirExitCodes()
        {
            Assert.Equal(-2, Tool("port:com7"));
            Assert.Equal(-4, Tool("mode:init"));                     // no monitor in MD01M_PORTS

            byte[] image = Image(null, 0xFE);
            string path = Port(image);
            Assert.Equal(-3, Tool("mode:init port:com7 cuff:5"));
            Assert.Equal(image, File.ReadAllBytes(path));            // the monitor was not touched
            Assert.Equal(-3, Tool("mode:read port:com7"));
            Port(FinishedSession());
            Assert.Equal(-5, Tool("mode:read port:com7 out:" + Path.Combine(folder, "none", "out.xml")));
        }

        /// <summary>
        /// A line that flips a bit in the data of every reply.
        /// </summary>
        private class NoisyMonitor : MonitorStandIn
        {
            public NoisyMonitor(string path) : base(path) { }

            protected override byte[] Answer(byte[] frame)
            {
                byte[] reply = base.Answer(frame);
                if (reply.Length > Command.HeaderLength)
                    reply[Command.HeaderLength] ^= 0x01;
                return reply;
            }
        }

        [Fact]
        public void ChecksumRefusesACorruptedReply()
        {
            var port = new NoisyMonitor(Port(Image(null, 0xFE))).Connect();
            new InitializeRAM1ReadCommand(32, 0x2000, 32).Execute(port);

            Exception ex = Assert.Throws<Exception>(() => new ReadNextRAM1BlockCommand().Execute(port));
            Assert.Contains("check summ", ex.Message);
        }
    }
}
