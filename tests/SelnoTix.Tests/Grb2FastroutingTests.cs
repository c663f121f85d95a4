using System;
using System.IO;
using Grb2Fastrouting;
using Xunit;

namespace SelnoTix.Tests
{
    public class Grb2FastroutingTests
    {
        // Writes a forecast file in the readers' layout: per area (8), per level (850..100 hPa,
        // tropopause, max wind), per element, 3447 one-byte grid values. Only the first area
        // (0-90N, 30W-60E) gets values: value(level index, element) with elements 0 = direction/2,
        // 1 = speed, 2 = temperature + 100, 3 = flight level/2.
        internal static string WriteDmi(string dir, DateTime time, Func<int, int, byte> value)
        {
            var ms = new MemoryStream();
            for (int area = 0; area < 8; area++)
                for (int level = 0; level < 12; level++)
                    foreach (int element in level < 10 ? new[] { 0, 1, 2 } : level == 10 ? new[] { 3, 2 } : new[] { 0, 1, 3 })
                        for (int p = 0; p < 3447; p++)
                            ms.WriteByte(area == 0 ? value(level, element) : (byte)0);
            // The readers join directory and name with a backslash.
            string name = "D" + (char)('A' + time.Year - 2010) + time.ToString("MMddHH") + ".DMI";
            File.WriteAllBytes(dir + "\\" + name, ms.ToArray());
            return name;
        }

        internal static string NewDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "dmi" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        // FL300 is level 5 (300 hPa); the max-wind level is put at FL510.
        private static Func<int, int, byte> Wind(int dir, int speed, int temp) =>
            (level, element) => level == 11 && element == 3 ? (byte)255
                : (byte)(element == 0 ? dir / 2 : element == 1 ? speed : element == 2 ? temp + 100 : 0);

        [Fact]
        public void InterpolatesWindAndTemperatureBetweenTheTwoForecastTimes()
        {
            string dir = NewDir();
            WriteDmi(dir, new DateTime(2013, 3, 5, 6, 0, 0), Wind(350, 40, -40));
            WriteDmi(dir, new DateTime(2013, 3, 5, 12, 0, 0), Wind(30, 80, -50));

            var controller = new Grb2FstController(dir);
            controller.ProcessMetData_OnePosition(55.6, 12.3, 300, new DateTime(2013, 3, 5, 9, 0, 0));

            // Halfway in time; the direction goes through north (350 -> 30 gives 10).
            Assert.Equal(10, controller.MetPointData.WindDirection);
            Assert.Equal(60, controller.MetPointData.WindSpeed);
            Assert.Equal(-45, controller.MetPointData.Temperature);
        }

        [Theory]
        [InlineData(510, 220, 60)] // max wind above FL340: between FL300 and FL340
        [InlineData(330, 240, 80)] // max wind at FL330 replaces FL340 as the upper bound
        public void InterpolatesBetweenLevelsAndTheMaxWindLevel(int maxWindFl, int dir, int speed)
        {
            string dir0 = NewDir();
            WriteDmi(dir0, new DateTime(2013, 3, 5, 6, 0, 0), (level, element) =>
                level == 11 ? (byte)(element == 0 ? 130 : element == 1 ? 100 : maxWindFl / 2)
                : level == 5 ? (byte)(element == 0 ? 100 : element == 1 ? 40 : 60)
                : level == 6 ? (byte)(element == 0 ? 120 : element == 1 ? 80 : 50) : (byte)0);

            var controller = new Grb2FstController(dir0);
            controller.ProcessMetData_OnePosition(55.6, 12.3, 320, new DateTime(2013, 3, 5, 6, 0, 0));

            Assert.Equal(dir, controller.MetPointData.WindDirection);
            Assert.Equal(speed, controller.MetPointData.WindSpeed);
            Assert.Equal(-45, controller.MetPointData.Temperature);
        }

        [Fact]
        public void MissingSecondForecastFileGives999()
        {
            string dir = NewDir();
            WriteDmi(dir, new DateTime(2013, 3, 5, 6, 0, 0), Wind(350, 40, -40));

            var controller = new Grb2FstController(dir);
            controller.ProcessMetData_OnePosition(55.6, 12.3, 300, new DateTime(2013, 3, 5, 9, 0, 0));

            Assert.Equal(999, controller.MetPointData.WindDirection);
            Assert.Equal(999, controller.MetPointData.WindSpeed);
            Assert.Equal(999, controller.MetPointData.Temperature);
        }
    }
}
